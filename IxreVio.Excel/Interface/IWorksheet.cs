namespace IxreVio.Excel.Interface
{
    using System.Collections.Generic;
    using IxreVio.Excel.Enumerations;

    public interface IWorksheet
    {
        string Name { get; set; }

        IExcelRange Cells { get; }

        /// <summary>The whole sheet, for addressing: Range["A1:B2"], Range[first, last].</summary>
        IExcelRange Range { get; }

        IExcelRange Rows { get; }

        IColumns Columns { get; }

        /// <summary>From A1 to the last used row and column.</summary>
        IExcelRange UsedRange { get; }

        /// <summary>UsedRange's values as a 1-based array, or null when the sheet is empty.</summary>
        object[,] UsedRangeArray { get; }

        SheetVisibility Visible { get; set; }

        void Activate();

        IWorkbook Parent { get; }

        IExcelApplication Application { get; }
    }

    public interface IWorksheets : IEnumerable<IWorksheet>
    {
        /// <summary>Adds a new worksheet and makes it the active one.</summary>
        IWorksheet Add();
    }
}
