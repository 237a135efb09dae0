/*
 * Produces fuse symbols for the cable-drawing point item creator. The base passes in a controlling
 * occurrence, gets back a new OccNFuseSymbol on the drawing, then adds it to the drawing and loads
 * its graphics for the current view.
 */
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.ProjectCore.Organization;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.ProjectCore.CableUnitGraph;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;

    /// <summary>
    /// Styled nail symbol creator for fuses
    /// </summary>
    class StyledCdFuseSymbolCreator : StyledCdPointItemCreator<OccCFuse, OccNFuseSymbol>
    {
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="drawing">drawing</param>
        /// <param name="forceCreate">Force creation</param>
        /// <param name="forceRemove">Force removal</param>
        public StyledCdFuseSymbolCreator(Flex2DDrawing drawing, bool forceCreate, bool forceRemove)
            : base(drawing, forceCreate, forceRemove)
        {
        }

        protected override BaseOccurrence CreateSymbolOccurrence(BaseOccurrence controllingOcc)
        {
            // This cast accepts any occurrence deriving from OccCSpecialComponentBase, not only
            // OccCFuse; the OccCFuse type parameter does not restrict it.
            OccCSpecialComponentBase specComp = controllingOcc as OccCSpecialComponentBase;
            if (specComp != null) {
                // The symbol is built on _drawing for the special component that controls it.
                return new OccNFuseSymbol(_drawing, specComp);
            }
            // Any other type yields null, and the base then adds nothing to the drawing.
            return null;
        }
    }
}
