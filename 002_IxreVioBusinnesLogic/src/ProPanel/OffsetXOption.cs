/*
 * Defines the free-entry X offset option, with no predefined choices and a default of "0".
 */
using System.Collections.Generic;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class OffsetXOption : PlacementOptionBase
    {
        public OffsetXOption(int column) : base(Strings.OffsetX, column)
        {
            Options = new List<string>();
            Default = "0";
        }
    }
}
