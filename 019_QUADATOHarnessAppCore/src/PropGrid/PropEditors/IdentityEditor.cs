using System;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    /// <summary>
    /// The user identity setting (the setting that names it, CommonSettings.Identity):
    /// whether the program's user name is overridden, and the name used then. The editor works on a copy of the
    /// settings and hands the copy back; the name box is usable only while the override is on.
    /// </summary>
    public class IdentityEditor : UserControl, IPropertyBarControl
    {
        private readonly CheckBox _chkOverride = new CheckBox { Dock = DockStyle.Top, Name = "chkOverride" };
        private readonly TextBox _txtIdentity = new TextBox { Dock = DockStyle.Top, Name = "txtIdentity" };
        private IdentitySettings _settings = new IdentitySettings();
        private bool _loading;

        public IdentityEditor()
        {
            _chkOverride.Text = Singleton<LRS>.Instance["Controls", "IdentityEditor.Override", "Use this user name"];
            Controls.Add(_txtIdentity);
            Controls.Add(_chkOverride);
            Height = _chkOverride.Height + _txtIdentity.Height;
            _chkOverride.CheckedChanged += (s, e) => Edited();
            _txtIdentity.TextChanged += (s, e) => Edited();
        }

        public event EventHandler ValueChanged;

        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        public void SetValue(object[] vals, object[] senders)
        {
            _settings = (vals != null && vals.Length > 0 ? vals[0] as IdentitySettings : null)?.Clone() ?? new IdentitySettings();
            _loading = true;
            try
            {
                _chkOverride.Checked = _settings.Override;
                _txtIdentity.Text = _settings.Identity ?? string.Empty;
                _txtIdentity.Enabled = _settings.Override;
            }
            finally
            {
                _loading = false;
            }
        }

        public object PrepareValueForSetToObj(object valueinObj)
        {
            return _settings.Clone();
        }

        private void Edited()
        {
            _txtIdentity.Enabled = _chkOverride.Checked;
            if (_loading)
                return;
            _settings.Override = _chkOverride.Checked;
            _settings.Identity = _txtIdentity.Text;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
