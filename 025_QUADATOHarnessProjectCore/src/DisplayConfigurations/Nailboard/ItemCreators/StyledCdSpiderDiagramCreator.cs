/*
 * Creates splice spider diagrams for splice points in a cable drawing. CreateSymbolOccurrence
 * builds an OccNSpliceSpider and stores the splice point in _controllingOcc. The base calls the
 * overridden CreateRenderable right after adding the new occurrence to the drawing, and it reads
 * that field to build the 2D renderable under RenderableRoot with the ZOrderManager. The two calls
 * must run in that order for the same splice point.
 */
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.MathLib.Utils;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
    using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.ProjectCore.Organization;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

    /// <summary>
    /// Styled item creator for splice spider diagrams
    /// </summary>
    class StyledCdSpiderDiagramCreator : StyledCdPointItemCreator<OccCSplicePoint, OccNSpliceSpider>
    {
        /// <summary>
        /// Set by CreateSymbolOccurrence and read by CreateRenderable, so it holds the last splice
        /// point accepted.
        /// </summary>
        private OccCSplicePoint _controllingOcc;

        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="drawing"></param>
        /// <param name="forceCreate"></param>
        /// <param name="forceRemove"></param>
        public StyledCdSpiderDiagramCreator(Flex2DDrawing drawing, bool forceCreate, bool forceRemove)
            : base(drawing, forceCreate, forceRemove)
        {
        }

        protected override BaseOccurrence CreateSymbolOccurrence(BaseOccurrence controllingOcc)
        {
            OccCSplicePoint spPoint = controllingOcc as OccCSplicePoint;
            if (spPoint != null) {
                // Must be stored before returning, because CreateRenderable runs next and needs
                // it.
                _controllingOcc = spPoint;
                return new OccNSpliceSpider(_drawing, spPoint);
            }
            // Non-splice occurrences give null, and the base then never calls CreateRenderable.
            return null;

        }

        /// <summary>
        /// Replaces the base sequence of LoadGraphics, AttachGraphics and FinalizeLoadGraphic, so
        /// the resolved _view is not used here.
        /// </summary>
        protected override void CreateRenderable(OccBaseNailWork symbol)
        {
            OccNSpliceSpider spSpider = symbol as OccNSpliceSpider;
            // The splice point comes from the field stored at creation, not from the symbol
            // argument.
            spSpider.Create2DRenderable(RenderableRoot, ZOrderManager, _controllingOcc);
        }
    }
}
