using QUADATO.Harness.Core.Constants;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    ///     Provides connection data for connecting to SQL library.
    /// </summary>
    public class SqlLibraryConnection : BaseSqlLibraryConnection
    {

        /// <summary>
        ///     Creates instance of <see cref="SqlLibraryConnection" /> class.
        /// </summary>
        /// <param name="server">Name of SQL server.</param>
        /// <param name="database">Name of SQL database</param>
        /// <param name="windowsAuthentication">Determinate method of connection.</param>
        public SqlLibraryConnection(string server, string database, bool windowsAuthentication) : base(server, database, windowsAuthentication)
        {
        }
        /// <summary>
        ///     Creates instance of <see cref="SqlLibraryConnection" /> class.
        /// </summary>
        /// <param name="server">Name of SQL server.</param>
        /// <param name="database">Name of SQL database</param>
        /// <param name="userName">Login for SQL authentification.</param>
        /// <param name="password">Password for SQL authentification.</param>
        public SqlLibraryConnection(string server, string database, string userName, string password) :
            base(server, database,userName, password)
        { }

        /// <inheritdoc />
        protected override string PluginName => @"STDProvider.Mssql.Internal";

        /// <summary>
        /// Rebuilds the wrapper from an existing SQL connection, as created by
        /// BaseLibraryConnection.CreateConnection.
        /// </summary>
        internal SqlLibraryConnection(QUADATO.Harness.Core.Library.Connection c) : base(c)
        {
        }

        /// <summary>
        /// Rewrites the SQL settings into the existing connection file rather than creating a new
        /// file, so ConnectionPath stays valid.
        /// </summary>
        internal override void ResaveConnection()
        {
            var c = QUADATO.Harness.Core.Library.Connection.LoadFromFile(ConnectionPath);
            // Clears every key first so that keys absent from the current settings do not survive
            // from the previous save.
            c.AditionalInfo.Clear();
            c.AditionalInfo[AdditionalInfoKeys.DbName] = Database;
            c.AditionalInfo[AdditionalInfoKeys.ServerName] = Server;
            // Null credentials are stored as empty strings, so a Windows-authenticated connection
            // still has both keys present.
            c.AditionalInfo[AdditionalInfoKeys.UserName] = _userName ?? string.Empty;
            c.AditionalInfo[AdditionalInfoKeys.Password] = _password ?? string.Empty;
            c.AditionalInfo[AdditionalInfoKeys.WinAuthentification] = WinAuthentication;
            c.Save();
        }
    }
}
