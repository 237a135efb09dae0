// The program's grid: C1FlexGrid with the program's look, multi-row selection helpers, change events around edits,
// row alternation that follows collapsed tree rows, and export of the shown cells to text, XLSX and XML.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using C1.Win.C1FlexGrid;
using ClosedXML.Excel;

namespace QUADATO.Harness.Primitives.Grids.FlexGrid
{
    public class FlexFlexGrid : C1FlexGrid
    {
        public delegate void BeforeChangeHandler(object sender, CancelEventArgs e);

        public delegate void AfterChangeHandler(object sender, EventArgs e);

        public const string AlternateSuffix = "_Alt";
        private const int BaseRowHeight = 18;

        private readonly List<object> _storedSelection = new List<object>();
        private bool _invalid;
        private bool _doNotUseAlternate;
        private bool _lastDoubleClickOnData;

        /// <summary>Raised before an edit starts; cancelling it keeps the cell unchanged.</summary>
        public event BeforeChangeHandler BeforeChange;

        /// <summary>Raised after an edit changed a cell.</summary>
        public event AfterChangeHandler AfterChanged;

        /// <summary>A click below the last row clears the selection.</summary>
        [DefaultValue(false)]
        public bool AllowDeselect { get; set; }

        [DefaultValue(false)]
        public bool IsControlInvalid
        {
            get => _invalid;
            set { _invalid = value; Invalidate(); }
        }

        /// <summary>Switches the alternating row colour off (true) or back on (false).</summary>
        [DefaultValue(false)]
        public bool DoNotUseAlternate
        {
            get => _doNotUseAlternate;
            set
            {
                _doNotUseAlternate = value;
                Styles.Alternate.BackColor = value ? Color.Empty : AlternateColor;
                RedrawAllRowsAlternationStyle();
            }
        }

        internal static readonly Color AlternateColor = Color.FromArgb(240, 244, 250);

        /// <summary>Sets the program's 2007 look: light frame, alternating rows, blue selection, no focus frame.</summary>
        public void Load2007Style()
        {
            BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            BackColor = SystemColors.Window;
            FocusRect = FocusRectEnum.None;
            Styles.Normal.BackColor = SystemColors.Window;
            Styles.Normal.ForeColor = SystemColors.WindowText;
            Styles.Fixed.BackColor = Color.FromArgb(221, 231, 238);
            Styles.Fixed.ForeColor = Color.FromArgb(21, 66, 139);
            Styles.Highlight.BackColor = Color.FromArgb(255, 213, 141);
            Styles.Highlight.ForeColor = SystemColors.ControlText;
            Styles.Alternate.BackColor = _doNotUseAlternate ? Color.Empty : AlternateColor;
            ScaleRows();
        }

        /// <summary>Sets the row height from the font (and so from the screen's DPI); with <paramref name="allRows"/> every row gets it, not only the default.</summary>
        public void ScaleRows(bool allRows = false)
        {
            int h = Math.Max(BaseRowHeight, Font.Height + 5);
            Rows.DefaultSize = h;
            if (!allRows) return;
            for (int i = 0; i < Rows.Count; i++) Rows[i].Height = h;
            Invalidate();
        }

        #region Selection

        /// <summary>The selected scrollable rows, in grid order.</summary>
        public IEnumerable<Row> GetSelectedRows() => Rows.Selected;

        /// <summary>
        /// Puts the selected cells on the clipboard as text: cells separated by tabs, rows by line breaks (in
        /// list selection mode the whole selected rows).
        /// </summary>
        public void CopySelectionToClipboard()
        {
            IEnumerable<int> rows;
            int left, right;
            if (SelectionMode == SelectionModeEnum.ListBox)
            {
                rows = GetSelectedRows().Select(r => r.Index).ToList();
                left = 0;
                right = Cols.Count - 1;
            }
            else
            {
                CellRange sel = Selection;
                if (!sel.IsValid) return;
                rows = Enumerable.Range(sel.TopRow, sel.BottomRow - sel.TopRow + 1);
                left = sel.LeftCol;
                right = sel.RightCol;
            }
            var text = new System.Text.StringBuilder();
            foreach (int r in rows)
            {
                for (int c = left; c <= right; c++)
                {
                    if (c > left) text.Append('\t');
                    text.Append(Convert.ToString(this[r, c]));
                }
                text.Append(Environment.NewLine);
            }
            if (text.Length > 0) System.Windows.Forms.Clipboard.SetText(text.ToString());
        }

        /// <summary>Runs <paramref name="action"/> on every selected row.</summary>
        public void ForAllSelected(Action<Row> action)
        {
            foreach (Row r in GetSelectedRows().ToList()) action(r);
        }

        public void SelectAll()
        {
            if (Rows.Count <= Rows.Fixed) return;
            Select(Rows.Fixed, Cols.Fixed, Rows.Count - 1, Cols.Count - 1);
            if (SelectionMode == SelectionModeEnum.ListBox)
                for (int i = Rows.Fixed; i < Rows.Count; i++) Rows[i].Selected = true;
        }

        public void DeselectAll()
        {
            if (SelectionMode == SelectionModeEnum.ListBox)
                foreach (Row r in Rows.Selected) r.Selected = false;
            Select(-1, -1);
        }

        /// <summary>Remembers the selected rows (by their data, else by index) to select them again after the grid is rebuilt.</summary>
        public void StoreSelectedRows()
        {
            _storedSelection.Clear();
            foreach (Row r in GetSelectedRows()) _storedSelection.Add(r.UserData ?? r.Index);
        }

        /// <summary>Selects the rows remembered by <see cref="StoreSelectedRows"/> that are still in the grid.</summary>
        public void RestoreSelectedRows()
        {
            var indexes = new List<int>();
            for (int i = Rows.Fixed; i < Rows.Count; i++)
            {
                object key = Rows[i].UserData ?? i;
                if (_storedSelection.Any(k => Equals(k, key))) indexes.Add(i);
            }
            if (indexes.Count == 0) return;
            if (SelectionMode == SelectionModeEnum.ListBox)
            {
                foreach (Row r in Rows.Selected) r.Selected = false;
                Select(indexes.Min(), Col >= Cols.Fixed ? Col : Cols.Fixed, indexes.Min(), Cols.Count - 1);
                foreach (int i in indexes) Rows[i].Selected = true;
            }
            else
                Select(indexes.Min(), Col >= Cols.Fixed ? Col : Cols.Fixed, indexes.Max(), Cols.Count - 1);
            ShowCell(indexes.Min(), Cols.Fixed);
        }

        /// <summary>True when the last double click hit a data cell (not a header, not the empty area).</summary>
        public bool DoubleClickOnData() => _lastDoubleClickOnData;

        protected override void OnDoubleClick(EventArgs e)
        {
            Point p = PointToClient(MousePosition);
            HitTestInfo hit = HitTest(p.X, p.Y);
            _lastDoubleClickOnData = hit.Row >= Rows.Fixed && hit.Column >= Cols.Fixed;
            base.OnDoubleClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (AllowDeselect && e.Button == MouseButtons.Left)
            {
                HitTestInfo hit = HitTest(e.X, e.Y);
                if (hit.Row < 0)
                {
                    Focus();
                    DeselectAll();
                    return;
                }
            }
            base.OnMouseDown(e);
        }

        #endregion

        #region Change events

        protected override void OnBeforeEdit(RowColEventArgs e)
        {
            base.OnBeforeEdit(e);
            if (e.Cancel) return;
            var ce = new CancelEventArgs();
            BeforeChange?.Invoke(this, ce);
            if (ce.Cancel) e.Cancel = true;
        }

        protected override void OnAfterEdit(RowColEventArgs e)
        {
            base.OnAfterEdit(e);
            AfterChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Tree rows

        private IEnumerable<Row> NodeRows()
        {
            for (int i = Rows.Fixed; i < Rows.Count; i++)
                if (Rows[i].IsNode && Rows[i].Node.Nodes.Length > 0) yield return Rows[i];
        }

        /// <summary>True when every tree row with children is collapsed.</summary>
        public bool AllRowsCollapsed() => NodeRows().All(r => r.Node.Collapsed);

        /// <summary>True when every tree row with children is expanded.</summary>
        public bool AllRowsExpanded() => NodeRows().All(r => r.Node.Expanded);

        /// <summary>
        /// Gives the shown rows alternating styles by their place among the visible rows: a row styled "X" or "X_Alt"
        /// gets "X_Alt" on odd places when that style exists. Rows hidden by a collapsed parent do not count.
        /// </summary>
        public void RedrawAllRowsAlternationStyle()
        {
            int shown = 0;
            for (int i = Rows.Fixed; i < Rows.Count; i++)
            {
                Row r = Rows[i];
                if (!r.Visible) continue;
                if (r.Style != null)
                {
                    string name = r.Style.Name;
                    string baseName = name.EndsWith(AlternateSuffix) ? name.Substring(0, name.Length - AlternateSuffix.Length) : name;
                    bool alt = shown % 2 == 1 && !_doNotUseAlternate && Styles.Contains(baseName + AlternateSuffix);
                    CellStyle s = Styles[alt ? baseName + AlternateSuffix : baseName];
                    if (s != null) r.Style = s;
                }
                shown++;
            }
            Invalidate();
        }

        #endregion

        #region Export

        /// <summary>The shown scrollable columns, without the first <paramref name="tableColumnToSkip"/> of them.</summary>
        private List<Column> ExportColumns(int tableColumnToSkip)
        {
            var cols = new List<Column>();
            for (int c = Cols.Fixed; c < Cols.Count; c++)
                if (Cols[c].Visible) cols.Add(Cols[c]);
            return cols.Skip(Math.Max(0, tableColumnToSkip)).ToList();
        }

        private IEnumerable<Row> ExportRows()
        {
            for (int r = Rows.Fixed; r < Rows.Count; r++)
                if (Rows[r].Visible) yield return Rows[r];
        }

        private static string Caption(Column c) => string.IsNullOrEmpty(c.Caption) ? c.Name ?? string.Empty : c.Caption;

        private string CellText(Row r, Column c)
        {
            object v = GetData(r.Index, c.Index);
            return v is Image ? string.Empty : Convert.ToString(v) ?? string.Empty;
        }

        /// <summary>Writes the shown cells as text, one line per row, cells parted by <paramref name="separator"/>.</summary>
        public void ExportGridContentToTXT(string fileName, bool writeByteOrderMark, string separator, int tableColumnToSkip, bool keepHeaders)
        {
            List<Column> cols = ExportColumns(tableColumnToSkip);
            var sb = new StringBuilder();
            if (keepHeaders) sb.AppendLine(string.Join(separator, cols.Select(Caption)));
            foreach (Row r in ExportRows()) sb.AppendLine(string.Join(separator, cols.Select(c => CellText(r, c))));
            File.WriteAllText(fileName, sb.ToString(), new UTF8Encoding(writeByteOrderMark));
        }

        /// <summary>Writes the shown cells to a workbook of one sheet; numbers stay numbers when <paramref name="exportAsNumber"/>.</summary>
        public void ExportGridDataToXLSX(string fileName, bool exportAsNumber, int tableColumnToSkip, bool keepHeaders, string sheetName)
        {
            List<Column> cols = ExportColumns(tableColumnToSkip);
            using (var wb = new XLWorkbook())
            {
                IXLWorksheet ws = wb.Worksheets.Add(string.IsNullOrEmpty(sheetName) ? "Sheet1" : sheetName);
                int line = 1;
                if (keepHeaders)
                {
                    for (int k = 0; k < cols.Count; k++) ws.Cell(line, k + 1).Value = Caption(cols[k]);
                    ws.Row(line).Style.Font.Bold = true;
                    line++;
                }
                foreach (Row r in ExportRows())
                {
                    for (int k = 0; k < cols.Count; k++)
                    {
                        string text = CellText(r, cols[k]);
                        if (exportAsNumber && double.TryParse(text, out double d)) ws.Cell(line, k + 1).Value = d;
                        else ws.Cell(line, k + 1).Value = text;
                    }
                    line++;
                }
                wb.SaveAs(fileName);
            }
        }

        /// <summary>
        /// Writes the shown cells as XML (&lt;Grid&gt;&lt;Row&gt;&lt;Column name=".."&gt;value&lt;/Column&gt;..) and, when an
        /// XSLT file is given, writes the result of that transform instead.
        /// </summary>
        public void ExportGridDataToXMLwithXSLT(string fileName, bool keepHeaders, int tableColumnToSkip, string xsltFile)
        {
            List<Column> cols = ExportColumns(tableColumnToSkip);
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Grid");
            doc.AppendChild(root);
            if (keepHeaders)
            {
                XmlElement head = doc.CreateElement("Header");
                foreach (Column c in cols)
                {
                    XmlElement e = doc.CreateElement("Column");
                    e.SetAttribute("name", c.Name ?? string.Empty);
                    e.InnerText = Caption(c);
                    head.AppendChild(e);
                }
                root.AppendChild(head);
            }
            foreach (Row r in ExportRows())
            {
                XmlElement row = doc.CreateElement("Row");
                foreach (Column c in cols)
                {
                    XmlElement e = doc.CreateElement("Column");
                    e.SetAttribute("name", c.Name ?? Caption(c));
                    e.InnerText = CellText(r, c);
                    row.AppendChild(e);
                }
                root.AppendChild(row);
            }
            if (string.IsNullOrEmpty(xsltFile))
            {
                doc.Save(fileName);
                return;
            }
            var xslt = new XslCompiledTransform();
            xslt.Load(xsltFile);
            using (var w = XmlWriter.Create(fileName, xslt.OutputSettings))
                xslt.Transform(doc, w);
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_invalid)
                using (var p = new Pen(Color.Red)) e.Graphics.DrawRectangle(p, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }
    }

    /// <summary>A <see cref="FlexFlexGrid"/> showing a tree: collapse/expand all, and a double click that folds a row.</summary>
    public class FlexFlexGridTreeSupport : FlexFlexGrid
    {
        /// <summary>Empties the grid: only the fixed (header) rows stay.</summary>
        public void Clear()
        {
            Rows.Count = Rows.Fixed;
        }

        /// <summary>A double click on a tree row collapses or expands it.</summary>
        [DefaultValue(false)]
        public bool DoubleClickTreeBehaviour { get; set; }

        public event EventHandler BeforeDoubleClickCollapse;
        public event EventHandler AfterDoubleClickCollapse;

        public void CollapseAllRows() => SetAllCollapsed(true);

        public void ExpandAllRows() => SetAllCollapsed(false);

        /// <summary>Collapses the tree rows of that outline level whose item (Row.UserData) is of that type.</summary>
        public void CollapseAllRows(int level, Type type)
        {
            BeginUpdate();
            try
            {
                for (int i = Rows.Count - 1; i >= Rows.Fixed; i--)
                {
                    Row r = Rows[i];
                    if (r.IsNode && r.Node.Level == level && r.Node.Nodes.Length > 0 && type.IsInstanceOfType(r.UserData))
                        r.Node.Collapsed = true;
                }
            }
            finally { EndUpdate(); }
            RedrawAllRowsAlternationStyle();
        }

        private void SetAllCollapsed(bool collapsed)
        {
            BeginUpdate();
            try
            {
                // Children first, so that the parents' state is the last one set.
                for (int i = Rows.Count - 1; i >= Rows.Fixed; i--)
                    if (Rows[i].IsNode && Rows[i].Node.Nodes.Length > 0) Rows[i].Node.Collapsed = collapsed;
            }
            finally { EndUpdate(); }
            RedrawAllRowsAlternationStyle();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (!DoubleClickTreeBehaviour || !DoubleClickOnData()) return;
            if (Row < Rows.Fixed || !Rows[Row].IsNode || Rows[Row].Node.Nodes.Length == 0) return;
            BeforeDoubleClickCollapse?.Invoke(this, EventArgs.Empty);
            Rows[Row].Node.Collapsed = !Rows[Row].Node.Collapsed;
            RedrawAllRowsAlternationStyle();
            AfterDoubleClickCollapse?.Invoke(this, EventArgs.Empty);
        }
    }
}
