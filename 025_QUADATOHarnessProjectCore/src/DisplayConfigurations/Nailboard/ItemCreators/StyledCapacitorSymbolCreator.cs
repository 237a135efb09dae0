/*
 * Supplies the two capacitor hooks that the generic styled point symbol creator calls. One builds
 * an OccNCapacitorSymbol on the shared drawing for a capacitor occurrence. The other resolves the
 * 2D view for a point through the nailboard view lookup.
 */
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

    /// <summary>
    /// Styled nail symobl creator for capacitors
    /// </summary>
    class StyledCapacitorSymbolCreator : StyledPointSymbolCreator<OccNCapacitor, OccNCapacitorSymbol>
    {
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="nailboard">Nailboard context</param>
        /// <param name="forceCreate">Force creation</param>
        /// <param name="forceRemove">Force removal</param>
        public StyledCapacitorSymbolCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove)
            : base(nailboard, forceCreate, forceRemove)
        {
        }

        /// <summary>
        /// Wraps the given capacitor occurrence in a new symbol bound to _drawing, passing it on as
        /// is without a type or null check.
        /// </summary>
        protected override OccNCapacitorSymbol CreateSymbolInstance(OccNCapacitor nbOcc)
        {
            return new OccNCapacitorSymbol(_drawing, nbOcc);
        }

        /// <summary>
        /// Delegates to GetNailboard2DView, so whatever view or null that returns is what the base
        /// gets for this point.
        /// </summary>
        protected override QUADATO.Harness.Core.LibEntities.View GetFirst2DView(IOccurrence cPoint)
        {
            return GetNailboard2DView(cPoint);
        }
    }
}
