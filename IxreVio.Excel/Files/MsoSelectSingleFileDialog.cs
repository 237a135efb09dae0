/*
 * Wraps one single-select OpenFileDialog. Its filter grows with each SetFilter call, and its
 * FileName serves both as the initial name and as the result.
 */
namespace IxreVio.Excel
{
    using System.Windows.Forms;
    using IxreVio.Excel.Interface;

    /// <summary>
    /// The host's single-file picker, shown as a Windows Forms open-file dialog.
    /// </summary>
    public class MsoSelectSingleFileDialog : IMsoSelectSingleFileDialog
    {
        private readonly OpenFileDialog _dialog = new OpenFileDialog { Multiselect = false };

        public string InitialiFileName
        {
            set { _dialog.FileName = value; }
        }

        public void SetFilter(string description, string filter)
        {
            var entry = description + "|" + filter;
            // Pairs are appended with '|', e.g. two calls give "A|*.a|B|*.b".
            _dialog.Filter = string.IsNullOrEmpty(_dialog.Filter) ? entry : _dialog.Filter + "|" + entry;
        }

        public bool Show()
        {
            // Only OK counts; Cancel or closing gives false.
            return _dialog.ShowDialog() == DialogResult.OK;
        }

        public string SelectedFilePath => _dialog.FileName;
    }
}
