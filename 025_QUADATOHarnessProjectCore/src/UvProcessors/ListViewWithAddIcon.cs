using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// <see cref="ListView"/> with icon in separate <see cref="ColumnHeader"/>.
    /// </summary>
    public class ListViewWithAddIcon : ListView
    {
        /// <summary>
        /// Gap in pixels reserved around the icon column; set once in the static constructor and
        /// shared by all instances.
        /// </summary>
        protected static int _iconColumnPadding;

        protected Icon _icon;
        protected ColumnHeader _lastColumn;

        private IContainer components = null;

        static ListViewWithAddIcon()
        {
            _iconColumnPadding = 2;
        }

        /// <summary>
        /// Default constructror. Supply array of string with <see cref="ColumnHeader"/> names.
        /// </summary>
        /// <exception cref="ArgumentNullException">If supplied <see cref="Icon"/> is null.</exception>
        /// <exception cref="ArgumentException">If the supplied array of <see cref="string"/> is null or contains zero items.</exception>
        /// <param name="ColumnHeaders">Array of <see cref="string"/> representing the <see cref="ColumnHeader"/>s.</param>
        /// <param name="Icon"><see cref="Icon"/> to be placed in its own column.</param>
        public ListViewWithAddIcon(string[] ColumnHeaders, Icon Icon)
        {
            // The icon is checked before the headers, so a call with both arguments invalid
            // reports the null icon.
            if (Icon == null)
                throw new ArgumentNullException("Icon", "The icon to be displayed must be set.");
            if (ColumnHeaders == null || ColumnHeaders.Length == 0)
                throw new ArgumentException("There has to be at least one column.", "ColumnHeaders");

            _icon = Icon;
            // Details view and owner drawing are both needed for OnDrawColumnHeader and
            // OnDrawSubItem to run at all.
            this.View = View.Details;
            this.OwnerDraw = true;

            //Add column headers
            foreach (string columnHeaderText in ColumnHeaders)
                this.Columns.Add(columnHeaderText);

            //Add icon column
            _lastColumn = this.Columns.Add("icon");
        }

        /// <summary>
        /// Gets a <see cref="ListViewItem"/> that is under the mouse cursor.
        /// </summary>
        /// <param name="X">Mouse X position.</param>
        /// <param name="Y">Mouse Y position.</param>
        /// <returns>Instance of a <see cref="ListViewItem"/> if one is found under the mouse cursor. Otherwise <see langword="null"/>.</returns>
        protected ListViewItem GetItem(int X, int Y)
        {
            // Uses strict comparisons, so a click exactly on an item's border edge finds no item
            // and returns null.
            for (int i = 0, ItemsCount = Items.Count; i < ItemsCount; i++)
            {
                ListViewItem item = Items[i];
                Rectangle r = item.Bounds;
                if (X > r.X && X < r.X + r.Width
                    && Y > r.Y && Y < r.Y + r.Height)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// The <see cref="ColumnHeader"/>s are automatically sized based on control size.
        /// </summary>
        protected void ArrangeColumns()
        {
            // Splits the width left after the icon column evenly across the text columns. Example:
            // control width 300, icon column 60, three text columns gives each 80.
            for (int i = 0; i < Columns.Count - 1; i++)
            {
                // Integer division drops the remainder, so up to Columns.Count - 2 pixels may stay
                // unused at the right.
                Columns[i].Width = (this.Width - _lastColumn.Width) / (Columns.Count - 1);
            }
        }

        /// <summary>
        /// Raises <see cref="IconClicked"/> event.
        /// </summary>
        /// <param name="Args"><see cref="IconClickedEventArgs"/> instance that contains more information about the event.</param>
        protected void OnIconClicked(IconClickedEventArgs Args)
        {
            if (IconClicked != null)
                IconClicked(this, Args);
        }

        /// <summary>
        /// Event that is raised when the icon inside the <see cref="ListViewWithAddIcon"/> is clicked.
        /// </summary>
        public event IconClickedEventHandler IconClicked;

        /// <summary>
        /// Gets the <see cref="Icon"/> displayed inside the <see cref="ListViewWithAddIcon"/>.
        /// </summary>
        public Icon Icon
        {
            get { return _icon; }
        }

        #region Overrides

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawBackground();
            // The icon column header gets only its background, with no text.
            if (e.ColumnIndex < Columns.Count - 1)
            {
                SizeF textSize = e.Graphics.MeasureString(e.Header.Text, e.Font);
                // Text is inset 4 pixels from the left and centred vertically within the header
                // height.
                e.Graphics.DrawString(e.Header.Text, e.Font, new SolidBrush(e.ForeColor), e.Bounds.X + 4, (e.Bounds.Height - textSize.Height) / 2);
            }
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs DrawSubitemArgs)
        {
            base.OnDrawSubItem(DrawSubitemArgs);

            ListViewItem.ListViewSubItem subItem = DrawSubitemArgs.Item.SubItems[DrawSubitemArgs.ColumnIndex];

            // Every column except the last is drawn by the default renderer; only the icon column
            // is painted here.
            if (DrawSubitemArgs.ColumnIndex < Columns.Count - 1)
            {
                DrawSubitemArgs.DrawDefault = true;
                return;
            }

            // The cell is filled with the subitem's back colour first so the icon is drawn over a
            // cleared background.
            using (SolidBrush fillBrush = new SolidBrush(subItem.BackColor))
            {
                DrawSubitemArgs.Graphics.FillRectangle(fillBrush, DrawSubitemArgs.SubItem.Bounds);
            }

            Rectangle iconRect = new Rectangle(DrawSubitemArgs.SubItem.Bounds.Location, _icon.Size);
            iconRect = HelperMethods.CenterRectIntoRect(iconRect, DrawSubitemArgs.SubItem.Bounds);

            DrawSubitemArgs.Graphics.DrawIcon(_icon, iconRect);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Sums the widths of the text columns only; a release to the right of that total
            // counts as a click in the icon column.
            int columnHeadersTotalWidth = 0;
            for (int i = 0, ColumnsCount = (-1 + Columns.Count); i < ColumnsCount; i++)
            {
                columnHeadersTotalWidth += Columns[i].Width;
            }
            if (e.X > columnHeadersTotalWidth)
            {
                ListViewItem item = GetItem(e.X, e.Y);
                // A release in the icon area below the last item finds no item and raises no
                // event.
                if (item != null)
                {
                    IconClickedEventArgs Args = new IconClickedEventArgs(item.Index);
                    OnIconClicked(Args);
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Columns are refitted after every resize so the text columns keep filling the width
            // left of the icon column.
            ArrangeColumns();
        }

        protected override void Dispose(bool disposing)
        {
            // The icon is only disposed when components is set, which happens only through
            // InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
                if (_icon != null)
                {
                    // The icon passed to the constructor is disposed with the control, so the
                    // caller must not use it after disposal.
                    _icon.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
