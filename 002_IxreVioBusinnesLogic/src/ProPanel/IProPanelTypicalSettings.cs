/*
 * Gives the layout name and layout description columns of ProPanel typicals as strings.
 */
using System;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public interface IProPanelTypicalSettings
    {
        String LayoutNameColumn { get; }
        String LayoutDescriptionColumn { get; }
    }
}
