/*
 * Describes an SQL library connection by server, database and authentication mode, and keeps these
 * settings in a connection file whose path becomes ConnectionPath. The public constructors write a
 * new file through CreateConnectionToSqlLibrary. The internal constructor rebuilds the state from
 * an already loaded connection's AditionalInfo. Later calls reload the file instead of keeping it
 * in memory: TestPassword and ChangeSavedPassword write credentials through SetUserAndPassword,
 * and GetHarnessConnection loads the file, fills blank credentials and adds flags. TestPassword
 * has to run before GetHarnessConnection, because only TestPassword sets the remember flag that
 * GetHarnessConnection reads.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Constants;
using Core = QUADATO.Harness.Core;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Class connection to SQL library
    /// </summary>
    public abstract class BaseSqlLibraryConnection : BaseLibraryConnection
    {
        /// <summary>
        /// The user name and password match what was given at construction or last written through
        /// SetUserAndPassword. Both are null after the Windows-authentication constructor.
        /// </summary>
        protected string _userName;
        internal string _password;
        /// <summary>
        /// Stays false until TestPassword stores the caller's choice.
        /// </summary>
        protected bool _rememberPswd;

        /// <summary>
        /// Gets the name of the sql library plugin.
        /// Necessary for creating the connection file and to correctly load the library provider.
        /// </summary>
        protected abstract string PluginName { get; }

        /// <summary>
        /// Gets server name
        /// </summary>
        public string Server { get; private set; }

        /// <summary>
        /// Gets database name
        /// </summary>
        public string Database { get; private set; }

        /// <summary>
        /// Gets true if windows authentification
        /// </summary>
        public bool WinAuthentication { get; private set; }

        /// <summary>
        /// Construct SQL library connection with win authentication
        /// </summary>
        /// <param name="server">Computer name where database is stored</param>
        /// <param name="database">Database name</param>
        /// <param name="windowsAuthentication">Windows authentication for access to DB</param>
        public BaseSqlLibraryConnection(string server, string database, bool windowsAuthentication)
        {
            Server = server;
            Database = database;
            WinAuthentication = windowsAuthentication;
            _userName = null;
            _password = null;
            // This runs during base construction, so the abstract PluginName is read before any
            // derived constructor body has run. An override must not depend on state that the
            // derived constructor sets.
            ConnectionPath = CreateConnectionToSqlLibrary(Server, Database, WinAuthentication);
        }

        /// <summary>
        /// Construct SQL library connection with authentication of MS SQL user
        /// </summary>
        /// <param name="server">Computer name where database is stored</param>
        /// <param name="database">Database name</param>
        /// <param name="userName">User name</param>
        /// <param name="password">Password</param>
        public BaseSqlLibraryConnection(string server, string database, string userName, string password)
        {
            Server = server;
            Database = database;
            WinAuthentication = false;
            _userName = userName;
            _password = password;
            // If either userName or password is null, the file gets two blank credentials,
            // although the fields keep the values passed here.
            ConnectionPath = CreateConnectionToSqlLibrary(Server, Database, WinAuthentication, _userName, _password);
        }

        internal BaseSqlLibraryConnection(Core.Library.Connection c) : base(c)
        {
            // Server, database and the authentication flag are read without checking that their
            // keys exist. User name and password are checked first and stay null when their keys
            // are missing.
            Server = c.AditionalInfo[AdditionalInfoKeys.ServerName].ToString();
            Database = c.AditionalInfo[AdditionalInfoKeys.DbName].ToString();
            WinAuthentication = (bool) c.AditionalInfo[AdditionalInfoKeys.WinAuthentification];
            if (c.AditionalInfo.ContainsKey(AdditionalInfoKeys.UserName))
                _userName = c.AditionalInfo[AdditionalInfoKeys.UserName].ToString();
            if (c.AditionalInfo.ContainsKey(AdditionalInfoKeys.Password))
                _password = c.AditionalInfo[AdditionalInfoKeys.Password].ToString();
        }

        /// <summary>
        /// Change password saved in connection file
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="newPassword">New password</param>
        public void ChangeSavedPassword(string userName, string newPassword)
        {
            SetUserAndPassword(userName, newPassword);
        }

        /// <summary>
        /// Under Windows authentication nothing is checked or saved. Otherwise the user name and
        /// the password must each come from the stored field or the argument. The file is written
        /// only when remember is set, and a user name argument takes precedence over the stored
        /// one. The method either throws ArgumentException or returns true.
        /// </summary>
        internal override bool TestPassword(string userName, string password, bool remember)
        {
            if (WinAuthentication) return true;
            if (string.IsNullOrEmpty(_userName) && string.IsNullOrEmpty(userName))
                throw new ArgumentException("Argument userName must be filled.");
            if (string.IsNullOrEmpty(_password) && string.IsNullOrEmpty(password))
                throw new ArgumentException("Argument password must be filled.");
            _rememberPswd = remember;
            if (remember)
                SetUserAndPassword(string.IsNullOrEmpty(userName) ? _userName : userName, password);
            return true;
        }

        internal override Core.Library.Connection GetHarnessConnection(string userName, string password)
        {
            // The file is reloaded on every call, so credentials saved by SetUserAndPassword are
            // picked up. Non-empty stored values win and the arguments only fill blanks. For
            // example, a file with user "sa" and an empty password keeps "sa" and takes the
            // password argument.
            var connection = Core.Library.Connection.LoadFromFile(ConnectionPath);
            if (!WinAuthentication)
            {
                if (connection.AditionalInfo[AdditionalInfoKeys.UserName].ToString().Equals(string.Empty))
                    connection.AditionalInfo[AdditionalInfoKeys.UserName] = userName;
                if (connection.AditionalInfo[AdditionalInfoKeys.Password].ToString().Equals(string.Empty))
                    connection.AditionalInfo[AdditionalInfoKeys.Password] = password;
            }

            // NoSave is written only when remember is false, and then it is set to true.
            if (!_rememberPswd)
                connection.AditionalInfo[AdditionalInfoKeys.NoSave] = true;
            // NoGui is added only when it is absent, so a value already in the file is left
            // unchanged.
            if (!connection.AditionalInfo.ContainsKey(AdditionalInfoKeys.NoGui))
                connection.AditionalInfo.Add(AdditionalInfoKeys.NoGui, true);
            return connection;
        }

        /// <summary>
        /// The fields are updated only after Save returns, so if loading or saving throws they keep
        /// their previous values.
        /// </summary>
        private void SetUserAndPassword(string userName, string password)
        {
            var connection = Core.Library.Connection.LoadFromFile(ConnectionPath);
            connection.AditionalInfo[AdditionalInfoKeys.UserName] = userName;
            connection.AditionalInfo[AdditionalInfoKeys.Password] = password;
            connection.Save();
            _userName = userName;
            _password = password;
        }

        private string CreateConnectionToSqlLibrary(string serverName, string databaseName, bool windowsAuthentication,
            string userName = null, string password = null)
        {
            try
            {
                // Credentials are stored as a pair. With Windows authentication, or when either
                // value is null, both become empty; for example, user "sa" with a null password is
                // saved as two empty strings.
                if (windowsAuthentication || userName == null || password == null)
                {
                    userName = string.Empty;
                    password = string.Empty;
                }

                var conn = new Core.Library.Connection("QUADATO.Harness.StdProviders.dll", PluginName)
                {
                    Description = $"{databaseName}@{serverName}",
                };
                // Database and server are joined with no separator, so "Parts" and "SRV01" give
                // "PartsSRV01", and the same pair always produces the same file name.
                var name = $"{databaseName}{serverName}";
                conn.FileName = name.ToValidFileName();
                conn.AditionalInfo[AdditionalInfoKeys.DbName] = databaseName;
                conn.AditionalInfo[AdditionalInfoKeys.ServerName] = serverName;
                conn.AditionalInfo[AdditionalInfoKeys.UserName] = userName;
                conn.AditionalInfo[AdditionalInfoKeys.Password] = password;
                conn.AditionalInfo[AdditionalInfoKeys.WinAuthentification] = windowsAuthentication;

                conn.Save();
                return conn.Path;
            }
            catch (System.Exception e)
            {
                // Any failure while building or saving goes through ExceptionResolver, and the
                // exception it returns is thrown in its place.
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }
    }
}
