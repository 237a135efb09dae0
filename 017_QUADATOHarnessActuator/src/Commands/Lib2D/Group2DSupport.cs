/*
 * Records and restores z-order placement for 2D renderables that move out of groups. SetGrItem
 * stores the IDs of the renderables just before and just after a given one in the scene. SetRndrs
 * looks those IDs up and places a renderable next to them through the ZOrderManager. Because
 * SetRndrs reads what SetGrItem wrote, it has to run after it on the same GroupItem.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    using QUADATO.Harness.Actuator.Commands.Common;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;

    //
    // Summary:
    //     Helper to fill a group item with additional information on z-order.
    internal static class Group2DSupport
    {
        public static void SetGrItem(ZOrderManager zorderMan, IRenderable mainRndr, GroupItem gitem)
        {
            // Renderables that are not BaseTransform2DLayerRenderable leave the GroupItem
            // unchanged. A missing neighbour leaves its ID untouched.
            if (mainRndr is BaseTransform2DLayerRenderable fromRndr)
            {
                zorderMan.FindPrevNextRndrsInScene(out BaseTransform2DLayerRenderable prev, fromRndr, out BaseTransform2DLayerRenderable next);
                if (prev != null)
                {
                    gitem.PrevRndrId = prev.ID;
                }

                if (next != null)
                {
                    gitem.NextRndrId = next.ID;
                }
            }
        }

        public static void SetRndrs(ZOrderManager zorderMan, IRenderable mainRndr, GroupItem gitem)
        {
            BaseTransform2DLayerRenderable fromRndr = mainRndr as BaseTransform2DLayerRenderable;
            BaseTransform2DLayerRenderable prevRndr = ((gitem.PrevRndrId == null) ? null : (RenderableConfig.Find(gitem.PrevRndrId) as BaseTransform2DLayerRenderable));
            BaseTransform2DLayerRenderable nextRndr = ((gitem.NextRndrId == null) ? null : (RenderableConfig.Find(gitem.NextRndrId) as BaseTransform2DLayerRenderable));
            // Nothing moves unless at least one neighbour is found. For example, if only the next
            // renderable still exists the item is sent to the back; if only the previous one
            // exists it goes to the front; if both exist it is inserted between them.
            if (fromRndr != null && (prevRndr != null || nextRndr != null))
            {
                ZOrderItem item = new ZOrderItem(prevRndr, fromRndr, nextRndr);
                if (prevRndr == null)
                {
                    zorderMan.SendToBack(item);
                }
                else if (nextRndr == null)
                {
                    zorderMan.SendToFront(item);
                }
                else
                {
                    zorderMan.InsertBetween(item);
                }
            }
        }
    }
}
