namespace IxreVio.Excel
{
    using System.Collections.Generic;
    using System.Globalization;
    using ClosedXML.Excel;
    using IxreVio.Excel.Enumerations;
    using IxreVio.Excel.Interface;

    /// <summary>
    /// The spreadsheet program is a host that cannot run here: this application works on workbook
    /// files (.xlsx, read and written with ClosedXML). What belongs to the running program is
    /// taken from the opened file: the active sheet is the workbook's active tab, the active cell
    /// and the selection are the ones saved with that sheet (ExcelRange.Select changes them).
    /// </summary>
    public class ExcelApplication : IExcelApplication
    {
        private readonly List<ExcelWorkbook> _workbooks = new List<ExcelWorkbook>();

        public ExcelApplication()
        {
            ScreenUpdating = true;
            WorksheetFunction = new ExcelWorksheetFunction();
        }

        /// <summary>Opens a workbook file and makes it the active workbook.</summary>
        public ExcelWorkbook Open(string path)
        {
            var workbook = new ExcelWorkbook(this, new XLWorkbook(path), path);
            _workbooks.Add(workbook);
            ActiveWorkbook = workbook;
            return workbook;
        }

        /// <summary>Creates an empty workbook with one sheet and makes it the active workbook.</summary>
        public ExcelWorkbook Add()
        {
            var book = new XLWorkbook();
            book.AddWorksheet("Sheet1");
            var workbook = new ExcelWorkbook(this, book, null);
            _workbooks.Add(workbook);
            ActiveWorkbook = workbook;
            return workbook;
        }

        internal void Closed(ExcelWorkbook workbook)
        {
            _workbooks.Remove(workbook);
            if (ActiveWorkbook == workbook)
            {
                ActiveWorkbook = _workbooks.Count > 0 ? _workbooks[_workbooks.Count - 1] : null;
            }
        }

        public ExcelWorkbook ActiveWorkbook { get; internal set; }

        public IWorksheet ActiveSheet => ActiveWorkbook?.ActiveSheet;

        public IExcelRange ActiveCell => ActiveWorkbook?.ActiveSheet.ActiveCell;

        public IExcelRange Selection => ActiveWorkbook?.ActiveSheet.Selection;

        public IWorksheetFunction WorksheetFunction { get; private set; }

        public bool ScreenUpdating { get; set; }

        public string GetInternational(ApplicationInternational item)
        {
            return CultureInfo.CurrentCulture.TextInfo.ListSeparator;
        }
    }
}
