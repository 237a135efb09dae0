/*
 * Holds one column of a part data block: its name, column index, cell address, formula flag and
 * optional property id, which is empty when the four-argument constructor is used. Value is
 * mutable and starts empty, and IsPartNumber is false unless a subclass overrides it.
 */
namespace IxreVio.BusinnesLogic
{
    public class PartDataBlockItem
    {
        public string Name { get; private set; }
        public int Column { get; private set; }
        public string Address { get; private set; }
        public bool HasFormula { get; private set; }
        public string Value { get; set; }
        public string PropertyId { get; private set; }

        public PartDataBlockItem(string name, int column, string address, bool hasFormula)
            : this(name, string.Empty, column, address, hasFormula)
        {
        }


        public PartDataBlockItem(string name, string propertyId, int column, string address, bool hasFormula)
        {
            Name = name;
            Value = string.Empty;
            PropertyId = propertyId;
            Column = column;
            Address = address;
            HasFormula = hasFormula;
        }

        public virtual bool IsPartNumber 
        {
            get { return false; }
        }
    }
}
