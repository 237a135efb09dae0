// Replacement of the C1.Win.C1FlexGrid library, written from the Harness parts' callers: rows, columns,
// their collections, cell styles, ranges and the outline tree of the grid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace C1.Win.C1FlexGrid
{
    /// <summary>What a row and a column share: the grid that holds them, a style, editing and data type.</summary>
    public abstract class RowCol
    {
        internal C1FlexGridBase _grid;
        private bool _visible = true;

        public C1FlexGridBase Grid => _grid;
        public CellStyle Style { get; set; }
        public bool AllowEditing { get; set; } = true;
        public bool AllowResizing { get; set; } = true;
        public Type DataType { get; set; }
        /// <summary>Where the images of the row's or column's cells stand.</summary>
        public ImageAlignEnum ImageAlign { get; set; } = ImageAlignEnum.LeftCenter;
        /// <summary>Kept for the callers; this grid draws every cell on its own (no merged cells).</summary>
        public bool AllowMerging { get; set; }
        public object UserData { get; set; }
        public object Editor { get; set; }
        public abstract int Index { get; }

        /// <summary>Values shown in place of the cell values (value -> display text).</summary>
        public IDictionary DataMap { get; set; }

        public bool Visible
        {
            get => _visible;
            set { _visible = value; _grid?.Invalidate(); }
        }
    }

    /// <summary>A grid row: holds its cell values by column.</summary>
    public class Row : RowCol
    {
        internal readonly Dictionary<Column, object> _data = new Dictionary<Column, object>();
        internal CheckEnum[] _checks;
        internal int _level = -1;
        private Node _node;

        public int Height { get; set; } = -1;
        public override int Index => _grid == null ? -1 : _grid.Rows.IndexOf(this);

        /// <summary>A node row takes part in the grid's outline tree.</summary>
        public bool IsNode
        {
            get => _level >= 0;
            set { _level = value ? Math.Max(_level, 0) : -1; }
        }

        /// <summary>The outline node of this row (a node row only).</summary>
        public Node Node => IsNode ? (_node ?? (_node = new Node(this))) : null;

        /// <summary>Whether the row is selected; setting it adds/removes the row in ListBox mode.</summary>
        public bool Selected
        {
            get => _grid != null && _grid.IsRowSelected(Index);
            set => _grid?.SetRowSelected(this, value);
        }

        /// <summary>The row's own style (its cells are drawn with it), made on first use.</summary>
        public CellStyle StyleNew => Style ?? (Style = new CellStyle("Row" + Index));

        public object this[int col]
        {
            get => _grid.GetData(Index, col);
            set => _grid.SetData(Index, col, value);
        }

        public object this[string colName]
        {
            get => _grid.GetData(Index, _grid.Cols.IndexOf(colName));
            set => _grid.SetData(Index, _grid.Cols.IndexOf(colName), value);
        }
    }

    /// <summary>A grid column.</summary>
    public class Column : RowCol
    {
        private string _caption;

        public string Name { get; set; }
        public int Width { get; set; } = -1;

        /// <summary>The column's own style, made on first read (019 sets its margins and alignment right after adding a column).</summary>
        public new CellStyle Style
        {
            get => base.Style ?? (base.Style = new CellStyle("Col" + Name));
            set => base.Style = value;
        }

        /// <summary>The column's style when one was made or set, else null (the grid then draws with its own styles).</summary>
        internal CellStyle StyleOrNull => base.Style;

        public bool AllowSorting { get; set; } = true;
        /// <summary>The items ("a|b|c") of the drop-down that edits the column's cells; empty: a text box.</summary>
        public string ComboList { get; set; } = string.Empty;
        public SortFlags Sort { get; set; }
        public TextAlignEnum TextAlign { get; set; } = TextAlignEnum.LeftCenter;
        public TextAlignEnum TextAlignFixed { get; set; } = TextAlignEnum.CenterCenter;
        public override int Index => _grid == null ? -1 : _grid.Cols.IndexOf(this);

        private CellStyle _styleFixed;

        /// <summary>The column's own style for its fixed cells, made on first use.</summary>
        public CellStyle StyleFixedNew => _styleFixed ?? (_styleFixed = new CellStyle("Fixed" + Name));

        internal CellStyle StyleFixed => _styleFixed;

        /// <summary>The caption is the text of the first fixed row, as the grid shows it.</summary>
        public string Caption
        {
            get => _caption ?? Name;
            set
            {
                _caption = value;
                if (_grid != null && _grid.Rows.Fixed > 0 && Index >= 0) _grid.SetData(0, Index, value);
            }
        }
    }

    /// <summary>The shared part of the row and column collections.</summary>
    public abstract class RowColCollection : IEnumerable
    {
        internal readonly C1FlexGridBase _grid;
        internal readonly List<RowCol> _items = new List<RowCol>();
        private int _fixed;

        internal RowColCollection(C1FlexGridBase grid) { _grid = grid; }

        /// <summary>Number of rows/columns; setting it adds or removes them at the end.</summary>
        public int Count
        {
            get => _items.Count;
            set
            {
                while (_items.Count < value) Append(CreateItem());
                while (_items.Count > value) _items.RemoveAt(_items.Count - 1);
                _grid.Invalidate();
            }
        }

        public int Fixed
        {
            get => _fixed;
            set { _fixed = value; if (Count < value) Count = value; _grid.Invalidate(); }
        }

        public int Frozen { get; set; }
        public int DefaultSize { get; set; } = 20;

        internal abstract RowCol CreateItem();

        internal RowCol Append(RowCol item)
        {
            item._grid = _grid;
            _items.Add(item);
            _grid.Invalidate();
            return item;
        }

        internal RowCol InsertItem(int index, RowCol item)
        {
            item._grid = _grid;
            _items.Insert(index, item);
            _grid.Invalidate();
            return item;
        }

        public void Remove(int index) { _items.RemoveAt(index); _grid.Invalidate(); }
        public void RemoveAt(int index) => Remove(index);
        public void RemoveRange(int index, int count) { _items.RemoveRange(index, count); _grid.Invalidate(); }

        /// <summary>Moves the row/column at <paramref name="from"/> to position <paramref name="to"/>.</summary>
        public void Move(int from, int to)
        {
            RowCol item = _items[from];
            _items.RemoveAt(from);
            _items.Insert(to, item);
            _grid.Invalidate();
        }

        internal int IndexOf(RowCol item) => _items.IndexOf(item);
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class RowCollection : RowColCollection, IEnumerable<Row>
    {
        internal RowCollection(C1FlexGridBase grid) : base(grid) { DefaultSize = 20; }

        internal override RowCol CreateItem() => new Row();

        public Row this[int index] => (Row)_items[index];

        public Row Add() => (Row)Append(new Row());

        public Row Insert(int index) => (Row)InsertItem(index, new Row());

        public void Remove(Row row) { _items.Remove(row); _grid.Invalidate(); }

        /// <summary>Inserts a node row at <paramref name="index"/> on outline <paramref name="level"/>.</summary>
        public Node InsertNode(int index, int level)
        {
            var row = (Row)InsertItem(index, new Row());
            row._level = level;
            return row.Node;
        }

        /// <summary>The selected scrollable rows, in grid order.</summary>
        public IList<Row> Selected
        {
            get
            {
                var list = new List<Row>();
                for (int i = Fixed; i < Count; i++)
                    if (_grid.IsRowSelected(i)) list.Add(this[i]);
                return list;
            }
        }

        public int IndexOf(Row row) => base.IndexOf(row);

        IEnumerator<Row> IEnumerable<Row>.GetEnumerator() => _items.Cast<Row>().GetEnumerator();
    }

    public class ColumnCollection : RowColCollection, IEnumerable<Column>
    {
        internal ColumnCollection(C1FlexGridBase grid) : base(grid) { DefaultSize = 75; }

        internal override RowCol CreateItem() => new Column();

        public Column this[int index] => (Column)_items[index];

        /// <summary>The column of that name; null when there is none.</summary>
        public Column this[string name] => _items.Cast<Column>().FirstOrDefault(c => c.Name == name);

        public Column Add() => (Column)Append(new Column());

        public Column Insert(int index) => (Column)InsertItem(index, new Column());

        public bool Contains(string name) => IndexOf(name) >= 0;

        public int IndexOf(string name) => _items.FindIndex(c => ((Column)c).Name == name);

        public int IndexOf(Column col) => base.IndexOf(col);

        IEnumerator<Column> IEnumerable<Column>.GetEnumerator() => _items.Cast<Column>().GetEnumerator();
    }

    /// <summary>The border of a cell style.</summary>
    public class CellBorder
    {
        public BorderStyleEnum Style { get; set; } = BorderStyleEnum.Flat;
        public Color Color { get; set; } = SystemColors.ControlDark;
        public int Width { get; set; } = 1;
    }

    /// <summary>How cells look: colours, font, alignment.</summary>
    public class CellStyle
    {
        public CellStyle(string name) { Name = name; }

        public string Name { get; }
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;

        private Font _font;

        /// <summary>The style's font; a style of a grid that has no font of its own reads the grid's font.</summary>
        public Font Font
        {
            get => _font ?? Grid?.Font;
            set => _font = value;
        }

        /// <summary>The grid whose style this is (null for a style made on its own).</summary>
        internal System.Windows.Forms.Control Grid { get; set; }
        public TextAlignEnum TextAlign { get; set; } = TextAlignEnum.LeftCenter;
        public ImageAlignEnum ImageAlign { get; set; } = ImageAlignEnum.LeftCenter;
        public CellBorder Border { get; } = new CellBorder();
        /// <summary>Space between the cell's edges and its content (pixels; left and right are used).</summary>
        public System.Drawing.Printing.Margins Margins { get; } = new System.Drawing.Printing.Margins(2, 2, 1, 1);
        public Type DataType { get; set; }
        public DisplayEnum Display { get; set; } = DisplayEnum.Overlay;
        public object UserData { get; set; }
    }

    /// <summary>What a cell shows: text, image or both.</summary>
    public enum DisplayEnum { None, TextOnly, Overlay }

    /// <summary>The grid's named styles; the built-in ones always exist.</summary>
    public class CellStyleCollection : IEnumerable
    {
        private readonly Dictionary<string, CellStyle> _styles = new Dictionary<string, CellStyle>();
        private readonly System.Windows.Forms.Control _grid;

        internal CellStyleCollection(System.Windows.Forms.Control grid)
        {
            _grid = grid;
            Add("Normal").BackColor = SystemColors.Window;
            Normal.ForeColor = SystemColors.WindowText;
            Add("Alternate");
            Add("Fixed").BackColor = SystemColors.Control;
            Add("Frozen");
            Add("EmptyArea");
            Add("Highlight").BackColor = SystemColors.Highlight;
            Highlight.ForeColor = SystemColors.HighlightText;
        }

        public CellStyle this[string name] => _styles.TryGetValue(name, out CellStyle s) ? s : null;
        /// <summary>The built-in style of that name.</summary>
        public CellStyle this[CellStyleEnum style] => this[style.ToString()];
        public CellStyle Normal => this["Normal"];
        public CellStyle Alternate => this["Alternate"];
        public CellStyle Fixed => this["Fixed"];
        public CellStyle Frozen => this["Frozen"];
        public CellStyle Highlight => this["Highlight"];
        public int Count => _styles.Count;

        /// <summary>Adds a style of that name that copies the look of <paramref name="basedOn"/> (or returns the one that stands already).</summary>
        public CellStyle Add(string name, CellStyle basedOn)
        {
            if (_styles.TryGetValue(name, out CellStyle s)) return s;
            s = Add(name);
            if (basedOn == null) return s;
            s.BackColor = basedOn.BackColor;
            s.ForeColor = basedOn.ForeColor;
            s.Font = basedOn.Font;
            s.TextAlign = basedOn.TextAlign;
            s.ImageAlign = basedOn.ImageAlign;
            s.DataType = basedOn.DataType;
            s.Display = basedOn.Display;
            s.Border.Style = basedOn.Border.Style;
            s.Border.Color = basedOn.Border.Color;
            s.Border.Width = basedOn.Border.Width;
            return s;
        }

        /// <summary>Adds a style of that name, or returns the one that stands already.</summary>
        public CellStyle Add(string name)
        {
            if (!_styles.TryGetValue(name, out CellStyle s)) _styles[name] = s = new CellStyle(name) { Grid = _grid };
            return s;
        }

        public bool Contains(string name) => _styles.ContainsKey(name);
        public IEnumerator GetEnumerator() => _styles.Values.GetEnumerator();
    }

    /// <summary>A block of cells of one grid.</summary>
    public struct CellRange
    {
        private readonly C1FlexGridBase _grid;

        internal CellRange(C1FlexGridBase grid, int r1, int c1, int r2, int c2)
        {
            _grid = grid;
            r1_ = r1; c1_ = c1; r2_ = r2; c2_ = c2;
        }

        private readonly int r1_, c1_, r2_, c2_;
        public int r1 => r1_;
        public int c1 => c1_;
        public int r2 => r2_;
        public int c2 => c2_;
        public int TopRow => Math.Min(r1_, r2_);
        public int BottomRow => Math.Max(r1_, r2_);
        public int LeftCol => Math.Min(c1_, c2_);
        public int RightCol => Math.Max(c1_, c2_);
        public bool IsValid => _grid != null && TopRow >= 0 && LeftCol >= 0;

        public bool ContainsRow(int row) => row >= TopRow && row <= BottomRow;
        public bool Contains(int row, int col) => ContainsRow(row) && col >= LeftCol && col <= RightCol;

        /// <summary>The value of the top-left cell; setting it sets every cell of the range.</summary>
        public object Data
        {
            get => IsValid ? _grid.GetData(TopRow, LeftCol) : null;
            set
            {
                for (int r = TopRow; r <= BottomRow; r++)
                    for (int c = LeftCol; c <= RightCol; c++)
                        _grid.SetData(r, c, value);
            }
        }

        /// <summary>The style of the top-left cell; setting it styles every cell of the range.</summary>
        public CellStyle Style
        {
            get => IsValid ? _grid.GetCellStyle(TopRow, LeftCol) : null;
            set
            {
                for (int r = TopRow; r <= BottomRow; r++)
                    for (int c = LeftCol; c <= RightCol; c++)
                        _grid.SetCellStyle(r, c, value);
            }
        }
    }

    /// <summary>The outline tree settings of the grid.</summary>
    public class GridTree
    {
        private readonly C1FlexGridBase _grid;
        internal GridTree(C1FlexGridBase grid) { _grid = grid; }

        /// <summary>The column that shows the outline.</summary>
        public int Column { get; set; } = -1;
        public int Indent { get; set; } = 12;
    }

    /// <summary>A node row of the grid's outline: its level sets the tree.</summary>
    public class Node
    {
        internal Node(Row row) { Row = row; }

        /// <summary>Scrolls the node's row into view.</summary>
        public void EnsureVisible()
        {
            if (Row.Grid != null && Row.Index >= 0)
                Row.Grid.ShowCell(Row.Index, Math.Max(0, Row.Grid.Tree.Column));
        }

        public Row Row { get; }
        /// <summary>The outline level; setting it moves the node (with the rows below it) in the tree.</summary>
        public int Level
        {
            get => Row._level;
            set { Row._level = value; Row.Grid?.Invalidate(); }
        }

        public object Data
        {
            get => Row.Grid.Tree.Column >= 0 ? Row[Row.Grid.Tree.Column] : null;
            set { if (Row.Grid.Tree.Column >= 0) Row[Row.Grid.Tree.Column] = value; }
        }

        public Image Image { get; set; }

        /// <summary>The parent node, null for a top-level node.</summary>
        public Node Parent => GetNode(NodeTypeEnum.Parent);

        private bool _collapsed;

        /// <summary>A collapsed node hides the rows below it of a deeper level.</summary>
        public bool Collapsed
        {
            get => _collapsed;
            set
            {
                bool changed = _collapsed != value;
                _collapsed = value;
                RowCollection rows = Row.Grid.Rows;
                int hiddenBelow = int.MaxValue;
                for (int k = Row.Index + 1; k < rows.Count; k++)
                {
                    Row r = rows[k];
                    if (r.IsNode && r._level <= Level) break;
                    if (value) { r.Visible = false; continue; }
                    // expanding shows the rows that no collapsed node in between still hides
                    if (r.IsNode && r._level <= hiddenBelow) hiddenBelow = int.MaxValue;
                    r.Visible = hiddenBelow == int.MaxValue || (r.IsNode && r._level <= hiddenBelow);
                    if (r.IsNode && r.Node._collapsed && r.Visible) hiddenBelow = r._level;
                }
                if (changed) Row.Grid.RaiseAfterCollapse(Row.Index);
            }
        }

        public bool Expanded
        {
            get => !_collapsed;
            set => Collapsed = !value;
        }

        /// <summary>Finds the related node: the parent, first/last child, next or last sibling; null if none.</summary>
        public Node GetNode(NodeTypeEnum type)
        {
            RowCollection rows = (RowCollection)Row.Grid.Rows;
            int i = Row.Index;
            switch (type)
            {
                case NodeTypeEnum.Parent:
                    for (int k = i - 1; k >= rows.Fixed; k--)
                        if (rows[k].IsNode && rows[k]._level < Level) return rows[k].Node;
                    return null;
                case NodeTypeEnum.FirstChild:
                    return i + 1 < rows.Count && rows[i + 1].IsNode && rows[i + 1]._level > Level ? rows[i + 1].Node : null;
                case NodeTypeEnum.LastChild:
                    {
                        Node last = null;
                        for (int k = i + 1; k < rows.Count; k++)
                        {
                            if (!rows[k].IsNode) continue;
                            if (rows[k]._level <= Level) break;
                            if (rows[k]._level == Level + 1) last = rows[k].Node;
                        }
                        return last;
                    }
                case NodeTypeEnum.NextSibling:
                    for (int k = i + 1; k < rows.Count; k++)
                    {
                        if (!rows[k].IsNode) continue;
                        if (rows[k]._level < Level) return null;
                        if (rows[k]._level == Level) return rows[k].Node;
                    }
                    return null;
                case NodeTypeEnum.LastSibling:
                    {
                        Node last = this;
                        for (int k = i + 1; k < rows.Count; k++)
                        {
                            if (!rows[k].IsNode) continue;
                            if (rows[k]._level < Level) break;
                            if (rows[k]._level == Level) last = rows[k].Node;
                        }
                        return last;
                    }
            }
            return null;
        }

        /// <summary>The child nodes, one level below.</summary>
        public Node[] Nodes
        {
            get
            {
                var list = new List<Node>();
                for (Node n = GetNode(NodeTypeEnum.FirstChild); n != null; n = n.GetNode(NodeTypeEnum.NextSibling)) list.Add(n);
                return list.ToArray();
            }
        }
    }

    /// <summary>What lies under a point of the grid.</summary>
    public class HitTestInfo
    {
        internal HitTestInfo(int row, int col) { Row = row; Column = col; }
        public int Row { get; }
        public int Column { get; }
        public int Col => Column;
    }
}
