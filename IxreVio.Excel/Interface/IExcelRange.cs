namespace IxreVio.Excel.Interface
{
    using System.Collections.Generic;
    using IxreVio.Excel.Enumerations;

    // The spreadsheet object model as the add-in's files use it. Only the members the files call
    // are here.
    // Rows and columns are 1-based, as in the spreadsheet program.

    /// <summary>
    /// A rectangle of cells. Enumerating gives its cells row by row; the range that Rows returns
    /// gives its rows. Cells[row, column] counts from the range's first cell; Range[...] and
    /// Cells[first, last] on a worksheet's Cells/Range address the sheet.
    /// </summary>
    public interface IExcelRange : IEnumerable<IExcelRange>
    {
        IExcelRange this[int index] { get; }

        IExcelRange this[int row, int column] { get; }

        /// <summary>The cell in the given row and the column with this letter, e.g. [3, "B"].</summary>
        IExcelRange this[int row, string column] { get; }

        IExcelRange this[string address] { get; }

        IExcelRange this[IExcelRange first, IExcelRange last] { get; }

        IExcelRange Cells { get; }

        IExcelRange Rows { get; }

        IColumns Columns { get; }

        int Count { get; }

        int Row { get; }

        int Column { get; }

        /// <summary>The absolute address, e.g. "$B$3" or "$A$1:$C$4".</summary>
        string Address { get; }

        string GetAddress(bool rowAbsolute, bool columnAbsolute);

        IExcelRangeOffset Offset { get; }

        IExcelRange Resize(int columns);

        /// <summary>One cell's value (null when empty), or a 1-based object[,] for several cells.</summary>
        object Value { get; set; }

        /// <summary>The values as a 1-based array, also for a single cell.</summary>
        object[,] Value2 { get; }

        string Text { get; }

        bool HasFormula { get; }

        string NumberFormat { set; }

        int Orientation { set; }

        HorizontalAlignments HorizontalAlignment { set; }

        VerticalAlign VerticalAlignment { set; }

        bool MergeCells { set; }

        bool Hidden { get; set; }

        /// <summary>Defines a workbook name for this range.</summary>
        string Name { set; }

        IInterior Interior { get; }

        IExcelFont Font { get; }

        IExcelBorders Borders { get; }

        IValidation Validation { get; }

        /// <summary>The first cell's comment, or null.</summary>
        IComment Comment { get; }

        void ClearComments();

        void AddComment(string text);

        IWorksheet Worksheet { get; }

        IWorksheet Parent { get; }

        /// <summary>The first cell holding what, searched after the first cell and wrapping round; null if none.</summary>
        IExcelRange Find(string what, LookAt lookAt, FindLookIn lookIn);

        /// <summary>The next cell after the given one that matches the last Find; wraps round.</summary>
        IExcelRange FindNext(IExcelRange after);

        /// <summary>The cells of this range that have a data validation, or null.</summary>
        IExcelRange SpecialCells(CellType type);

        void Delete(DeleteShiftDirection shift);

        void Clear();

        void AutoFit();
    }

    public interface IExcelRangeOffset
    {
        IExcelRange this[int rowOffset, int columnOffset] { get; }
    }

    public interface IColumns
    {
        IExcelRange this[int column] { get; }

        IExcelRange this[string column] { get; }

        int Count { get; }
    }

    public interface IInterior
    {
        int ColorIndex { get; set; }

        Pattern Pattern { set; }
    }

    public interface IExcelFont
    {
        int ColorIndex { get; set; }

        bool Bold { set; }
    }

    public interface IExcelBorders
    {
        IExcelBorder this[BorderIndexes index] { get; }
    }

    public interface IExcelBorder
    {
        LineStyle LineStyle { set; }

        BorderWeight Weight { set; }

        int ColorIndex { set; }
    }

    /// <summary>
    /// The data validation of a range. Reading Type or Formula1 of a cell without one throws.
    /// </summary>
    public interface IValidation
    {
        void Add(DVType type, DVAlertStyle alertStyle, string formula1, FormatConditionOperator conditionOperator);

        void Delete();

        int Type { get; }

        /// <summary>"=Name" for a list taken from a named range, else the items joined by the list separator.</summary>
        string Formula1 { get; }

        bool IgnoreBlank { set; }

        bool InCellDropdown { set; }
    }

    public interface IComment
    {
        string Text { get; }
    }
}
