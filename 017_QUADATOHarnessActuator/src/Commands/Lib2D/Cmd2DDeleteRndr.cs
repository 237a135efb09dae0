/*
 * Deletes 2D renderables through the shared delete command while keeping each layer renderable's
 * z-order place recoverable. Before a delete, BeforeDelete stores the IDs of the item's previous
 * and next neighbours in the scene's z-order on its RemoveItem. On undo, AfterDeleteUndo looks
 * those IDs up again and places the item relative to them. Undo switches the z-order manager off
 * around the base undo and back on afterwards.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    /// <summary>
    /// Deletes 2D renderables and restores their z-order position when undoing.
    /// </summary>
    public class Cmd2DDeleteRndr : CmdDeleteGraph
    {
        #region Constructor
        public Cmd2DDeleteRndr(IGraphicsControl graphicsControl, IEnumerable<IRenderable> graphObjects)
            : base(graphicsControl, graphObjects)
        {
        }
        #endregion Constructor

        #region Undo
        public override void Undo()
        {
            // z-order manager is switched off while the items are reinserted
            ((IGraphicsControl2D)this._graphicsControl).ZOrderMng.SwitchOn = false;
            // The manager stays off for the whole base undo and is switched back on only after it
            // returns.
            base.Undo();
            ((IGraphicsControl2D)this._graphicsControl).ZOrderMng.SwitchOn = true;
        }
        #endregion Undo

        #region Z-Order Handling
        /// <summary>
        /// Remembers the neighbours of the deleted item in the z-order.
        /// </summary>
        protected override void BeforeDelete(RemoveItem rItem)
        {
            BaseTransform2DLayerRenderable layerRndr = rItem.Item as BaseTransform2DLayerRenderable;
            // Only layer renderables take part in z-order; other items keep null neighbour IDs, so
            // AfterDeleteUndo leaves their order alone.
            if (layerRndr != null)
            {
                BaseTransform2DLayerRenderable prevRndr, nextRndr;
                ((IGraphicsControl2D)this._graphicsControl).ZOrderMng.FindPrevNextRndrsInScene(out prevRndr, layerRndr, out nextRndr);

                // An item at either end of the z-order has no neighbour on that side, so that ID
                // stays null.
                if (prevRndr != null)
                    rItem.PrevRndrID = prevRndr.ID;

                if (nextRndr != null)
                    rItem.NextRndrID = nextRndr.ID;
            }
        }

        /// <summary>
        /// Puts the reinserted item back between its former neighbours in the z-order.
        /// </summary>
        protected override void AfterDeleteUndo(RemoveItem rItem)
        {
            BaseTransform2DLayerRenderable layerRndr = rItem.Item as BaseTransform2DLayerRenderable;
            // A neighbour that can no longer be found, or is not a layer renderable, counts as
            // missing.
            BaseTransform2DLayerRenderable prevRndr = rItem.PrevRndrID != null ? RenderableConfig.Find(rItem.PrevRndrID) as BaseTransform2DLayerRenderable : null;
            BaseTransform2DLayerRenderable nextRndr = rItem.NextRndrID != null ? RenderableConfig.Find(rItem.NextRndrID) as BaseTransform2DLayerRenderable : null;

            if (layerRndr != null)
            {
                // With neither neighbour known nothing is placed, e.g. when the item was the only
                // layer renderable.
                if (prevRndr != null || nextRndr != null)
                {
                    ZOrderItem zItem = new ZOrderItem(prevRndr, layerRndr, nextRndr);

                    // Only a next neighbour known means the item was lowest, so it goes to the
                    // back.
                    if (prevRndr == null)
                    {
                        ((IGraphicsControl2D)this._graphicsControl).ZOrderMng.SendToBack(zItem);
                        return;
                    }

                    // Only a previous neighbour known means it was topmost, so it goes to the
                    // front; with both known it goes between them.
                    if (nextRndr == null)
                    {
                        ((IGraphicsControl2D)this._graphicsControl).ZOrderMng.SendToFront(zItem);
                        return;
                    }

                    ((IGraphicsControl2D)this._graphicsControl).ZOrderMng.InsertBetween(zItem);
                }
            }
        }
        #endregion Z-Order Handling
    }
}
