/*
 * Light hook for the cable-drawing point item creator. It returns an OccNLightSymbol for an
 * OccCLight controlling occurrence. The base adds the symbol, renders it and positions it with the
 * inherited defaults of top placement and a 0.01 vertical offset.
 */
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Drawing;

    /// <summary>
    /// Styled nail symbol creator for lights
    /// </summary>
    class StyledCdLightSymbolCreator : StyledCdPointItemCreator<OccCLight, OccNLightSymbol>
    {
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="drawing">drawing</param>
        /// <param name="forceCreate">Force creation</param>
        /// <param name="forceRemove">Force removal</param>
        public StyledCdLightSymbolCreator(Flex2DDrawing drawing, bool forceCreate, bool forceRemove)
            : base(drawing, forceCreate, forceRemove)
        {
        }

        protected override BaseOccurrence CreateSymbolOccurrence(BaseOccurrence controllingOcc)
        {
            // Other occurrence types give null here.
            OccCLight compLight = controllingOcc as OccCLight;
            if (compLight != null) {
                return new OccNLightSymbol(_drawing, compLight);
            }
            // Null tells the base that no symbol is created for this occurrence.
            return null;
        }
    }
}
