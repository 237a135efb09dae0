namespace IxreVio.Excel.Interface
{
    using IxreVio.Excel.Enumerations;

    public interface IExcelApplication
    {
        IWorksheet ActiveSheet { get; }

        IExcelRange ActiveCell { get; }

        IExcelRange Selection { get; }

        IWorksheetFunction WorksheetFunction { get; }

        string GetInternational(ApplicationInternational item);

        bool ScreenUpdating { get; set; }
    }

    public interface IWorksheetFunction
    {
        /// <summary>Counts the cells that meet the criteria, e.g. "&lt;&gt;*" (cells without text) or "abc".</summary>
        double CountIf(IExcelRange range, string criteria);
    }

    /// <summary>
    /// The host's file picker for one file.
    /// </summary>
    public interface IMsoSelectSingleFileDialog
    {
        string InitialiFileName { set; }

        void SetFilter(string description, string filter);

        bool Show();

        string SelectedFilePath { get; }
    }
}
