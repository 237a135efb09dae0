/*
 * Gives the generic point-symbol creator two things for nailboard lights: how to build a light
 * symbol from a light occurrence, and which 2D view that symbol belongs to.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    /// <summary>
    /// Responsible for creating light-symbols that represent nailboard-light-occurrences.
    /// </summary>
    internal class StyledLightSymbolCreator : StyledPointSymbolCreator<OccNLight, OccNLightSymbol>
    {
        public StyledLightSymbolCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove)
            : base(nailboard, forceCreate, forceRemove) { }

        /// <summary>
        /// Each new symbol is bound to the drawing passed to the constructor and to the light it
        /// stands for.
        /// </summary>
        protected override OccNLightSymbol CreateSymbolInstance(OccNLight nbOcc)
            => new OccNLightSymbol(_drawing, nbOcc);

        /// <summary>
        /// Overrides the base view lookup so the symbol goes into the nailboard's own 2D view of
        /// the occurrence.
        /// </summary>
        protected override View GetFirst2DView(IOccurrence cPoint)
            => GetNailboard2DView(cPoint);
    }
}
