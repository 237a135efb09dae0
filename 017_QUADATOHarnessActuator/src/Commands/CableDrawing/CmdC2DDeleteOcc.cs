/*
 * Deletes occurrences from a flexible cable drawing and keeps each 2D renderable's stacking
 * position so undo can put it back. Before each deletion, BeforeDelete stores the IDs of the
 * occurrences whose renderables lie directly before and after it in the scene's z-order. After
 * undo, AfterDeleteUndo finds those occurrences again by ID and puts the restored renderable back
 * at the back, at the front or between them. Undo switches the z-order manager off around the base
 * undo and on again afterwards. Once relations are restored on undo, free objects and dimension
 * occurrences are reloaded in the tree view.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Actuator.Commands.CommonOcc;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
    public class CmdC2DDeleteOcc : CmdDeleteOcc
    {
        public CmdC2DDeleteOcc(FlexCableDrawing drawing, IGraphicsControl graphicsControl, IEnumerable<BaseOccurrence> occs2Delete, bool render)
            : base(drawing, graphicsControl, occs2Delete, render) 
        {
            FillLinkedObjs(occs2Delete);
        }

        private void FillLinkedObjs(IEnumerable<BaseOccurrence> occs)
        {
        }

        /// <summary>
        /// SwitchOn stays false for the whole of base.Undo and is set back to true only after it
        /// returns, so the z-order manager is off while the deleted occurrences come back.
        /// </summary>
        public override void Undo()
        {
            ((IGraphicsControl2D)_graphicsControl).ZOrderMng.SwitchOn = false;
            base.Undo();
            ((IGraphicsControl2D)_graphicsControl).ZOrderMng.SwitchOn = true;
        }


        /// <summary>
        /// Runs for each occurrence before it is removed. Neighbour IDs are recorded only when the
        /// occurrence implements IDrawingGraphicalOccurrence and its renderable is a
        /// BaseTransform2DLayerRenderable; for any other occurrence, PrevOccId and NextOccId are
        /// left as they were.
        /// </summary>
        protected override void BeforeDelete(RemoveOcc rOcc)
        {
            if (rOcc.Occurrence is IDrawingGraphicalOccurrence go)
            {
                if (go.GetRenderable() is BaseTransform2DLayerRenderable rndr)
                {
                    ((IGraphicsControl2D)_graphicsControl).ZOrderMng.FindPrevNextRndrsInScene(out var prev, rndr, out var next);
                    // A neighbour is null at either end of the order, and a neighbour renderable
                    // that the organizer maps to no occurrence is skipped as well; either way that
                    // side's ID stays unset, which AfterDeleteUndo reads as being at that end.
                    if (prev != null)
                    {
                        var occPrev = _organizer.GetOccurrenceByRndr(prev);
                        if (occPrev != null)
                        {
                            rOcc.PrevOccId = occPrev.ID;
                        }
                    }
                    if (next != null)
                    {
                        var occNext = _organizer.GetOccurrenceByRndr(next);
                        if (occNext != null)
                        {
                            rOcc.NextOccId = occNext.ID;
                        }
                    }
                }

            }
        }

        protected override void AfterDelete(RemoveOcc rOcc)
        {
            base.AfterDelete(rOcc);
        }

        protected override void AfterDeleteRedo(RemoveOcc rOcc)
        {
            base.AfterDeleteRedo(rOcc);
        }

        protected override void BeforeDeleteUndo(RemoveOcc rOcc)
        {
            base.BeforeDeleteUndo(rOcc);
        }
        

        protected override void AfterDeleteUndo(RemoveOcc rOcc)
        {
            // The as cast lets only OccBaseNailboard occurrences through; for any other type occ
            // is null and the z-order is not touched.
            IDrawingGraphicalOccurrence occ = rOcc.Occurrence as OccBaseNailboard;
            var occPrev = rOcc.PrevOccId != null ? BaseOccurrence.FindInstance(rOcc.PrevOccId) as IDrawingGraphicalOccurrence : null;
            var occNext = rOcc.NextOccId != null ? BaseOccurrence.FindInstance(rOcc.NextOccId) as IDrawingGraphicalOccurrence : null;
            if (occ != null)
            {
                if (occPrev != null || occNext != null)
                {
                    var rndr = occ.GetRenderable() as BaseTransform2DLayerRenderable;
                    var prev = occPrev != null ? occPrev.GetRenderable() as BaseTransform2DLayerRenderable : null;
                    var next = occNext != null ? occNext.GetRenderable() as BaseTransform2DLayerRenderable : null;
                    if (rndr != null)
                    {
                        if (prev != null || next != null)
                        {
                            var zItem = new ZOrderItem(prev, rndr, next);
                            // Only a next neighbour means the item sat at the back, so it goes to
                            // the back; only a previous neighbour sends it to the front; both put
                            // it between them. For example, a renderable deleted from the very
                            // back has no prev, so PrevOccId stays unset and undo calls
                            // SendToBack. If neither neighbour resolves to a 2D layer renderable,
                            // nothing is moved.
                            if (prev == null)
                            {
                                ((IGraphicsControl2D)_graphicsControl).ZOrderMng.SendToBack(zItem);
                            }
                            else if (next == null)
                            {
                                ((IGraphicsControl2D)_graphicsControl).ZOrderMng.SendToFront(zItem);
                            }
                            else
                            {
                                ((IGraphicsControl2D)_graphicsControl).ZOrderMng.InsertBetween(zItem);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// relSnapshot is not read here. Only free objects and outer or inner dimension occurrences
        /// are reloaded in the tree view, and entries whose Occurrence is null are skipped.
        /// </summary>
        protected override void AfterUndoRestoreRels(List<RemoveOcc> delOccs, Dictionary<BaseOccurrence, RelSnapshot> relSnapshot)
        {
            foreach(RemoveOcc rOcc in delOccs)
            {
                if (rOcc.Occurrence != null)
                {
                    if (rOcc.Occurrence is IDrawingFreeObject || rOcc.Occurrence is OccNOuterDimension || rOcc.Occurrence is OccNInnerDimension)
                    {
                        _organizer.ReloadOccInTreeview(rOcc.Occurrence, HandleTreeviewUpdate);
                    }
                }
            }
        }
    }


}
