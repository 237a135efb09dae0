using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Primitives.Forms;

namespace QUADATO.Harness.Studio.Forms
{
    /// <summary>
    /// Asks whether a project is to be taken off the welcome page's history (CtrlWelcome opens it).
    /// Yes hands the history index to the callback, which removes the entry;
    /// No leaves the history as it is. The project's files stay on disk either way.
    /// </summary>
    public class DeleteProjectForm : FlexForm
    {
        private readonly int _index;
        private readonly Action<int> _deleteFromHistory;

        public DeleteProjectForm(int index, Action<int> deleteFromHistory)
        {
            _index = index;
            _deleteFromHistory = deleteFromHistory;

            Text = Singleton<LRS>.Instance["Studio", "DeleteProjectTitle", "Remove project"];
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(420, 110);

            string path = index >= 0 && index < StudioSettings.Instance.ProjectHistory.Count ? StudioSettings.Instance.ProjectHistory[index] : string.Empty;
            var lblQuestion = new Label
            {
                Dock = DockStyle.Top, Height = 60, Padding = new Padding(8),
                Text = Singleton<LRS>.Instance["Studio", "DeleteProjectFromHistory", "Remove the project from the list of recent projects?"] + Environment.NewLine + path
            };
            var btnYes = new Button { Text = Singleton<LRS>.Instance["Studio", "Yes", "Yes"], DialogResult = DialogResult.Yes, Location = new Point(240, 72) };
            var btnNo = new Button { Text = Singleton<LRS>.Instance["Studio", "No", "No"], DialogResult = DialogResult.No, Location = new Point(325, 72) };
            btnYes.Click += (s, e) => _deleteFromHistory?.Invoke(_index);
            Controls.Add(btnYes);
            Controls.Add(btnNo);
            Controls.Add(lblQuestion);
            AcceptButton = btnYes;
            CancelButton = btnNo;
        }
    }
}
