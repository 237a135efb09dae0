// A two-list selector: the items in use (in order) and the items available, with buttons to move items between them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Primitives.StdControls
{
    /// <summary>
    /// Used items (left, in their order) and unused items (right), shown by ToString(). The buttons move the
    /// selected items to the other list (added items go to the end of the used list) and move a used item up or
    /// down. Derived classes give the captions of the two lists.
    /// </summary>
    public abstract class ContentSelectorTwoColumns<T> : UserControl
    {
        private readonly Label lblUsed = new Label { AutoSize = true };
        private readonly Label lblUnused = new Label { AutoSize = true };
        private readonly ListBox lstUsed = new ListBox { SelectionMode = SelectionMode.MultiExtended, IntegralHeight = false };
        private readonly ListBox lstUnused = new ListBox { SelectionMode = SelectionMode.MultiExtended, IntegralHeight = false };
        private readonly ButtonStd btnAdd = new ButtonStd { Text = "<", Width = 32 };
        private readonly ButtonStd btnRemove = new ButtonStd { Text = ">", Width = 32 };
        private readonly ButtonStd btnUp = new ButtonStd { Text = "\u2191", Width = 32 };
        private readonly ButtonStd btnDown = new ButtonStd { Text = "\u2193", Width = 32 };

        protected ContentSelectorTwoColumns()
        {
            Controls.AddRange(new Control[] { lblUsed, lblUnused, lstUsed, lstUnused, btnAdd, btnRemove, btnUp, btnDown });
            btnAdd.Click += (s, e) => MoveSelected(lstUnused, lstUsed);
            btnRemove.Click += (s, e) => MoveSelected(lstUsed, lstUnused);
            btnUp.Click += (s, e) => MoveUsed(-1);
            btnDown.Click += (s, e) => MoveUsed(1);
            lstUnused.DoubleClick += (s, e) => MoveSelected(lstUnused, lstUsed);
            lstUsed.DoubleClick += (s, e) => MoveSelected(lstUsed, lstUnused);
            Size = new Size(420, 260);
        }

        /// <summary>Caption of the list of used items.</summary>
        protected abstract string UsedItemsText { get; }

        /// <summary>Caption of the list of unused items.</summary>
        protected abstract string UnusedItemsText { get; }

        /// <summary>The used items in their order.</summary>
        public List<T> UsedItems => lstUsed.Items.Cast<T>().ToList();

        public List<T> UnusedItems => lstUnused.Items.Cast<T>().ToList();

        public void SetItems(IEnumerable<T> used, IEnumerable<T> unused)
        {
            Fill(lstUsed, used);
            Fill(lstUnused, unused);
        }

        protected override void OnLoad(EventArgs e)
        {
            lblUsed.Text = UsedItemsText;
            lblUnused.Text = UnusedItemsText;
            base.OnLoad(e);
            LayoutParts();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutParts();
        }

        private static void Fill(ListBox list, IEnumerable<T> items)
        {
            list.BeginUpdate();
            list.Items.Clear();
            foreach (T item in items ?? Enumerable.Empty<T>())
                list.Items.Add(item);
            list.EndUpdate();
        }

        private static void MoveSelected(ListBox from, ListBox to)
        {
            var moved = from.SelectedItems.Cast<object>().ToList();
            if (moved.Count == 0)
                return;
            foreach (object item in moved)
            {
                from.Items.Remove(item);
                to.Items.Add(item);
            }
            to.ClearSelected();
            foreach (object item in moved)
                to.SelectedItems.Add(item);
        }

        /// <summary>Moves the selected used item one place up (-1) or down (+1).</summary>
        private void MoveUsed(int step)
        {
            int index = lstUsed.SelectedIndex;
            int target = index + step;
            if (lstUsed.SelectedItems.Count != 1 || index < 0 || target < 0 || target >= lstUsed.Items.Count)
                return;
            object item = lstUsed.Items[index];
            lstUsed.Items.RemoveAt(index);
            lstUsed.Items.Insert(target, item);
            lstUsed.ClearSelected();
            lstUsed.SelectedIndex = target;
        }

        private void LayoutParts()
        {
            const int gap = 6;
            int buttons = btnAdd.Width + 2 * gap;
            int listWidth = Math.Max(40, (ClientSize.Width - buttons) / 2);
            int top = lblUsed.Height + 2;
            int listHeight = Math.Max(40, ClientSize.Height - top);
            lblUsed.Location = new Point(0, 0);
            lstUsed.SetBounds(0, top, listWidth, listHeight);
            int x = listWidth + gap;
            btnAdd.Location = new Point(x, top);
            btnRemove.Location = new Point(x, btnAdd.Bottom + gap);
            btnUp.Location = new Point(x, btnRemove.Bottom + 3 * gap);
            btnDown.Location = new Point(x, btnUp.Bottom + gap);
            int right = x + btnAdd.Width + gap;
            lblUnused.Location = new Point(right, 0);
            lstUnused.SetBounds(right, top, Math.Max(40, ClientSize.Width - right), listHeight);
        }
    }
}
