/*
 * Builds capacitor symbols for the cable-drawing point item creator. When the controlling
 * occurrence is an OccCCapacitor, CreateSymbolOccurrence returns a new OccNCapacitorSymbol on the
 * drawing. The base then adds it to the drawing and loads its graphics.
 */
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Drawing;

    /// <summary>
    /// Styled nail symbol creator for capacitors
    /// </summary>
    class StyledCdCapacitorSymbolCreator : StyledCdPointItemCreator<OccCCapacitor, OccNCapacitorSymbol>
    {
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="drawing">drawing</param>
        /// <param name="forceCreate">Force creation</param>
        /// <param name="forceRemove">Force removal</param>
        public StyledCdCapacitorSymbolCreator(Flex2DDrawing drawing, bool forceCreate, bool forceRemove)
            : base(drawing, forceCreate, forceRemove)
        {
        }

        protected override BaseOccurrence CreateSymbolOccurrence(BaseOccurrence controllingOcc)
        {
            // The as-cast yields null for any other occurrence type, which leads to the null
            // return below.
            OccCCapacitor masterCapaPoint = controllingOcc as OccCCapacitor;
            if (masterCapaPoint != null) {
                // The symbol is tied to the capacitor occurrence that controls it.
                return new OccNCapacitorSymbol(_drawing, masterCapaPoint);
            }
            // Null makes the base CreateDependantOccurrence return without adding or rendering a
            // symbol.
            return null;
        }
    }
}
