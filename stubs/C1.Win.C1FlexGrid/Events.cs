// Replacement of the C1.Win.C1FlexGrid library, written from the Harness parts' callers: event arguments and handlers.
using System;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
        public bool Cancel { get; set; }
    }
    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class RangeEventArgs : EventArgs
    {
        public RangeEventArgs(CellRange oldRange, CellRange newRange) { OldRange = oldRange; NewRange = newRange; }
        public CellRange OldRange { get; }
        public CellRange NewRange { get; }
        public bool Cancel { get; set; }
    }
    public delegate void RangeEventHandler(object sender, RangeEventArgs e);

    public class SortColEventArgs : EventArgs
    {
        public SortColEventArgs(int col, SortFlags order) { Col = col; Order = order; }
        public int Col { get; }
        public SortFlags Order { get; }
        public bool Handled { get; set; }
        public bool Cancel { get; set; }
    }
    public delegate void SortColEventHandler(object sender, SortColEventArgs e);

    public class DragRowColEventArgs : EventArgs
    {
        public DragRowColEventArgs(int col, int position) { Col = col; Position = position; }
        public int Col { get; }
        public int Row => Col;
        public int Position { get; }
        public bool Cancel { get; set; }
    }
    public delegate void DragRowColEventHandler(object sender, DragRowColEventArgs e);

    [Flags]
    public enum DrawCellFlags { Background = 1, Border = 2, Content = 4, All = 7 }

    /// <summary>Handed to the owner-draw handler of each cell before the grid draws it.</summary>
    public class OwnerDrawCellEventArgs : EventArgs
    {
        private readonly C1FlexGridBase _grid;
        internal bool _drawn;

        internal OwnerDrawCellEventArgs(C1FlexGridBase grid, Graphics g, int row, int col, CellStyle style, Rectangle bounds, string text, Image image)
        {
            _grid = grid; Graphics = g; Row = row; Col = col; Style = style; Bounds = bounds; Text = text; Image = image;
        }

        public Graphics Graphics { get; }
        public int Row { get; }
        public int Col { get; }
        public CellStyle Style { get; set; }
        public Rectangle Bounds { get; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public bool Handled { get; set; }

        /// <summary>Draws the cell now with the current text, image and style.</summary>
        public void DrawCell(DrawCellFlags flags)
        {
            _grid.PaintCell(Graphics, Bounds, Style, Text, Image, flags);
            _drawn = true;
            Handled = true;
        }
    }
    public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);
}
