//Handling of Symbol 2D

namespace QUADATO.Harness.Core.LibEntities
{
    /// <summary>
    /// Library entity of the Symbol2D category that overrides three capability checks of its base,
    /// all to return false.
    /// </summary>
    public class Symbol2D : LibEntityHD
    {
        public override CategoryType CategoryType
        {
            get { return CategoryType.Symbol2D; }
        }


        public override bool CanHaveBOMInfo()
        {
            return false;
        }

        /// <summary>
        /// Returning false here, as in the two neighbouring overrides, opts this entity out of BOM
        /// info, ERP numbers and part numbers.
        /// </summary>
        public override bool CanHaveERPNumber()
        {
            return false;
        }

        public override bool CanHavePartNumbers()
        {
            return false;
        }
    }
}
