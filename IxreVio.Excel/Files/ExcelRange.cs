/*
 * Puts the spreadsheet program's range model on top of a ClosedXML worksheet: indexes are 1-based
 * and relative to the range's top-left corner. Every indexer, enumerator and offset builds a new
 * ExcelRange through Area, so a range never changes after construction; only the sheet underneath
 * does. Values pass cell by cell through ReadValue and WriteValue, which convert between
 * ClosedXML's typed cell values and plain .NET objects. Style setters go through Style, which
 * widens to whole rows, columns or the sheet when the rectangle covers them. Find stores its
 * pattern and options in fields that FindNext reuses, so FindNext needs an earlier Find on the
 * same object.
 */
namespace IxreVio.Excel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using ClosedXML.Excel;
    using IxreVio.Excel.Enumerations;
    using IxreVio.Excel.Interface;

    /// <summary>
    /// A rectangle of cells on an ExcelWorksheet (rows r1..r2, columns c1..c2). Its Kind tells
    /// what it counts and enumerates: cells, rows or columns. SpecialCells gives a range that
    /// enumerates only the listed cells.
    /// </summary>
    public class ExcelRange : IExcelRange, IColumns, IExcelRangeOffset
    {
        /// <summary>
        /// Kind decides what Count, the single-index indexer and enumeration step through; the
        /// rectangle is the same for all three.
        /// </summary>
        public enum Kind
        {
            Cells,
            Rows,
            Columns
        }

        private readonly ExcelWorksheet _sheet;
        /// <summary>
        /// The constructor normalises the corners, so _r1 &lt;= _r2 and _c1 &lt;= _c2 always hold,
        /// all as 1-based sheet coordinates.
        /// </summary>
        private readonly int _r1, _c1, _r2, _c2;
        private readonly Kind _kind;
        /// <summary>
        /// Explicit cell list from SpecialCells. When set, Points and the Cells-kind Count use it
        /// instead of the full rectangle, while Value writes, styles, ForEachCell and the
        /// single-index indexer still cover the whole rectangle.
        /// </summary>
        private readonly List<Tuple<int, int>> _only;
        /// <summary>
        /// State of the last Find, reused by FindNext on this same object.
        /// </summary>
        private string _lastFind;
        private System.Text.RegularExpressions.Regex _lastPattern;
        private LookAt _lastLookAt;
        private FindLookIn _lastLookIn;

        /// <summary>
        /// Corners may come in either order: (5, 3, 2, 1) becomes rows 2..5 and columns 1..3.
        /// </summary>
        internal ExcelRange(ExcelWorksheet sheet, int r1, int c1, int r2, int c2, Kind kind = Kind.Cells, List<Tuple<int, int>> only = null)
        {
            _sheet = sheet;
            _r1 = Math.Min(r1, r2);
            _c1 = Math.Min(c1, c2);
            _r2 = Math.Max(r1, r2);
            _c2 = Math.Max(c1, c2);
            _kind = kind;
            _only = only;
        }

        private IXLWorksheet Xs => _sheet.Sheet;

        /// <summary>
        /// A new ClosedXML range is built on each access from the current corners.
        /// </summary>
        private IXLRange XlRange => Xs.Range(_r1, _c1, _r2, _c2);

        private IXLCell XlCell(int row, int column) => Xs.Cell(row, column);

        /// <summary>The style of the range; whole rows, whole columns and the whole sheet are styled as such.</summary>
        internal IXLStyle Style
        {
            get
            {
                // Covering all rows and all columns means the whole sheet. This is tested first
                // because each of the single tests below would also be true.
                if (IsWholeRows && IsWholeColumns)
                {
                    return Xs.Style;
                }
                if (IsWholeColumns)
                {
                    return Xs.Columns(_c1, _c2).Style;
                }
                if (IsWholeRows)
                {
                    return Xs.Rows(_r1, _r2).Style;
                }
                return XlRange.Style;
            }
        }

        /// <summary>
        /// Whole rows means the columns run from 1 to MaxColumns, so a range from A5 to the last
        /// column counts as row 5.
        /// </summary>
        private bool IsWholeRows => _c1 == 1 && _c2 == ExcelWorksheet.MaxColumns;

        private bool IsWholeColumns => _r1 == 1 && _r2 == ExcelWorksheet.MaxRows;

        /// <summary>
        /// Area drops Kind and _only, so every sub-range is a plain cell rectangle.
        /// </summary>
        private ExcelRange Area(int r1, int c1, int r2, int c2) => new ExcelRange(_sheet, r1, c1, r2, c2);

        /// <summary>The cells in order, row by row.</summary>
        private IEnumerable<Tuple<int, int>> Points()
        {
            // SpecialCells hands in its list already sorted row by row, so both branches give the
            // same order.
            if (_only != null)
            {
                return _only;
            }
            return PointsOfArea();
        }

        private IEnumerable<Tuple<int, int>> PointsOfArea()
        {
            for (var row = _r1; row <= _r2; row++)
            {
                for (var column = _c1; column <= _c2; column++)
                {
                    yield return Tuple.Create(row, column);
                }
            }
        }

        public IExcelRange this[int index]
        {
            get
            {
                switch (_kind)
                {
                    case Kind.Rows:
                        // Rows[1] is row _r1. The index is not bounded by Count, so a larger index
                        // gives a row below the range.
                        return Area(_r1 + index - 1, _c1, _r1 + index - 1, _c2);
                    case Kind.Columns:
                        return Area(_r1, _c1 + index - 1, _r2, _c1 + index - 1);
                    default:
                        // Cells are counted row by row. On B2:D3, width 3, index 5 gives row 2 +
                        // 4/3 = 3 and column 2 + 4%3 = 3, that is C3.
                        var width = _c2 - _c1 + 1;
                        var row = _r1 + (index - 1) / width;
                        var column = _c1 + (index - 1) % width;
                        return Area(row, column, row, column);
                }
            }
        }

        /// <summary>
        /// Both parts are relative to the range: on C5:E9, [2, 1] is C6.
        /// </summary>
        public IExcelRange this[int row, int column] => Area(_r1 + row - 1, _c1 + column - 1, _r1 + row - 1, _c1 + column - 1);

        /// <summary>
        /// The letter becomes a column number and stays relative: on C5:E9, [1, "B"] is D5.
        /// </summary>
        public IExcelRange this[int row, string column] => this[row, XLHelper.GetColumnNumberFromLetter(column)];

        /// <summary>
        /// Goes through the single-index indexer, so it yields a column when Kind is Columns, as on
        /// the Columns property: on Columns of C5:E9, ["A"] is column C.
        /// </summary>
        IExcelRange IColumns.this[string column] => this[XLHelper.GetColumnNumberFromLetter(column)];

        public IExcelRange this[string address]
        {
            get
            {
                // Unlike the other indexers, the address is read by ClosedXML as absolute on the
                // sheet, not relative to this range.
                var range = Xs.Range(address).RangeAddress;
                return Area(range.FirstAddress.RowNumber, range.FirstAddress.ColumnNumber, range.LastAddress.RowNumber, range.LastAddress.ColumnNumber);
            }
        }

        public IExcelRange this[IExcelRange first, IExcelRange last]
        {
            get
            {
                // Both arguments must be ExcelRange, or the cast throws. The result is the
                // smallest rectangle holding both.
                var firstRange = (ExcelRange)first;
                var lastRange = (ExcelRange)last;
                return Area(Math.Min(firstRange._r1, lastRange._r1), Math.Min(firstRange._c1, lastRange._c1), Math.Max(firstRange._r2, lastRange._r2), Math.Max(firstRange._c2, lastRange._c2));
            }
        }

        /// <summary>
        /// Moves the whole rectangle and keeps its size, so an offset of 0, 0 gives the same cells;
        /// it is reached only through the Offset property.
        /// </summary>
        IExcelRange IExcelRangeOffset.this[int rowOffset, int columnOffset] => Area(_r1 + rowOffset, _c1 + columnOffset, _r2 + rowOffset, _c2 + columnOffset);

        /// <summary>
        /// Cells keeps the SpecialCells list, while Rows and Columns drop it.
        /// </summary>
        public IExcelRange Cells => new ExcelRange(_sheet, _r1, _c1, _r2, _c2, Kind.Cells, _only);

        public IExcelRange Rows => new ExcelRange(_sheet, _r1, _c1, _r2, _c2, Kind.Rows);

        public IColumns Columns => new ExcelRange(_sheet, _r1, _c1, _r2, _c2, Kind.Columns);

        public int Count
        {
            get
            {
                switch (_kind)
                {
                    case Kind.Rows:
                        return _r2 - _r1 + 1;
                    case Kind.Columns:
                        return _c2 - _c1 + 1;
                    default:
                        // With a SpecialCells list, only the listed cells count: A1 and C3 alone
                        // give 2, although the rectangle A1:C3 holds 9.
                        return _only?.Count ?? (_r2 - _r1 + 1) * (_c2 - _c1 + 1);
                }
            }
        }

        public IEnumerator<IExcelRange> GetEnumerator()
        {
            switch (_kind)
            {
                case Kind.Rows:
                    for (var row = _r1; row <= _r2; row++)
                    {
                        yield return Area(row, _c1, row, _c2);
                    }
                    break;
                case Kind.Columns:
                    for (var column = _c1; column <= _c2; column++)
                    {
                        yield return Area(_r1, column, _r2, column);
                    }
                    break;
                default:
                    foreach (var point in Points())
                    {
                        yield return Area(point.Item1, point.Item2, point.Item1, point.Item2);
                    }
                    break;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int Row => _r1;

        public int Column => _c1;

        public string Address => GetAddress(true, true);

        /// <summary>
        /// A single cell gives one part, anything larger two parts joined by a colon: rows 2..3,
        /// columns 1..2 give $A$2:$B$3 with both flags set and A2:B3 with neither.
        /// </summary>
        public string GetAddress(bool rowAbsolute, bool columnAbsolute)
        {
            var first = CellAddress(_r1, _c1, rowAbsolute, columnAbsolute);
            return _r1 == _r2 && _c1 == _c2 ? first : first + ":" + CellAddress(_r2, _c2, rowAbsolute, columnAbsolute);
        }

        private static string CellAddress(int row, int column, bool rowAbsolute, bool columnAbsolute)
        {
            return (columnAbsolute ? "$" : "") + XLHelper.GetColumnLetterFromNumber(column) + (rowAbsolute ? "$" : "") + row;
        }

        /// <summary>
        /// The offset indexer is an explicit interface member because the public two-int indexer
        /// already means a relative cell, so this object is handed out as IExcelRangeOffset to
        /// reach it.
        /// </summary>
        public IExcelRangeOffset Offset => this;

        /// <summary>
        /// Keeps only the first row: Resize(3) on B2:D9 gives B2:D2.
        /// </summary>
        public IExcelRange Resize(int columns) => Area(_r1, _c1, _r1, _c1 + columns - 1);

        public object Value
        {
            get
            {
                // A single cell gives its value as an object; anything larger gives the 1-based
                // two-dimensional array from Value2.
                if (_r1 == _r2 && _c1 == _c2)
                {
                    return ReadValue(_r1, _c1);
                }
                return Value2;
            }
            set
            {
                // A two-dimensional array is read from its own lower bounds, so 0-based arrays and
                // Value2's 1-based arrays both land on the top-left cell. Array parts outside the
                // range are dropped, and range cells beyond the array keep their values.
                var table = value as object[,];
                var list = value as Array;
                if (table != null)
                {
                    var rows0 = table.GetLowerBound(0);
                    var columns0 = table.GetLowerBound(1);
                    for (var row = 0; row < table.GetLength(0) && _r1 + row <= _r2; row++)
                    {
                        for (var column = 0; column < table.GetLength(1) && _c1 + column <= _c2; column++)
                        {
                            WriteValue(_r1 + row, _c1 + column, table[rows0 + row, columns0 + column]);
                        }
                    }
                }
                else if (list != null && !(value is string))
                {
                    // A one-dimensional array fills the first row from the left.
                    var index = 0;
                    // Stops at the shorter of the row width and the array, reading from index 0;
                    // extra items and extra columns are left alone.
                    for (var column = _c1; column <= _c2 && index < list.Length; column++, index++)
                    {
                        WriteValue(_r1, column, list.GetValue(index));
                    }
                }
                else
                {
                    // Any other value, null included, is written to every cell of the rectangle,
                    // whether or not a SpecialCells list is set.
                    foreach (var point in PointsOfArea())
                    {
                        WriteValue(point.Item1, point.Item2, value);
                    }
                }
            }
        }

        public object[,] Value2
        {
            get
            {
                // The array covers the whole range with lower bounds 1, but only cells up to the
                // lastRow and lastColumn that GetUsedSize reports are read. With 10 used rows,
                // A1:A1000 reads rows 1..10 and leaves 990 nulls.
                var rows = _r2 - _r1 + 1;
                var columns = _c2 - _c1 + 1;
                var result = (object[,])Array.CreateInstance(typeof(object), new[] { rows, columns }, new[] { 1, 1 });
                int lastRow, lastColumn;
                _sheet.GetUsedSize(out lastRow, out lastColumn);
                for (var row = _r1; row <= Math.Min(_r2, lastRow); row++)
                {
                    for (var column = _c1; column <= Math.Min(_c2, lastColumn); column++)
                    {
                        result[row - _r1 + 1, column - _c1 + 1] = ReadValue(row, column);
                    }
                }
                return result;
            }
        }

        private object ReadValue(int row, int column)
        {
            var value = XlCell(row, column).Value;
            // Blank becomes null and the other typed values become their .NET types, so numbers
            // always come back as double. Any remaining type, such as an error, comes back as
            // text.
            switch (value.Type)
            {
                case XLDataType.Blank:
                    return null;
                case XLDataType.Text:
                    return value.GetText();
                case XLDataType.Number:
                    return value.GetNumber();
                case XLDataType.Boolean:
                    return value.GetBoolean();
                case XLDataType.DateTime:
                    return value.GetDateTime();
                case XLDataType.TimeSpan:
                    return value.GetTimeSpan();
                default:
                    return value.ToString();
            }
        }

        private void WriteValue(int row, int column, object value)
        {
            var cell = XlCell(row, column);
            // Order matters here: bool and DateTime are IConvertible, so they must be caught
            // before the numeric branch. A string stays text even when it looks like a number. A
            // char is kept out of the numeric branch and is stored as one-character text.
            if (value == null)
            {
                cell.Value = Blank.Value;
            }
            else if (value is string)
            {
                cell.Value = (string)value;
            }
            else if (value is bool)
            {
                cell.Value = (bool)value;
            }
            else if (value is DateTime)
            {
                cell.Value = (DateTime)value;
            }
            else if (value is IConvertible && !(value is char))
            {
                cell.Value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            else
            {
                cell.Value = value.ToString();
            }
        }

        /// <summary>
        /// Text and HasFormula look at the first cell only.
        /// </summary>
        public string Text => XlCell(_r1, _c1).GetFormattedString();

        public bool HasFormula => XlCell(_r1, _c1).HasFormula;

        public string NumberFormat
        {
            set { Style.NumberFormat.Format = value; }
        }

        public int Orientation
        {
            set { Style.Alignment.TextRotation = value; }
        }

        public HorizontalAlignments HorizontalAlignment
        {
            // Only centering is carried over: any other horizontal choice sets General, and any
            // other vertical choice sets Bottom.
            set { Style.Alignment.Horizontal = value == HorizontalAlignments.SXlCenter ? XLAlignmentHorizontalValues.Center : XLAlignmentHorizontalValues.General; }
        }

        public VerticalAlign VerticalAlignment
        {
            set { Style.Alignment.Vertical = value == VerticalAlign.SXlCenter ? XLAlignmentVerticalValues.Center : XLAlignmentVerticalValues.Bottom; }
        }

        public bool MergeCells
        {
            set
            {
                if (value)
                {
                    XlRange.Merge();
                }
                else
                {
                    XlRange.Unmerge();
                }
            }
        }

        /// <summary>A range of whole columns is hidden by column, any other by row.</summary>
        public bool Hidden
        {
            // The getter reports the first column or first row only; the others are not looked at.
            get
            {
                if (IsWholeColumns)
                {
                    return Xs.Column(_c1).IsHidden;
                }
                return Xs.Row(_r1).IsHidden;
            }
            set
            {
                if (IsWholeColumns)
                {
                    for (var column = _c1; column <= _c2; column++)
                    {
                        if (value) Xs.Column(column).Hide(); else Xs.Column(column).Unhide();
                    }
                }
                else
                {
                    for (var row = _r1; row <= _r2; row++)
                    {
                        if (value) Xs.Row(row).Hide(); else Xs.Row(row).Unhide();
                    }
                }
            }
        }

        public string Name
        {
            set
            {
                // Setting a name that already exists replaces it, so the last range given that
                // name wins.
                var names = Xs.Workbook.DefinedNames;
                if (names.Contains(value))
                {
                    names.Delete(value);
                }
                names.Add(value, XlRange);
            }
        }

        /// <summary>
        /// Each access builds a new wrapper that holds only this range, so nothing is cached
        /// between calls.
        /// </summary>
        public IInterior Interior => new ExcelInterior(this);

        public IExcelFont Font => new ExcelFont(this);

        public IExcelBorders Borders => new ExcelBorders(this);

        public IValidation Validation => new ExcelValidation(this);

        public IComment Comment
        {
            get
            {
                var cell = XlCell(_r1, _c1);
                // Null when the first cell has no comment; otherwise its text is copied into an
                // ExcelComment.
                return cell.HasComment ? new ExcelComment(cell.GetComment().Text) : null;
            }
        }

        public void ClearComments()
        {
            XlRange.Clear(XLClearOptions.Comments);
        }

        public void AddComment(string text)
        {
            // The comment goes on the first cell only.
            XlCell(_r1, _c1).CreateComment().AddText(text);
        }

        public IWorksheet Worksheet => _sheet;

        public IWorksheet Parent => _sheet;

        /// <summary>
        /// The search begins after the range's first cell and comes back to it last. A null pattern
        /// is treated as empty, which matches only empty text.
        /// </summary>
        public IExcelRange Find(string what, LookAt lookAt, FindLookIn lookIn)
        {
            _lastFind = what;
            _lastPattern = Wildcards.ToRegex(what ?? string.Empty);
            _lastLookAt = lookAt;
            _lastLookIn = lookIn;
            return FindAfter(_r1, _c1);
        }

        public IExcelRange FindNext(IExcelRange after)
        {
            var cell = (ExcelRange)after;
            // after must be an ExcelRange, or the cast throws; only its first cell is used as the
            // starting point.
            return FindAfter(cell._r1, cell._c1);
        }

        /// <summary>
        /// Looks at the cells row by row after the given one, then from the range's start up to it.
        /// Cells past the used part of the sheet are empty and carry no comment.
        /// </summary>
        private IExcelRange FindAfter(int afterRow, int afterColumn)
        {
            int lastRow, lastColumn;
            _sheet.GetUsedSize(out lastRow, out lastColumn);
            var points = Points().ToList();
            // Each cell is visited once, the start cell last: with 4 cells and start 1, the order
            // is 2, 3, 0, 1. A cell not in the list gives -1, so the walk covers the cells from
            // index 0.
            var start = points.FindIndex(p => p.Item1 == afterRow && p.Item2 == afterColumn);
            for (var i = 1; i <= points.Count; i++)
            {
                var point = points[(start + i) % points.Count];
                var used = point.Item1 <= lastRow && point.Item2 <= lastColumn;
                if (Matches(point.Item1, point.Item2, used))
                {
                    return Area(point.Item1, point.Item2, point.Item1, point.Item2);
                }
            }
            return null;
        }

        /// <summary>
        /// In values mode the cell's formatted text is compared; with xlFormulas, a formula cell
        /// offers its formula with a leading "=". An unused cell offers empty text, so "*" also
        /// matches cells past the used part, except when comments are searched.
        /// </summary>
        private bool Matches(int row, int column, bool used)
        {
            string text;
            if (!used)
            {
                text = string.Empty;
            }
            else if (_lastLookIn == FindLookIn.Comments)
            {
                var cell = XlCell(row, column);
                if (!cell.HasComment)
                {
                    return false;
                }
                text = cell.GetComment().Text;
            }
            else
            {
                var cell = XlCell(row, column);
                text = _lastLookIn == FindLookIn.xlFormulas && cell.HasFormula ? "=" + cell.FormulaA1 : cell.GetFormattedString();
            }
            if (!used && _lastLookIn == FindLookIn.Comments)
            {
                return false;
            }
            return _lastPattern.IsMatch(text);
        }

        /// <summary>
        /// Collects the cells of this range that any of the sheet's data validations covers,
        /// clipping each validation rectangle to this range.
        /// </summary>
        public IExcelRange SpecialCells(CellType type)
        {
            var cells = new List<Tuple<int, int>>();
            foreach (var validation in Xs.DataValidations)
            {
                foreach (var range in validation.Ranges)
                {
                    var address = range.RangeAddress;
                    for (var row = Math.Max(address.FirstAddress.RowNumber, _r1); row <= Math.Min(address.LastAddress.RowNumber, _r2); row++)
                    {
                        for (var column = Math.Max(address.FirstAddress.ColumnNumber, _c1); column <= Math.Min(address.LastAddress.ColumnNumber, _c2); column++)
                        {
                            cells.Add(Tuple.Create(row, column));
                        }
                    }
                }
            }
            // No covered cell gives null rather than an empty range.
            if (cells.Count == 0)
            {
                return null;
            }
            // Overlapping validations can list a cell twice, so duplicates are removed, and the
            // sort gives the row-by-row order that Points and FindAfter rely on. Cells B2 and D5
            // then give the rectangle B2:D5 with Count 2.
            cells = cells.Distinct().OrderBy(p => p.Item1).ThenBy(p => p.Item2).ToList();
            return new ExcelRange(_sheet, cells.Min(p => p.Item1), cells.Min(p => p.Item2), cells.Max(p => p.Item1), cells.Max(p => p.Item2), Kind.Cells, cells);
        }

        public void Delete(DeleteShiftDirection shift)
        {
            // A rectangle spanning all columns removes its rows; any other range has its cells
            // removed and the cells below moved up.
            if (IsWholeRows)
            {
                Xs.Rows(_r1, _r2).Delete();
            }
            else
            {
                XlRange.Delete(XLShiftDeletedCells.ShiftCellsUp);
            }
        }

        public void Clear()
        {
            // Only a range over the whole sheet clears the sheet itself.
            if (IsWholeRows && IsWholeColumns)
            {
                Xs.Clear();
            }
            else
            {
                XlRange.Clear();
            }
        }

        public void AutoFit()
        {
            // Each column is sized by ClosedXML from the content it finds in that column.
            for (var column = _c1; column <= _c2; column++)
            {
                Xs.Column(column).AdjustToContents();
            }
        }

        /// <summary>
        /// Makes this range the sheet's selection and its first cell the active cell, and the
        /// sheet the active one (what a user's click does in the running program).
        /// </summary>
        public void Select()
        {
            _sheet.Activate();
            // Removing the old selection first leaves this range as the only selected one.
            Xs.SelectedRanges.RemoveAll();
            Xs.SelectedRanges.Add(XlRange);
            Xs.ActiveCell = XlCell(_r1, _c1);
        }

        internal void ForEachCell(Action<IXLCell> action)
        {
            // Visits the whole rectangle, even when a SpecialCells list is set.
            foreach (var point in PointsOfArea())
            {
                action(XlCell(point.Item1, point.Item2));
            }
        }

        internal IXLRange XlArea => XlRange;

        internal IXLCell FirstCell => XlCell(_r1, _c1);

        /// <summary>
        /// Each side is a one-cell-wide strip of the range. The inner vertical is every column but
        /// the last, so its right borders fall between the columns: on B2:D4 it is B2:C4. A single
        /// column has no inner edge and gives null, and any other index, such as a diagonal, gives
        /// the whole range.
        /// </summary>
        internal IXLRange Edge(BorderIndexes index)
        {
            switch (index)
            {
                case BorderIndexes.ColoredEdgeLeft:
                    return Xs.Range(_r1, _c1, _r2, _c1);
                case BorderIndexes.ColoredEdgeRight:
                    return Xs.Range(_r1, _c2, _r2, _c2);
                case BorderIndexes.ColoredEdgeTop:
                    return Xs.Range(_r1, _c1, _r1, _c2);
                case BorderIndexes.ColoredEdgeBottom:
                    return Xs.Range(_r2, _c1, _r2, _c2);
                case BorderIndexes.ColoredInnerEdgeVerctical:
                    return _c2 > _c1 ? Xs.Range(_r1, _c1, _r2, _c2 - 1) : null;
                default:
                    return XlRange;
            }
        }

        /// <summary>
        /// Only the sheet and the corners are compared, so Rows and Cells of the same rectangle are
        /// equal; GetHashCode uses the corners as well.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ExcelRange;
            return other != null && other._sheet == _sheet && other._r1 == _r1 && other._c1 == _c1 && other._r2 == _r2 && other._c2 == _c2;
        }

        public override int GetHashCode()
        {
            return ((_r1 * 397) ^ _c1) * 397 ^ (_r2 * 31 + _c2);
        }

        public override string ToString()
        {
            // Gives the sheet name, "!" and the absolute address, for example $A$1:$B$2 after the
            // name.
            return _sheet.Name + "!" + Address;
        }
    }
}
