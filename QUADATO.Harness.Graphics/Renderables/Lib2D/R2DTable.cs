using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>How a drawing table looks: font, lines, caption/note/header and sorting.</summary>
    public class TableSettings
    {
        public TableSettings() : this(FlexFont.Default) { }

        public TableSettings(FlexFont font) : this(font, FlexColor.Black) { }

        public TableSettings(FlexFont font, FlexColor textColor)
        {
            InnerText = new TextStyle(FlexLocation.Default, font, textColor);
            CaptionText = new TextStyle(FlexLocation.Default, font, textColor);
            HeaderText = new TextStyle(FlexLocation.Default, font, textColor);
            NoteText = new TextStyle(FlexLocation.Default, font, textColor);
        }

        /// <summary>Font of the cells (that of <see cref="InnerText"/>).</summary>
        public FlexFont Font
        {
            get => InnerText.TextFont;
            set => InnerText.TextFont = value;
        }

        /// <summary>Colour of the cells' text (that of <see cref="InnerText"/>).</summary>
        public FlexColor TextColor
        {
            get => InnerText.Color;
            set => InnerText.Color = value;
        }

        /// <summary>Text style of the cells.</summary>
        public TextStyle InnerText { get; set; }
        public TextStyle CaptionText { get; set; }
        public TextStyle HeaderText { get; set; }
        public TextStyle NoteText { get; set; }
        public LineStyle BorderLines { get; set; } = new LineStyle();
        public LineStyle InnerLines { get; set; } = new LineStyle();
        public bool UseCaption { get; set; }
        public bool UseNote { get; set; }
        public bool UseHeader { get; set; } = true;
        public bool HeaderOnBtm { get; set; }
        public bool DrawBorderLines { get; set; } = true;
        public bool DrawInnerLines { get; set; } = true;
        public bool AutoFit { get; set; }
        public bool AutoSizeText { get; set; }
        /// <summary>Visible index of the sort column, -1 for none.</summary>
        public int SortColumn { get; set; } = -1;
        public SortedOrder SortOrder { get; set; }

        public TableSettings Clone()
        {
            var copy = (TableSettings)MemberwiseClone();
            copy.InnerText = InnerText.Clone();
            copy.CaptionText = CaptionText.Clone();
            copy.HeaderText = HeaderText.Clone();
            copy.NoteText = NoteText.Clone();
            copy.BorderLines = BorderLines.Clone();
            copy.InnerLines = InnerLines.Clone();
            return copy;
        }
    }

    /// <summary>The content and layout of a drawing table (cells as [column, row]).</summary>
    public class TableConfiguration
    {
        public TableConfiguration() : this(new string[0, 0], string.Empty, string.Empty, new float[0], new TableSettings()) { }

        /// <summary>A configuration with its cell data and locks; the column widths follow from the texts.</summary>
        public TableConfiguration(string[,] content, object[,] contentData, string caption, string note, TableSettings settings, bool fitTbWidth, bool lockContent, bool lockCaption, bool lockNote)
            : this(content, caption, note, null, settings)
        {
            TContentData = contentData;
            FitTbWidth = fitTbWidth;
            LockContent = lockContent;
            LockCaption = lockCaption;
            LockNote = lockNote;
        }

        public TableConfiguration(string[,] content, string caption, string note, float[] colWidths, TableSettings settings)
        {
            TContent = content ?? new string[0, 0];
            Caption = caption;
            Note = note;
            ColWidths = colWidths ?? new float[0];
            TSettings = settings ?? new TableSettings();
        }

        public string[,] TContent { get; set; }
        /// <summary>The data behind the cells (as [row, column]), when the table shows data of objects.</summary>
        public object[,] TContentData { get; set; }
        public string Caption { get; set; }
        public string Note { get; set; }
        public float[] ColWidths { get; set; }
        public TableSettings TSettings { get; set; }
        public bool FitTbWidth { get; set; }
        public bool LockContent { get; set; }
        public bool LockCaption { get; set; }
        public bool LockNote { get; set; }

        /// <summary>Width and height of the table as last laid out.</summary>
        public Vector3 RealTbSize { get; set; }

        public int ColumnCount => TContent.GetLength(0);

        public int RowCount => TContent.GetLength(1);

        /// <summary>
        /// Gives every column a width: a missing or non-positive width becomes the width of the
        /// column's longest text.
        /// </summary>
        public void CorrectColWidths()
        {
            var widths = new float[ColumnCount];
            for (int c = 0; c < widths.Length; c++)
                widths[c] = c < ColWidths.Length && ColWidths[c] > 0 ? ColWidths[c] : TextWidthOfColumn(c);
            ColWidths = widths;
        }

        internal float CharWidth => TSettings.Font.Size * 0.6f * (TSettings.Font.WidthFactor > 0 ? TSettings.Font.WidthFactor : 1f);

        internal float RowHeight => TSettings.Font.Size * 1.6f;

        internal float TextWidthOfColumn(int c)
        {
            int longest = 1;
            for (int r = 0; r < RowCount; r++)
                longest = Math.Max(longest, (TContent[c, r] ?? string.Empty).Length);
            return (longest + 1) * CharWidth;
        }

        public TableConfiguration Clone()
        {
            var copy = (TableConfiguration)MemberwiseClone();
            copy.TContent = (string[,])TContent.Clone();
            copy.ColWidths = (float[])ColWidths.Clone();
            copy.TSettings = TSettings.Clone();
            return copy;
        }
    }

    /// <summary>
    /// A table in a 2D drawing, laid out from its configuration: columns side by side, a row per
    /// content row (plus header, caption and note rows when used), hanging down from its top
    /// position. The layout is rebuilt as text and line geometries on every change.
    /// </summary>
    public class R2DTable : BaseTransform2DVHSyncRenderable
    {
        private Point3 _top;

        public R2DTable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, float[] colWidths, TableSettings settings, bool register)
            : base(null)
        {
            _configuration = new TableConfiguration(content, caption, note, colWidths, settings);
            _top = topPosition.IsValid() ? topPosition : Point3.Zero;
            if (register)
                Register();
            RefreshContent();
            // The bottom position places the table only when no top position is given.
            if (!topPosition.IsValid() && bottomPosition.IsValid())
                TableBottomPosition = bottomPosition;
        }

        private TableConfiguration _configuration;

        /// <summary>The table's content and layout; setting it lays the table out again.</summary>
        public TableConfiguration TableConfigurationUI
        {
            get => _configuration;
            set
            {
                _configuration = value ?? new TableConfiguration();
                Update();
            }
        }

        public string[,] TContent => TableConfigurationUI.TContent;

        public string Caption
        {
            get => TableConfigurationUI.Caption;
            set
            {
                TableConfigurationUI.Caption = value;
                Update();
            }
        }

        public Point3 TableTopPosition
        {
            get => _top;
            set
            {
                _top = value;
                Update();
            }
        }

        /// <summary>Lower left corner; setting it moves the table so that it stands on that point.</summary>
        public Point3 TableBottomPosition
        {
            get => new Point3(_top.X, _top.Y - TableConfigurationUI.RealTbSize.Y, _top.Z);
            set => TableTopPosition = new Point3(value.X, value.Y + TableConfigurationUI.RealTbSize.Y, value.Z);
        }

        private readonly BaseTransform2DVHSyncRenderable.Unit2List _topUnits = new BaseTransform2DVHSyncRenderable.Unit2List();
        private readonly BaseTransform2DVHSyncRenderable.Unit2List _bottomUnits = new BaseTransform2DVHSyncRenderable.Unit2List();

        /// <summary>The top position as a value holder list (x, y) for property pages.</summary>
        public ValueHolderList TableTopPosition_VH
        {
            get => PointToVH(TableTopPosition, _topUnits);
            set => TableTopPosition = PointFromVH(value, _topUnits, TableTopPosition);
        }

        /// <summary>The lower left corner as a value holder list (x, y); setting it moves the table.</summary>
        public ValueHolderList TableBottomPosition_VH
        {
            get => PointToVH(TableBottomPosition, _bottomUnits);
            set => TableBottomPosition = PointFromVH(value, _bottomUnits, TableBottomPosition);
        }

        /// <summary>
        /// Moves the table so that the point <paramref name="option"/> names stands at
        /// <paramref name="position"/>: its lower left corner (BottomLeft, LeftBottom), else its top.
        /// </summary>
        public void SetTablePosition(Point3 position, QUADATO.Harness.Core.Grip2DOption option)
        {
            var name = option.ToString();
            if (name == "BottomLeft" || option == QUADATO.Harness.Core.Grip2DOption.LeftBottom)
                TableBottomPosition = position;
            else
                TableTopPosition = position;
        }

        public void RefreshContent() => Update();

        /// <summary>Sets the data behind the cells (as [row, column]).</summary>
        public void SetTableData(object[,] contentData)
        {
            TableConfigurationUI.TContentData = contentData;
            Update();
        }

        /// <summary>Sets the cells' texts, keeping data and caption.</summary>
        public void SetTableContent(string[,] content) => RefreshContent(content);

        public void RefreshContent(string[,] content) => RefreshContent(content, TableConfigurationUI.TContentData, TableConfigurationUI.Caption);

        public void RefreshContent(string[,] content, object contentData) => RefreshContent(content, contentData, TableConfigurationUI.Caption);

        public void RefreshContent(string[,] content, object contentData, string caption, string note)
        {
            TableConfigurationUI.Note = note;
            RefreshContent(content, contentData, caption);
        }

        public void RefreshContent(string[,] content, object contentData, string caption)
        {
            TableConfigurationUI.TContent = content ?? new string[0, 0];
            TableConfigurationUI.TContentData = contentData as object[,];
            TableConfigurationUI.Caption = caption;
            Update();
        }

        /// <summary>Sets every column to the width of its longest text.</summary>
        public void FitTable()
        {
            TableConfigurationUI.ColWidths = new float[0];
            Update();
        }

        public void UpdateTableSize() => Update();

        /// <summary>Rows after the header sorted by a visible column (text order, numbers by value).</summary>
        public void SetSorting(int column, SortedOrder order)
        {
            var cfg = TableConfigurationUI;
            cfg.TSettings.SortColumn = column;
            cfg.TSettings.SortOrder = order;
            if (order == SortedOrder.NotSorted || column < 0 || column >= cfg.ColumnCount)
            {
                Update();
                return;
            }
            int first = cfg.TSettings.UseHeader ? 1 : 0;
            var rows = Enumerable.Range(first, Math.Max(0, cfg.RowCount - first))
                .Select(r => Enumerable.Range(0, cfg.ColumnCount).Select(c => cfg.TContent[c, r]).ToArray()).ToList();
            Comparison<string[]> cmp = (a, b) =>
                double.TryParse(a[column], out var x) && double.TryParse(b[column], out var y) ? x.CompareTo(y) : string.Compare(a[column], b[column], StringComparison.CurrentCulture);
            rows.Sort(order == SortedOrder.Ascending ? cmp : (a, b) => cmp(b, a));
            for (int r = 0; r < rows.Count; r++)
                for (int c = 0; c < cfg.ColumnCount; c++)
                    cfg.TContent[c, r + first] = rows[r][c];
            Update();
        }

        /// <summary>Puts the columns in a new order (newOrder[i] is the old index of column i).</summary>
        public void ReorderColumns(int[] newOrder)
        {
            var cfg = TableConfigurationUI;
            var content = new string[newOrder.Length, cfg.RowCount];
            var widths = new float[newOrder.Length];
            for (int c = 0; c < newOrder.Length; c++)
            {
                for (int r = 0; r < cfg.RowCount; r++)
                    content[c, r] = cfg.TContent[newOrder[c], r];
                widths[c] = newOrder[c] < cfg.ColWidths.Length ? cfg.ColWidths[newOrder[c]] : 0f;
            }
            cfg.TContent = content;
            cfg.ColWidths = widths;
            Update();
        }

        /// <summary>
        /// Applies column moves (each: from index, to index, in turn) to the table's columns and
        /// to the visible entries of <paramref name="columns"/>.
        /// </summary>
        public void ReorderColumns(List<Tuple<int, int>> moves, TableColumns columns)
        {
            if (moves == null || moves.Count == 0)
                return;
            var order = Enumerable.Range(0, TableConfigurationUI.ColumnCount).ToList();
            var visible = columns?.Where(c => c.Visible).ToList();
            foreach (var m in moves)
            {
                Move(order, m.Item1, m.Item2);
                if (visible != null)
                    Move(visible, m.Item1, m.Item2);
            }
            if (visible != null)
            {
                int v = 0;
                for (int i = 0; i < columns.Count && v < visible.Count; i++)
                    if (columns[i].Visible)
                        columns[i] = visible[v++];
            }
            ReorderColumns(order.ToArray());
        }

        private static void Move<T>(List<T> list, int from, int to)
        {
            if (from < 0 || from >= list.Count || to < 0 || to >= list.Count || from == to)
                return;
            var item = list[from];
            list.RemoveAt(from);
            list.Insert(to, item);
        }

        /// <summary>Lays the table out and rebuilds its geometries.</summary>
        public override void Update()
        {
            if (IsEditing)
                return;
            var cfg = TableConfigurationUI;
            cfg.CorrectColWidths();
            float width = cfg.ColWidths.Sum();
            float rowH = cfg.RowHeight;
            int rows = cfg.RowCount + (cfg.TSettings.UseCaption ? 1 : 0) + (cfg.TSettings.UseNote ? 1 : 0);
            float height = rows * rowH;
            cfg.RealTbSize = new Vector3(width, height, 0);

            Node.ClearGeometries();
            float y = _top.Y;
            float size = cfg.TSettings.Font.Size;
            if (cfg.TSettings.UseCaption)
            {
                Node.Add(new TextGeometryZoomable(cfg.Caption ?? string.Empty, new Point3(_top.X, y - rowH * 0.8f, _top.Z), size));
                y -= rowH;
            }
            float cellTop = y;
            for (int r = 0; r < cfg.RowCount; r++)
            {
                float x = _top.X;
                for (int c = 0; c < cfg.ColumnCount; c++)
                {
                    var text = cfg.TContent[c, r];
                    if (!string.IsNullOrEmpty(text))
                        Node.Add(new TextGeometryZoomable(text, new Point3(x + cfg.CharWidth / 2, y - rowH * 0.8f, _top.Z), size));
                    x += cfg.ColWidths[c];
                }
                y -= rowH;
            }
            float cellBottom = y;
            if (cfg.TSettings.UseNote)
            {
                Node.Add(new TextGeometryZoomable(cfg.Note ?? string.Empty, new Point3(_top.X, y - rowH * 0.8f, _top.Z), size));
                y -= rowH;
            }
            var border = Children.OfType<R2DTableBorder>().FirstOrDefault();
            if (cfg.TSettings.DrawBorderLines)
            {
                if (border == null)
                    Add(border = new R2DTableBorder());
                border.SetRect(_top.X, _top.Y, _top.X + width, y, _top.Z);
            }
            else if (border != null)
                Remove(border);
            if (cfg.TSettings.DrawInnerLines)
            {
                float x = _top.X;
                for (int c = 0; c < cfg.ColumnCount - 1; c++)
                {
                    x += cfg.ColWidths[c];
                    Node.Add(new Line3DGeometry(new Point3(x, cellTop, _top.Z), new Point3(x, cellBottom, _top.Z)));
                }
                for (int r = 1; r < cfg.RowCount; r++)
                {
                    float ly = cellTop - r * rowH;
                    Node.Add(new Line3DGeometry(new Point3(_top.X, ly, _top.Z), new Point3(_top.X + width, ly, _top.Z)));
                }
            }
        }

        /// <summary>The frame round the table (a child of the table), drawn when the settings ask for border lines.</summary>
        public class R2DTableBorder : BaseTransform2DLayerRenderable
        {
            private Point3 _min = Point3.Invalid, _max = Point3.Invalid;

            public R2DTableBorder() : base(null) { }

            /// <summary>Draws the frame from corner (x0, y0) to (x1, y1) at height z.</summary>
            public void SetRect(float x0, float y0, float x1, float y1, float z)
            {
                _min = new Point3(System.Math.Min(x0, x1), System.Math.Min(y0, y1), z);
                _max = new Point3(System.Math.Max(x0, x1), System.Math.Max(y0, y1), z);
                Node.ClearGeometries();
                Node.Add(new Line3DGeometry(new Point3(x0, y0, z), new Point3(x1, y0, z)));
                Node.Add(new Line3DGeometry(new Point3(x1, y0, z), new Point3(x1, y1, z)));
                Node.Add(new Line3DGeometry(new Point3(x1, y1, z), new Point3(x0, y1, z)));
                Node.Add(new Line3DGeometry(new Point3(x0, y1, z), new Point3(x0, y0, z)));
            }

            protected override IEnumerable<Point3> GetKeyPointsForBounds()
            {
                if (!_min.IsValid())
                    yield break;
                yield return _min;
                yield return _max;
            }
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            var size = TableConfigurationUI.RealTbSize;
            yield return TableBottomPosition;
            yield return new Point3(_top.X + size.X, _top.Y, _top.Z);
        }
    }
}
