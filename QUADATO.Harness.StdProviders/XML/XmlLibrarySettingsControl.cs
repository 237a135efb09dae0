// The settings panel of the .hxlib provider (019 OpenLibrary shows what
// GetSystemSettings returns): the library file, and whether a new one may be created.
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.StdProviders.XML
{
    public class XmlLibrarySettingsControl : UserControl, ILibrarySystemSettings
    {
        private readonly TextBox _path = new TextBox { Dock = DockStyle.Top };
        private readonly Label _label = new Label { Dock = DockStyle.Top, Text = "Library file (.hxlib)" };
        private object _password;

        public XmlLibrarySettingsControl()
        {
            Controls.Add(_path);
            Controls.Add(_label);
        }

        public bool AllowCreateNew { get; set; } = true;

        public bool AllowOpen { get; set; } = true;

        public bool ReadOnly
        {
            set { _path.ReadOnly = value; }
        }

        public Connection ExportConnection()
        {
            var connection = new Connection("QUADATO.Harness.StdProviders.dll", XmlLibraryProvider.NAME);
            connection.Description = FlexIOBase.GetFileNameWithoutExt(_path.Text);
            connection.AditionalInfo[XmlLibraryProvider.LibPathKey] = _path.Text;
            if (_password != null)
                connection.AditionalInfo[XmlLibraryProvider.PasswordKey] = _password;
            return connection;
        }

        public void LoadFromConnection(Connection cn)
        {
            cn.AditionalInfo.TryGetValue(XmlLibraryProvider.LibPathKey, out object path);
            cn.AditionalInfo.TryGetValue(XmlLibraryProvider.PasswordKey, out _password);
            _path.Text = path as string ?? string.Empty;
        }

        /// <summary>
        /// The file must end in .hxlib; it must exist unless a new library may be created.
        /// </summary>
        public bool ValidateData(StringBuilder msg)
        {
            string path = _path.Text;
            if (string.IsNullOrEmpty(path) || FlexIOBase.GetExtension(path) != "hxlib")
            {
                msg.AppendLine("The library file must have the extension hxlib.");
                return false;
            }
            if (!AllowCreateNew && !FlexIOBase.FileExists(path))
            {
                msg.AppendLine("The library file does not exist.");
                return false;
            }
            return true;
        }
    }
}
