/*
 * Extends ListViewEx so the user can drag one item onto another, and reports the pair through
 * ListViewItemDragged without moving anything itself. OnItemDrag starts a move drag carrying
 * SelectedItems, OnDragEnter accepts it by that collection's format name, and OnDragDrop finds the
 * target under the cursor and raises the event, leaving the reordering to subscribers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.AppCore.Views
{
    /// <summary>
    /// ItemTo is null when the drop lands on empty space, since GetItemAt finds no item there.
    /// </summary>
    public class ListViewItemDraggedEventArgs : EventArgs
    {
        public ListViewItem ItemFrom { get; private set; }
        public ListViewItem ItemTo { get; private set; }

        public ListViewItemDraggedEventArgs(ListViewItem itemFrom, ListViewItem itemTo)
        {
            ItemFrom = itemFrom;
            ItemTo = itemTo;
        }
    }

    class ListViewWithReordering : ListViewEx
    {
        public delegate void ItemDragEventHandler(object sender, ListViewItemDraggedEventArgs args);
        public event ItemDragEventHandler ListViewItemDragged;

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            // Only list items tagged with a CustomView start a drag; an item that is not a
            // ListViewItem gives null here and still falls through to the drag.
            var lvit = e.Item as ListViewItem;
            if (lvit != null && !(lvit.Tag is CustomView))
                return;

            base.OnItemDrag(e);
            // The payload is the SelectedItems collection, not the dragged item, which is why
            // OnDragEnter looks for that collection's type name.
            DoDragDrop(SelectedItems, DragDropEffects.Move);
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);
            for (int i = 0; i <= drgevent.Data.GetFormats().Length - 1; i++)
            {
                // For any other data format, Effect keeps the value left by the base call, so
                // foreign data is not accepted as a move.
                if (drgevent.Data.GetFormats()[i].Equals("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
                {
                    drgevent.Effect = DragDropEffects.Move;
                }
            }
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            // Drops with several items selected are ignored, so the event always reports exactly
            // one source.
            if (SelectedItems.Count != 1)
                return;

            // Drag coordinates are in screen space and must be converted before hit-testing.
            Point cp = PointToClient(new Point(drgevent.X, drgevent.Y));
            ListViewItem dragToItem = GetItemAt(cp.X, cp.Y);
            ListViewItem dragFromItem = SelectedItems[0];
            // Dropping an item onto itself raises nothing.
            if (dragFromItem == null || dragFromItem == dragToItem)
                return;

            if (ListViewItemDragged != null)
                ListViewItemDragged(this, new ListViewItemDraggedEventArgs(dragFromItem, dragToItem));

            base.OnDragDrop(drgevent);
        }
    }
}
