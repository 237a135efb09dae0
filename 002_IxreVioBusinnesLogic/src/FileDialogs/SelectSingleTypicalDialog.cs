/*
 * Wraps an injected Office file dialog so the user can pick one typical file. Show sets the
 * dialog's default file name, adds a typical-files filter and then an all-files filter, and opens
 * the dialog.
 */
using IxreVio.Excel.Interface;
using Strings = IxreVio.Resources.Strings;

namespace IxreVio.BusinnesLogic.FileDialogs
{
    public class SelectSingleTypicalDialog : ISelectSingleTypicalDialog
    {
        private IMsoSelectSingleFileDialog _msoDialog;
        public SelectSingleTypicalDialog(IMsoSelectSingleFileDialog msoDialog)
        {
            _msoDialog = msoDialog;
        }

        /// <summary>
        /// Reads the wrapped dialog's current path, so it reflects a choice only after Show has
        /// run.
        /// </summary>
        public string SelectedTypicalFilePath()
        {
            return _msoDialog.SelectedFilePath;
        }

        public bool Show()
        {
            _msoDialog.InitialiFileName = Strings.TypicalInitialFileName;
            _msoDialog.SetFilter(Strings.TypicalFilesFilterDescription, Strings.TypicalFilesFilter);
            _msoDialog.SetFilter(Strings.AllFilesFilterDescription, Strings.AllFilesFilter);
            return _msoDialog.Show();
        }
    }
}
