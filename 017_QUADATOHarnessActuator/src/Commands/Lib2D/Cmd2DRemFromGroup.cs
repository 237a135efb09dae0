/*
 * Takes items out of a group in the 2D scene while keeping the stacking order. Before removal, the
 * z-order neighbours of the group renderable are stored in the GroupItem. After removal, the
 * item's renderable is placed next to those neighbours through the control's ZOrderManager.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    using QUADATO.Harness.Actuator.Commands.Common;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using System.Collections.Generic;

    public class Cmd2DRemFromGroup : CmdMoveFromGroup
    {
        public Cmd2DRemFromGroup(IGraphicsControl ctrl, IRenderableGroup from, IRenderable where, IEnumerable<IRenderable> items)
          : base(ctrl, from, where, items)
        {
        }

        protected override void BeforeRemoveFromGroup(ITransformRenderable igrp, GroupItem gitem)
        {
            Group2DSupport.SetGrItem(((IGraphicsControl2D)_graphicsControl).ZOrderMng, igrp, gitem);
        }

        protected override void AfterRemoveFromGroup(ITransformRenderable igrp, GroupItem gitem)
        {
            Group2DSupport.SetRndrs(((IGraphicsControl2D)_graphicsControl).ZOrderMng, gitem.ItemRndr, gitem);
        }
    }
}
