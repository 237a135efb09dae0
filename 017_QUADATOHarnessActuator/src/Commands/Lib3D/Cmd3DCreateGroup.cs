/*
 * Groups and ungroups 3D renderables for a group command whose base class supplies the item list
 * and the before and after hooks. AddGroup moves each item that has no scene relations under an
 * R3DGroup, centres the group on a sphere around all the item bounding spheres and makes the group
 * the only selection. Items with relations stay where they are and are named together in one error
 * message. RemoveGroup reverses this: it folds the group node's translation and rotation into its
 * sub nodes, moves every item to a new parent, selects the items and removes the emptied group.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Selection;
using System.Text;
using QUADATO.Harness.Common.Interfaces;
namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public class Cmd3DCreateGroup : CmdCreateGroup
    {/// <summary>
     /// Group the selected Items
     /// </summary>
        public Cmd3DCreateGroup(IGraphicsControl GraphicsControl, params IRenderable[] itemstogroup)
            : this
               (GraphicsControl,
                (IEnumerable<IRenderable>)itemstogroup)
        {
        }

        /// <summary>
        /// The params constructor casts its array and chains here, so both constructors hand the
        /// items to the base command unchanged.
        /// </summary>
        public Cmd3DCreateGroup(IGraphicsControl GraphicsControl, IEnumerable<IRenderable> itemstogroup)
            : base(GraphicsControl, itemstogroup)
        {
        }

        protected override void AddGroup(IRenderableGroup igrp, List<GroupItem> items)
        {
            // Selection-change notifications are muted while items are reparented, so the moves do
            // not each raise an event; they are switched back on just before the final selection
            // is set.
            _graphicsControl.SelectSet.RaiseSelChanged = false;

            R3DGroup grp = igrp as R3DGroup;
            // Only an R3DGroup target with a non-empty item list is handled; otherwise the method
            // returns without moving anything.
            if (grp == null) return;
            if(items.IsNullOrEmpty()) return;
            items = items.OrderByDescending(gi => gi.ItemRndr.BoundingSphere.radius).ToList(); /// take a sphere that will englobe every single item

            // The sort put the largest sphere first, so it is the starting sphere; every item's
            // sphere, the first one included, is then added into it.
            var center = items.First().ItemRndr.BoundingSphere;
            items.ForEach(g => center.Add(g.ItemRndr.BoundingSphere));
            StringBuilder ErrorItems = new StringBuilder();

            // BeginEdit and EndEdit bracket all the moves, so the group is edited as one batch.
            grp.BeginEdit();

            // Move item to group
            foreach (GroupItem item in items)
            {
                // The before and after hooks run for every item, including items that end up
                // refused.
                BeforeAddToGroup(grp, item);

                IRenderable pRndr = item.ItemRndr;

                // An item with scene relations is not moved; its name is collected so that one
                // message after the loop lists every refused item.
                if (_graphicsControl.SceneManager.HasRelations(pRndr))
                {
                    ErrorItems.AppendLine(pRndr.Name);
                }
                else
                {
                    pRndr.Parent.MoveRenderable(grp, pRndr);
                    pRndr.TransferSelection = true;
                }

                AfterAddToGroup(grp, item);
            }
            grp.EndEdit();

            // The group centre is set from the merged sphere, not recomputed from the group's
            // children.
            grp.ActualizeCenter(center.center);
            _graphicsControl.Render();
            _graphicsControl.SelectSet.RaiseSelChanged = true;
            // Clearing and then setting SelectedItem leaves the new group as the only selected
            // item.
            _graphicsControl.SelectSet.Clear();
            _graphicsControl.SelectSet.SelectedItem = grp;
            if (ErrorItems.Length > 0) FlexMessageBox.Error("Commands", "Cannot_add_to_group", ErrorItems.ToString());
        }
        /// <summary>
        /// Ungroups the grouped items
        /// </summary>
        protected override void RemoveGroup(IRenderableGroup igrp, List<GroupItem> items)
        {
            ITransformRenderable grp = igrp as ITransformRenderable;
            if (grp == null) return;
            // A group with no parent is only destroyed; its items are not moved back and nothing
            // is selected.
            if (grp.Parent == null)
            {
                grp.Destroy();
                return;
            }
            // Null here means the group sits directly in the scene, which decides where the items
            // go below.
            IRenderable rndrParent = grp.Parent == _graphicsControl.Scene ? null : grp.Parent;

            EventProvider.Instance.Invoke(NamedEvents.Occ_Selected, grp);

            // save the translation/rotation if the group moved
            var node = (igrp as BaseRenderable_New).Node;
            var t = node.Translation;
            var r = node.Orientation;
            // Each sub node is moved by the group's translation and then rotated by the group's
            // orientation about that translated point, which carries the group's transform into
            // the children before they leave it.
            node.SubNodes.ForEach(sn =>
            {
                sn.TranslateBy(t);
                sn.RotateBy(r, (Point3)t);
            });
                        // move items back
            foreach (GroupItem item in items)
            {
                BeforeRemoveFromGroup(grp, item);

                IRenderable newParent;
                IRenderable pRndr = item.ItemRndr;
                if (rndrParent == null)
                {
                    // Items of a top-level group go to the renderable that RenderableConfig finds
                    // by their Tag, or to the scene when there is no Tag or no match; items of a
                    // nested group go to the group's parent.
                    if (pRndr.Tag == null)
                    {
                        newParent = _graphicsControl.Scene;
                    }
                    else
                    {
                        newParent = RenderableConfig.Find(pRndr.Tag.ToString());
                        if (newParent == null) newParent = _graphicsControl.Scene;
                    }
                }
                else
                {
                    newParent = rndrParent;
                }
                grp.MoveRenderable(newParent, pRndr);

                // Selection transfer stays on only when the new parent is itself a group; for a
                // top-level group it is turned off.
                pRndr.TransferSelection = rndrParent is IRenderableGroup;

                AfterRemoveFromGroup(grp, item);
            }

            grp.ClearChildrenOnly();
            if (rndrParent == null)
            {
                rndrParent = _graphicsControl.Scene;
            }
            _graphicsControl.SelectSet.Clear();
            _graphicsControl.SelectSet.Add(items.Select(gi => gi.ItemRndr));
            // The children were cleared and the items selected first; the group itself is then
            // removed from its parent, which is the scene for a top-level group.
            rndrParent.Remove(grp);
        }
    }
}
