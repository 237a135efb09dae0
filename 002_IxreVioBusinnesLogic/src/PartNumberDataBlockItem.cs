/*
 * Represents the part-number column of a data block: it always carries the fixed
 * PartNumberPropertyId and reports IsPartNumber as true.
 */
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic
{
    public class PartNumberDataBlockItem : PartDataBlockItem
    {
        public const string PartNumberPropertyId = "20100";

        public PartNumberDataBlockItem (string name, int column, string address, bool hasFormula)
            :base(name, PartNumberPropertyId, column, address, hasFormula)
        {
        }

        public override bool IsPartNumber
        {
            get { return true; }
        }
    }
}
