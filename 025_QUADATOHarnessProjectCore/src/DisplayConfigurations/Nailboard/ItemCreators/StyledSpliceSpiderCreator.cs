/*
 * Two creators for splice points. One builds a spider occurrence drawn from the splice point
 * itself; the other builds a symbol from the splice's nailboard library view. Each is scaled to
 * the harness when the splice point has one, and each is placed by its own arranger.
 */
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    /// <summary>
    /// The spider needs no library view, because its renderable is built directly from the splice
    /// point.
    /// </summary>
    internal class StyledSpliceSpiderCreator : StyledPointItemCreator<OccNSplicePoint, OccNSpliceSpider>
    {
        public StyledSpliceSpiderCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove) 
            : base(nailboard, forceCreate, forceRemove)
        {
        }

        #region Overrides

        protected override void ArrangeDependant(BaseOccurrence controllingOcc, BaseGraphOcc dependant)
        {
            SpliceArranger.ArrangeSpider(dependant as OccNSpliceSpider, controllingOcc as OccNSplicePoint);  
        }

        protected override BaseOccurrence CreateDependantOccurrence(BaseOccurrence controllingOcc)
        {
            OccNSplicePoint cPoint = controllingOcc as OccNSplicePoint;
            OccNSpliceSpider symbol = new OccNSpliceSpider(_drawing, cPoint);

            _drawing.AddOccurrence(symbol);
            // Uses the drawing's z-order manager directly, the same one the base exposes as
            // ZOrderManager.
            symbol.Create2DRenderable(RenderableRoot, _drawing.LayerMan.ZOrderMan, cPoint);

            // Scale is applied only when the point exists and belongs to a harness.
            if (cPoint != null)
            {
                OccNHarness harness = cPoint.GetHarness();
                if (harness != null)
                {
                    symbol.Scale_VH = new ValueHolder(harness.HarnessScale.GetScaleRate());
                }
            }

            return symbol;
        }

        #endregion
    }

    /// <summary>
    /// Splice symbols follow the generic point-symbol flow, using the nailboard view of the
    /// splice's library entity.
    /// </summary>
    internal class StyledSpliceSymbolCreator : StyledPointSymbolCreator<OccNSplicePoint, OccNSpliceSymbol>
    {
        public StyledSpliceSymbolCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove)
            : base(nailboard, forceCreate, forceRemove)
        {
        }

        #region Overrides

        protected override OccNSpliceSymbol CreateSymbolInstance(OccNSplicePoint nbOcc) => new OccNSpliceSymbol(_drawing, nbOcc);
        /// <summary>
        /// Looks up the nailboard view instead of the first 2D view of the library entity.
        /// </summary>
        protected override View GetFirst2DView(IOccurrence cPoint) => GetNailboard2DView(cPoint);
        #endregion
    }
}
