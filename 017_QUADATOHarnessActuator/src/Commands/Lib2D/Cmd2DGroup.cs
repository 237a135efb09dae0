/*
 * Group commands for 2D views: creating a group, deleting a group, and moving items into another
 * group. Each one relies on its base group command for the work and overrides hooks around adding
 * to and removing from a group. Those hooks call Group2DSupport with the z-order manager of the
 * view. SetGrItem runs before an item joins or leaves a group, and SetRndrs runs after an item
 * leaves. The graphics control must be an IGraphicsControl2D, or the cast in each hook throws
 * InvalidCastException.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    public class Cmd2DAddGroup : CmdCreateGroup
	{
        public Cmd2DAddGroup(IGraphicsControl graphicsControl, IEnumerable<IRenderable> itemsToGroup)
            : base(graphicsControl, itemsToGroup)
        {
            _UndoName = "Create 2D group";
        }

        protected override void BeforeAddToGroup(ITransformRenderable igrp, GroupItem gitem)
        {
          // Called before the item is added, with the item's renderable and its group entry.
          Group2DSupport.SetGrItem(((IGraphicsControl2D)_graphicsControl).ZOrderMng, gitem.ItemRndr, gitem);
        }

        protected override void AfterRemoveFromGroup(ITransformRenderable igrp, GroupItem gitem)
        {
            Group2DSupport.SetRndrs(((IGraphicsControl2D)_graphicsControl).ZOrderMng, gitem.ItemRndr, gitem);
        }
    }

    public class Cmd2DDelGroup : CmdDeleteGroup
    {
        public Cmd2DDelGroup(IGraphicsControl ctrl, IRenderableGroup groupToDelete)
            : base(ctrl, groupToDelete)
        {
            _UndoName = "Remove group 2D";
        }

        protected override void BeforeRemoveFromGroup(ITransformRenderable igrp, GroupItem gitem)
        {
          // Unlike the other hooks, this one passes the group itself, not the item's renderable,
          // before removal.
          Group2DSupport.SetGrItem(((IGraphicsControl2D)_graphicsControl).ZOrderMng, igrp, gitem);
        }
        
        protected override void AfterRemoveFromGroup(ITransformRenderable igrp, GroupItem gitem)
        {
          Group2DSupport.SetRndrs(((IGraphicsControl2D)_graphicsControl).ZOrderMng, gitem.ItemRndr, gitem);
        }

        /// <summary>
        /// Left empty, so deleting a group does nothing after an add-to-group step.
        /// </summary>
        protected override void AfterAddToGroup(ITransformRenderable igrp, GroupItem gitem)
        {
        }
    }

    public class Cmd2DAddToGroup : CmdChangeGroup
    {
        public Cmd2DAddToGroup(IGraphicsControl ctrl, IRenderable from, IRenderableGroup where, IEnumerable<IRenderable> items)
            : base(ctrl, from, where, items)
        {
        }

        protected override void BeforeAddToGroup(ITransformRenderable igrp, GroupItem gitem)
        {
          // Same hooks as Cmd2DAddGroup. Items moving between groups get SetGrItem before joining
          // and SetRndrs after leaving.
          Group2DSupport.SetGrItem(((IGraphicsControl2D)_graphicsControl).ZOrderMng, gitem.ItemRndr, gitem);
        }

        protected override void AfterRemoveFromGroup(ITransformRenderable igrp, GroupItem gitem)
        {
          Group2DSupport.SetRndrs(((IGraphicsControl2D)_graphicsControl).ZOrderMng, gitem.ItemRndr, gitem);
        }
    }
}
