/*
 * Resistor hook for the cable-drawing point item creator. An OccCResistor controlling occurrence
 * yields a new OccNResistorSymbol on the drawing. The base then adds it and loads its graphics,
 * and any other type yields null.
 */
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.ProjectCore.Occurrences.Drawing;


    /// <summary>
    /// Styled nail symbol creator for resistors
    /// </summary>
    class StyledCdResistorSymbolCreator : StyledCdPointItemCreator<OccCResistor, OccNResistorSymbol>
    {
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="drawing">drawing</param>
        /// <param name="forceCreate">Force creation</param>
        /// <param name="forceRemove">Force removal</param>
        public StyledCdResistorSymbolCreator(Flex2DDrawing drawing, bool forceCreate, bool forceRemove)
            : base(drawing, forceCreate, forceRemove)
        {
        }

        protected override BaseOccurrence CreateSymbolOccurrence(BaseOccurrence controllingOcc)
        {
            // The as-cast gives null for non-resistor occurrences.
            OccCResistor compRes = controllingOcc as OccCResistor;
            if (compRes != null) {
                // The symbol is bound to _drawing and to the resistor that controls it.
                return new OccNResistorSymbol(_drawing, compRes);
            }
            // Null makes the base skip adding and rendering.
            return null;
        }
    }
}
