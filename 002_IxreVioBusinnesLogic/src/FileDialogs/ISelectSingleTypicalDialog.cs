/*
 * Shows a dialog, then gives the path of the chosen typical file.
 */
namespace IxreVio.BusinnesLogic.FileDialogs
{
    public interface ISelectSingleTypicalDialog
    {
        bool Show();
        string SelectedTypicalFilePath();
    }
}
