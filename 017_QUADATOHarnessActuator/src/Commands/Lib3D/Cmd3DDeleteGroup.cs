/*
 * Deletes a 3D group with the same steps the create command uses, in reverse order: RemoveGroup
 * moves the items out and discards the group, and AddGroup puts them back into an R3DGroup. The
 * two overrides match the create command's bodies, with three differences in AddGroup here. It
 * does not sort the items, it does not return early on an empty list, and it lets the group
 * compute its own centre.
 */
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Selection;
using System.Text;
using QUADATO.Harness.Graphics.Geometrics;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public class Cmd3DDeleteGroup : CmdDeleteGroup
    {
        /// <summary>
        /// constructor
        /// </summary>
        public Cmd3DDeleteGroup(IGraphicsControl ctrl, IRenderableGroup grouptoDelete)
           : base(ctrl, grouptoDelete)
        {

        }

        protected override void RemoveGroup(IRenderableGroup igrp, List<GroupItem> items)
        {
            ITransformRenderable grp = igrp as ITransformRenderable;
            if (grp == null) return;
            // A group with no parent is destroyed outright and its items stay where they are.
            if (grp.Parent == null)
            {
                grp.Destroy();
                return;
            }

            // Null marks a group that sits directly in the scene; non-null items go back to this
            // parent instead.
            IRenderable rndrParent = grp.Parent == _graphicsControl.Scene ? null : grp.Parent;

            EventProvider.Instance.Invoke(NamedEvents.Occ_Selected, grp);

            // save the translation/rotation if the group moved
            var node = (igrp as BaseRenderable_New).Node;
            var t = node.Translation;
            var r = node.Orientation;
            // The group's translation, and its orientation about the translated point, are applied
            // to every sub node so the children keep the group's transform once it is gone.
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
                // For a top-level group, an item's Tag names the renderable to return it to;
                // without a Tag, or when RenderableConfig finds nothing, the item goes to the
                // scene.
                if (rndrParent == null)
                {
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

                // Selection transfer is kept only when the items land in a group.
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
            // The ungrouped items become the selection, and the emptied group is removed from its
            // parent, falling back to the scene.
            rndrParent.Remove(grp);
        }

        protected override void AddGroup(IRenderableGroup igrp, List<GroupItem> items)
        {
            // Selection notifications stay off during the moves and are restored just before the
            // group is selected.
            _graphicsControl.SelectSet.RaiseSelChanged = false;

            R3DGroup grp = igrp as R3DGroup;
            if (grp == null) return;

            StringBuilder ErrorItems = new StringBuilder();

            grp.BeginEdit();

            // Move item to group
            foreach (GroupItem item in items)
            {
                BeforeAddToGroup(grp, item);

                IRenderable pRndr = item.ItemRndr;

                // Items with scene relations are skipped and listed by name in one error shown
                // after the loop.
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

            // No centre is passed, unlike the create command's version, so the group works out its
            // own centre.
            grp.ActualizeCenter();
            _graphicsControl.Render();

            _graphicsControl.SelectSet.RaiseSelChanged = true;
            _graphicsControl.SelectSet.Clear();
            _graphicsControl.SelectSet.SelectedItem = grp;
            if (ErrorItems.Length > 0) FlexMessageBox.Error("Commands", "Cannot_add_to_group", ErrorItems.ToString());
        }
    }
}
