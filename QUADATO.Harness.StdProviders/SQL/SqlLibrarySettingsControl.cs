// The settings panel of the SQL Server providers (019 OpenLibrary shows what
// GetSystemSettings returns): server, database and the sign-in (Windows or user and password), kept
// under the keys of 020 AdditionalInfoKeys.
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.Core.Constants;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;

namespace QUADATO.Harness.StdProviders.SQL
{
    /// <summary>
    /// Settings panel whose fields round-trip through a Connection. LoadFromConnection fills them
    /// from AditionalInfo, ExportConnection writes them back under the same keys, and ValidateData
    /// checks them before use.
    /// </summary>
    public class SqlLibrarySettingsControl : UserControl, ILibrarySystemSettings
    {
        /// <summary>
        /// Becomes the plug-in name of every exported Connection.
        /// </summary>
        private readonly string _pluginName;
        private readonly TextBox _server = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox _database = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox _user = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox _password = new TextBox { Dock = DockStyle.Top, UseSystemPasswordChar = true };
        private readonly CheckBox _windows = new CheckBox { Dock = DockStyle.Top, Text = "Windows authentication" };

        public SqlLibrarySettingsControl(string pluginName)
        {
            _pluginName = pluginName;
            // Docked to the top in reverse order, so they show server first.
            Controls.Add(_password);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = "Password" });
            Controls.Add(_user);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = "User" });
            Controls.Add(_windows);
            Controls.Add(_database);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = "Database" });
            Controls.Add(_server);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = "Server" });
            // With Windows sign-in the user and password boxes are disabled. The handler runs only
            // on a change, so both boxes start enabled while the check box is unchecked.
            _windows.CheckedChanged += (s, e) => _user.Enabled = _password.Enabled = !_windows.Checked;
        }

        /// <summary>
        /// By default creating a new library is off and opening one is on.
        /// </summary>
        public bool AllowCreateNew { get; set; }

        public bool AllowOpen { get; set; } = true;

        public bool ReadOnly
        {
            // This property has a setter only. Read-only locks the text boxes and disables the
            // check box, so the sign-in kind cannot change either.
            set { _server.ReadOnly = _database.ReadOnly = _user.ReadOnly = _password.ReadOnly = value; _windows.Enabled = !value; }
        }

        public Connection ExportConnection()
        {
            // The description shown for the connection is the database name.
            var connection = new Connection("QUADATO.Harness.StdProviders.dll", _pluginName) { Description = _database.Text };
            connection.AditionalInfo[AdditionalInfoKeys.ServerName] = _server.Text;
            connection.AditionalInfo[AdditionalInfoKeys.DbName] = _database.Text;
            // With Windows sign-in, user and password are stored empty, whatever the boxes still
            // hold.
            connection.AditionalInfo[AdditionalInfoKeys.UserName] = _windows.Checked ? string.Empty : _user.Text;
            connection.AditionalInfo[AdditionalInfoKeys.Password] = _windows.Checked ? string.Empty : _password.Text;
            // Stored as a bool, which is the only form LoadFromConnection reads back as checked.
            connection.AditionalInfo[AdditionalInfoKeys.WinAuthentification] = _windows.Checked;
            return connection;
        }

        public void LoadFromConnection(Connection cn)
        {
            // A missing key or a value that is not a string gives an empty box.
            string Text(string key) => cn.AditionalInfo.TryGetValue(key, out object v) ? v as string ?? string.Empty : string.Empty;
            _server.Text = Text(AdditionalInfoKeys.ServerName);
            _database.Text = Text(AdditionalInfoKeys.DbName);
            _user.Text = Text(AdditionalInfoKeys.UserName);
            _password.Text = Text(AdditionalInfoKeys.Password);
            // Only a stored bool true checks the box. Setting it can fire CheckedChanged and so
            // enable or disable user and password.
            _windows.Checked = cn.AditionalInfo.TryGetValue(AdditionalInfoKeys.WinAuthentification, out object w) && w is bool b && b;
        }

        public bool ValidateData(StringBuilder msg)
        {
            // All checks run, so msg gets one line per problem. Whitespace alone counts as
            // missing, and the password is never required.
            bool valid = true;
            if (string.IsNullOrWhiteSpace(_server.Text))
            {
                msg.AppendLine("The server is missing.");
                valid = false;
            }
            if (string.IsNullOrWhiteSpace(_database.Text))
            {
                msg.AppendLine("The database is missing.");
                valid = false;
            }
            if (!_windows.Checked && string.IsNullOrWhiteSpace(_user.Text))
            {
                msg.AppendLine("The user is missing.");
                valid = false;
            }
            return valid;
        }
    }
}
