/*
 * Spacing option with no preset choices and a default of "0"; its value passes through unchanged.
 */
using System.Collections.Generic;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class SpacingOption : PlacementOptionBase
    {
        public SpacingOption(int column) : base(Strings.Spacing, column)
        {
            Options = new List<string>();
            Default = "0";
        }
    }
}
