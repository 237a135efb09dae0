// A part of the parts database (an item of type component, assembly or module), named by its
// part number.
namespace Quadato.DorvaLix.MasterData
{
    public class MDPart : MDPartsDatabaseItem
    {
        internal MDPart(MDPartsDatabase db)
            : base(db)
        {
        }

        public unsafe string PartNr
        {
            get
            {
                return NativeMasterData.GetItemName(this.m_phObject);
            }
        }

        /// <summary>The part's variant ("" for a part without variants).</summary>
        public unsafe string Variant
        {
            get
            {
                return NativeMasterData.GetItemVariant(this.m_phObject);
            }
        }
    }
}
