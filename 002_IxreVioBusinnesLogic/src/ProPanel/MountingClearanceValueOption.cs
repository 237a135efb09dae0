/*
 * Defines the free-entry terminal-strip mounting clearance option: an empty Options list means no
 * fixed choices, and the default is "0".
 */
using System.Collections.Generic;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class MountingClearanceValueOption : PlacementOptionBase
    {
        public MountingClearanceValueOption(int column) : base(Strings.MountingClearanceForTerminalStrips, column)
        {
            Options = new List<string>();
            Default = "0";
        }
    }
}
