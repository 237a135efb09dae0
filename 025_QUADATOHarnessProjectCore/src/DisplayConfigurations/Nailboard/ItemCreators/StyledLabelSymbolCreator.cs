/*
 * Creates label symbols for nailboard label points through the point-symbol flow, supplying only
 * how an OccNLabelSymbol instance is built.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    internal class StyledLabelSymbolCreator : StyledPointSymbolCreator<IOccNLabelPoint, OccNLabelSymbol>
    {
        public StyledLabelSymbolCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove) : base(nailboard, forceCreate, forceRemove)
        {
        }

        /// <summary>
        /// Called by the base only after a 2D view has been found for the label point.
        /// </summary>
        protected override OccNLabelSymbol CreateSymbolInstance(IOccNLabelPoint nbOcc) => new OccNLabelSymbol(_drawing, nbOcc);
    }
}
