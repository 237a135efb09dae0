/*
 * Gives the generic point-symbol creator two things for nailboard resistors: how to build a
 * resistor symbol from a resistor occurrence, and which 2D view that symbol belongs to.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    /// <summary>
    /// Responsible for creating resistor-symbols that represent nailboard-resistor-occurrences.
    /// </summary>
    internal class StyledResistorSymbolCreator : StyledPointSymbolCreator<OccNResistor, OccNResistorSymbol>
    {
        public StyledResistorSymbolCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove)
            : base(nailboard, forceCreate, forceRemove) { }

        /// <summary>
        /// Each new symbol is tied to the drawing passed to the constructor and to the resistor it
        /// represents.
        /// </summary>
        protected override OccNResistorSymbol CreateSymbolInstance(OccNResistor nbOcc)
            => new OccNResistorSymbol(_drawing, nbOcc);

        /// <summary>
        /// Overrides the base view choice so the symbol is placed in the nailboard's own 2D view of
        /// the occurrence.
        /// </summary>
        protected override View GetFirst2DView(IOccurrence cPoint)
            => GetNailboard2DView(cPoint);
    }
}
