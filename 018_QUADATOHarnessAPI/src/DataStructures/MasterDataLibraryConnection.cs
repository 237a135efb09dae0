using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Provides connection data for connecting to master data library.
    /// </summary>
    public class MasterDataLibraryConnection : BaseSqlLibraryConnection
    {
        /// <summary>
        /// Creates instance of <see cref="MasterDataLibraryConnection"/> class. 
        /// </summary>
        /// <param name="server">Name of SQL server.</param>
        /// <param name="database">Name of SQL database</param>
        /// <param name="windowsAuthentication">Determinate method of connection.</param>
        public MasterDataLibraryConnection(string server, string database, bool windowsAuthentication) : base(server, database,windowsAuthentication)
        {
        }

        /// <summary>
        /// Creates instance of <see cref="MasterDataLibraryConnection"/> class. 
        /// </summary>
        /// <param name="server">Name of SQL server.</param>
        /// <param name="database">Name of SQL database</param>
        /// <param name="userName">Login for SQL authentification.</param>
        /// <param name="password">Password for SQL authentification.</param>
        public MasterDataLibraryConnection(string server, string database, string userName = null, string password = null) :
            base(server, database, userName, password)
        {
        }

        /// <inheritdoc/>
        protected override string PluginName => @"LibrarySystem.MasterData.Internal";

        /// <summary>
        /// Rebuilds the wrapper from an existing master data connection, as created by
        /// BaseLibraryConnection.CreateConnection.
        /// </summary>
        internal MasterDataLibraryConnection(QUADATO.Harness.Core.Library.Connection c) : base(c)
        {
        }

        /// <summary>
        /// This type writes nothing back to the connection file, so its settings on disk stay as
        /// they were.
        /// </summary>
        internal override void ResaveConnection()
        {
        }
    }
}
