/*
 * Wraps one ClosedXML worksheet and hands out ExcelRange objects that start at row 1, column 1 and
 * end either at the sheet's full size or at its last used cell. GetUsedSize feeds both UsedRange
 * and UsedRangeArray, which differ only on an empty sheet: UsedRange gives A1, the array gives
 * null. Visibility, activation and the saved active cell or selection are read from, or written
 * to, the ClosedXML sheet. Activate also sets the owning application's active workbook.
 */
namespace IxreVio.Excel
{
    using System.Linq;
    using ClosedXML.Excel;
    using IxreVio.Excel.Enumerations;
    using IxreVio.Excel.Interface;

    /// <summary>
    /// A worksheet of an ExcelWorkbook; its sheet has the spreadsheet program's full size.
    /// </summary>
    public class ExcelWorksheet : IWorksheet
    {
        /// <summary>
        /// The format's limits: 1048576 rows (2^20) and 16384 columns (2^14, column XFD). The
        /// whole-sheet ranges below use them as their last row and column.
        /// </summary>
        public const int MaxRows = 1048576;
        public const int MaxColumns = 16384;

        private readonly ExcelWorkbook _workbook;

        internal ExcelWorksheet(ExcelWorkbook workbook, IXLWorksheet sheet)
        {
            _workbook = workbook;
            Sheet = sheet;
        }

        internal IXLWorksheet Sheet { get; private set; }

        public string Name
        {
            get { return Sheet.Name; }
            set { Sheet.Name = value; }
        }

        /// <summary>
        /// Each read builds a new range over A1 to the sheet's last cell. Range returns the same
        /// range, and Rows and Columns differ only in the Kind passed.
        /// </summary>
        public IExcelRange Cells => new ExcelRange(this, 1, 1, MaxRows, MaxColumns);

        public IExcelRange Range => Cells;

        public IExcelRange Rows => new ExcelRange(this, 1, 1, MaxRows, MaxColumns, ExcelRange.Kind.Rows);

        public IColumns Columns => new ExcelRange(this, 1, 1, MaxRows, MaxColumns, ExcelRange.Kind.Columns);

        public IExcelRange UsedRange
        {
            get
            {
                int lastRow, lastColumn;
                GetUsedSize(out lastRow, out lastColumn);
                // An empty sheet reports 0 for both, and Math.Max turns that into A1, so this is
                // never empty. E.g. a last used cell of C4 gives A1:C4, even when A1 is blank.
                return new ExcelRange(this, 1, 1, System.Math.Max(lastRow, 1), System.Math.Max(lastColumn, 1));
            }
        }

        public object[,] UsedRangeArray
        {
            get
            {
                int lastRow, lastColumn;
                GetUsedSize(out lastRow, out lastColumn);
                // Both values come from one used range, so lastRow is 0 exactly when lastColumn
                // is, and testing one is enough.
                return lastRow == 0 ? null : new ExcelRange(this, 1, 1, lastRow, lastColumn).Value2;
            }
        }

        /// <summary>The last row and column that hold a value, a comment or a validation (0 when none).</summary>
        internal void GetUsedSize(out int lastRow, out int lastColumn)
        {
            // Formatting alone does not count. A blank cell that has a comment or a data
            // validation still extends the used size.
            const XLCellsUsedOptions used = XLCellsUsedOptions.Contents | XLCellsUsedOptions.Comments | XLCellsUsedOptions.DataValidation;
            var range = Sheet.RangeUsed(used);
            // RangeUsed gives null when nothing counts. Only the last address is kept, because
            // both properties above start from A1.
            lastRow = range == null ? 0 : range.RangeAddress.LastAddress.RowNumber;
            lastColumn = range == null ? 0 : range.RangeAddress.LastAddress.ColumnNumber;
        }

        public SheetVisibility Visible
        {
            get
            {
                switch (Sheet.Visibility)
                {
                    case XLWorksheetVisibility.Hidden:
                        return SheetVisibility.SheetHidden;
                    case XLWorksheetVisibility.VeryHidden:
                        return SheetVisibility.SheetVeryHidden;
                    default:
                        return SheetVisibility.SheetVisible;
                }
            }
            set
            {
                // Any value other than SheetVisible or SheetHidden falls through to VeryHidden.
                Sheet.Visibility = value == SheetVisibility.SheetVisible ? XLWorksheetVisibility.Visible
                    : value == SheetVisibility.SheetHidden ? XLWorksheetVisibility.Hidden : XLWorksheetVisibility.VeryHidden;
            }
        }

        public void Activate()
        {
            // Clearing every tab first leaves this sheet as the only active and selected one.
            // Without it, a previously active sheet would keep its flags.
            foreach (var other in Sheet.Workbook.Worksheets)
            {
                other.TabActive = false;
                other.TabSelected = false;
            }
            Sheet.TabActive = true;
            Sheet.TabSelected = true;
            ((ExcelApplication)_workbook.Application).ActiveWorkbook = _workbook;
        }

        public IWorkbook Parent => _workbook;

        public IExcelApplication Application => _workbook.Application;

        /// <summary>The active cell saved with the sheet, else A1.</summary>
        internal IExcelRange ActiveCell
        {
            get
            {
                var cell = Sheet.ActiveCell;
                return cell == null ? new ExcelRange(this, 1, 1, 1, 1)
                    : new ExcelRange(this, cell.Address.RowNumber, cell.Address.ColumnNumber, cell.Address.RowNumber, cell.Address.ColumnNumber);
            }
        }

        /// <summary>The first range selected in the saved sheet, else the active cell.</summary>
        internal IExcelRange Selection
        {
            get
            {
                var range = Sheet.SelectedRanges.FirstOrDefault();
                if (range == null)
                {
                    return ActiveCell;
                }
                var address = range.RangeAddress;
                // Only the first selected range is kept. E.g. B2:D5 gives rows 2 to 5 and columns
                // 2 to 4.
                return new ExcelRange(this, address.FirstAddress.RowNumber, address.FirstAddress.ColumnNumber,
                    address.LastAddress.RowNumber, address.LastAddress.ColumnNumber);
            }
        }
    }
}
