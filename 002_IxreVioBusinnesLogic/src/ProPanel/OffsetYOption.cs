/*
 * Defines the free-entry Y offset option, with no predefined choices and a default of "0".
 */
using System.Collections.Generic;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class OffsetYOption : PlacementOptionBase
    {
        public OffsetYOption(int column) : base(Strings.OffsetY, column)
        {
            Options = new List<string>();
            Default = "0";
        }
    }
}
