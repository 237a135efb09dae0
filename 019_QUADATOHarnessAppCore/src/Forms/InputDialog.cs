/*
 * Shows a fixed-size form with one text box and OK and Cancel buttons. An optional predicate
 * re-checks the text on every change to enable or disable OK, and TxtInput reads or presets the
 * text.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.AppCore.Forms
{
    /// <summary>
    /// A small dialog asking for one line of text (SepPropCrumbItem's separator, NewFilterItem).
    /// The title is the form name; with a validation
    /// function OK is enabled only while the text passes it.
    /// </summary>
    public class InputDialog : Form
    {
        private readonly Func<string, bool> _validation;
        private readonly TextBox _txtValue;
        private readonly Button _btnOk;
        private readonly Button _btnCancel;

        public InputDialog(string formName) : this(formName, null)
        {
        }

        public InputDialog(string formName, Func<string, bool> validation)
        {
            _validation = validation;
            Text = formName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(320, 70);

            // Anchoring left and right makes the box stretch if the form's width changes.
            _txtValue = new TextBox { Left = 10, Top = 10, Width = 300, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };
            // Setting DialogResult makes either button close the dialog with that result when the
            // form is shown with ShowDialog.
            _btnOk = new Button { Text = Singleton<LRS>.Instance["Controls", "ok", "OK"], DialogResult = DialogResult.OK, Left = 154, Top = 40, Width = 75 };
            _btnCancel = new Button { Text = Singleton<LRS>.Instance["Controls", "cancel", "Cancel"], DialogResult = DialogResult.Cancel, Left = 235, Top = 40, Width = 75 };
            // This also fires when TxtInput's setter changes the text, so a preset value is
            // validated too.
            _txtValue.TextChanged += (s, e) => UpdateOk();
            Controls.Add(_txtValue);
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
            // Evaluated once at start, so a predicate that rejects empty text begins with OK
            // disabled.
            UpdateOk();
        }

        /// <summary>The text entered.</summary>
        public string TxtInput
        {
            get { return _txtValue.Text; }
            set { _txtValue.Text = value; }
        }

        private void UpdateOk()
        {
            _btnOk.Enabled = _validation == null || _validation(_txtValue.Text);
        }
    }
}
