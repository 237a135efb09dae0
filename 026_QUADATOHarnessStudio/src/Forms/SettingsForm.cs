using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Settings;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Primitives.Forms;

namespace QUADATO.Harness.Studio.Forms
{
    /// <summary>
    /// The settings dialog of Tools | Settings (StudioApp opens it):
    /// 019's SettingsControl over a copy of the settings, so Cancel leaves them untouched. After OK
    /// SelectedObjects[0] holds the edited copy, which the caller takes over. A read-only dialog (the project could not
    /// be locked) shows the settings but only closes.
    /// </summary>
    public class SettingsForm : FlexForm
    {
        private readonly bool _readOnly;
        private readonly SettingsControl _settingsControl = new SettingsControl { Dock = DockStyle.Fill };

        public SettingsForm(bool readOnly)
        {
            _readOnly = readOnly;
            Text = Singleton<LRS>.Instance["Studio", "Settings", "Settings"];
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(800, 560);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = Singleton<LRS>.Instance["Studio", readOnly ? "Close" : "Cancel", readOnly ? "Close" : "Cancel"], DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(btnCancel);
            if (!readOnly)
            {
                var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.Add(btnOk);
                AcceptButton = btnOk;
            }
            CancelButton = btnCancel;
            Controls.Add(_settingsControl);
            Controls.Add(buttons);
        }

        /// <summary>The edited copy, set by Edit.</summary>
        public object[] SelectedObjects { get; private set; }

        /// <summary>Shows a copy of the settings; read-only dialogs always report Cancel.</summary>
        public DialogResult Edit(StudioSettings settings)
        {
            var copy = (StudioSettings)settings.Clone();
            SelectedObjects = new object[] { copy };
            _settingsControl.LoadAll(copy);
            _settingsControl.Enabled = !_readOnly;
            DialogResult result = ShowDialog();
            return _readOnly ? DialogResult.Cancel : result;
        }
    }
}
