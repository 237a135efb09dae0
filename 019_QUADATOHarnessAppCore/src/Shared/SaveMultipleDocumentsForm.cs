using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.AppCore.Shared
{
    /// <summary>
    /// Asks once, before BaseApp.CloseDocuments closes a batch of documents, which of the modified
    /// documents are saved. Only modified, writable
    /// documents are listed (all checked); an empty list is never shown (IsNotEmpty). OK keeps the
    /// checked documents modified so the close that follows saves them, and clears the flag of
    /// the unchecked ones so they close unsaved; Cancel leaves everything as it was. A forced close
    /// offers no Cancel.
    /// </summary>
    public class SaveMultipleDocumentsForm : Form
    {
        private readonly List<BaseDoc> _documents;
        private readonly CheckedListBox _lstDocuments;

        public SaveMultipleDocumentsForm(List<BaseDoc> documents, CloseBehavior behavior)
        {
            _documents = documents.Where(d => d.Modified && !d.ReadOnly).ToList();

            Text = Application.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 250);

            var lblPrompt = new Label
            {
                Text = Singleton<LRS>.Instance["Library", "DocChanged_SAVE", "Save changes?"],
                Left = 10, Top = 10, Width = 380, Height = 30
            };
            _lstDocuments = new CheckedListBox { Left = 10, Top = 45, Width = 380, Height = 160, CheckOnClick = true };
            foreach (var document in _documents)
                _lstDocuments.Items.Add(document.Text, true);

            var btnSave = new Button { Text = Singleton<LRS>.Instance["Controls", "save", "Save"], DialogResult = DialogResult.OK, Left = 154, Top = 215, Width = 75 };
            var btnNoSave = new Button { Text = Singleton<LRS>.Instance["Controls", "no", "No"], DialogResult = DialogResult.OK, Left = 235, Top = 215, Width = 75 };
            var btnCancel = new Button { Text = Singleton<LRS>.Instance["Controls", "cancel", "Cancel"], DialogResult = DialogResult.Cancel, Left = 316, Top = 215, Width = 75, Visible = behavior != CloseBehavior.Force };
            btnSave.Click += (s, e) => ClearUnchecked();
            btnNoSave.Click += (s, e) => { for (int i = 0; i < _lstDocuments.Items.Count; i++) _lstDocuments.SetItemChecked(i, false); ClearUnchecked(); };

            Controls.Add(lblPrompt);
            Controls.Add(_lstDocuments);
            Controls.Add(btnSave);
            Controls.Add(btnNoSave);
            Controls.Add(btnCancel);
            AcceptButton = btnSave;
            CancelButton = behavior != CloseBehavior.Force ? btnCancel : null;
        }

        /// <summary>True when at least one document has changes to save.</summary>
        public bool IsNotEmpty => _documents.Count > 0;

        private void ClearUnchecked()
        {
            for (int i = 0; i < _documents.Count; i++)
                if (!_lstDocuments.GetItemChecked(i))
                    _documents[i].Modified = false;
        }
    }
}
