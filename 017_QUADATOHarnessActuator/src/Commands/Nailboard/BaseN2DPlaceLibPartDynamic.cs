/*
 * Places a library part into a 2D drawing in one step. Execute builds occurrences from the part's
 * GUID and version, keeps the first only if it is a nailboard occurrence, adds it to the drawing
 * and loads graphics for the given view under the parent node. It then refreshes colors and
 * decorable content, hands the renderable to the derived PlaceRenderableToScene, assigns the layer
 * and finishes. No occurrences, a first occurrence of another type, or a renderable that is not a
 * BaseTransform2DVHSyncRenderable all end in Break.
 */
using QUADATO.Harness.ProjectCore;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities.Enums;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public abstract class BaseN2DPlaceLibPartDynamic : BaseN2DPlaceCommand
    {
        #region Construction
        public BaseN2DPlaceLibPartDynamic(Flex2DDrawing drawing, GUIDVer partGuidVer, string viewId)
            : base(drawing, drawing.CurrentView.Scene)
        {
           _placedPartId = partGuidVer.GUID;
            _placedPartVer = partGuidVer.Version;
            _placeViewId = viewId;
        }
        #endregion

        #region Execute
        /// <summary>
        /// Begins placing the object
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            var importOccs = _drawing.OccurrenceFactory.CreateOccurrenceFromLibrary(_placedPartId, _placedPartVer, _drawing, false, LinkType.None, false);
            // Only the first created occurrence is used; any further ones are ignored.
            if (importOccs.Any())
            {
                if (importOccs.First() is OccBaseNailboard occ)
                {
                    _occ = occ;
                    Log.WriteVerbose("BaseN2DPlaceLibPartDynamic, Type: {0}, Name: {1}, ID: {2}", _occ.ToString(), _occ.Name, _occ.ID);

                    _drawing.AddOccurrence(_occ);
                    _occ.LoadGraphics(_placeViewId);
                    _occ.AttachGraphics(_parentNode);
                    _occ.FinalizeLoadGraphic();
                    // Colors are updated after the graphics are attached, so they can take the
                    // background into account.
                    occ.UpdateColors(BackgroundColor);   // Update colors (to get transparent colors) if background color is set
                    UpdateOccContent();

                    _CreatedEntity = _occ.GetRenderable() as BaseTransform2DVHSyncRenderable;
                    if (_CreatedEntity != null)
                    {
                        PlaceRenderableToScene(_CreatedEntity);
                        // Returning here skips the Break below, which every other outcome reaches.
                        occ.AssignLayer();
                        Finish();
                        return;
                    }
                }
            }
            else
            {
                Log.WriteVerbose("BaseN2DPlaceLibPartDynamic, Create occ from library failed, ID: {0}_{1}", _placedPartId, _placedPartVer);
            }
            this.Break();
        }

        private void UpdateOccContent()
        {
            if (_occ is IDecorableOccurrence decOcc)
            {
                decOcc.UpdateContent(true);
            }
        }

        /// <summary>
        /// Derived commands decide how the created renderable is positioned; it runs before the
        /// occurrence is assigned to its layer and before Finish.
        /// </summary>
        protected abstract void PlaceRenderableToScene(IRenderable renderable);
        #endregion

        #region Private Fields
        /// <summary>
        /// Set from the constructor's GUIDVer and view id and read in Execute to build and load the
        /// part.
        /// </summary>
        protected string _placedPartId;
        protected string _placeViewId;
        protected int _placedPartVer;
        #endregion
    }
}
