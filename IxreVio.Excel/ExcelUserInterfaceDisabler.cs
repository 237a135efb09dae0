namespace IxreVio.Excel
{
    using System;
    using IxreVio.Excel.Interface;

    /// <summary>
    /// Turns the application's screen updating off for a batch of cell changes and back to what
    /// it was when disposed.
    /// </summary>
    public sealed class ExcelUserInterfaceDisabler : IDisposable
    {
        private readonly IExcelApplication _application;
        private readonly bool _screenUpdating;

        public ExcelUserInterfaceDisabler(IExcelApplication application)
        {
            _application = application;
            _screenUpdating = application.ScreenUpdating;
            application.ScreenUpdating = false;
        }

        public void Dispose()
        {
            _application.ScreenUpdating = _screenUpdating;
        }
    }
}
