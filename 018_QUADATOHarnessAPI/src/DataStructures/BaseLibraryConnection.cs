using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Base class for all libraries connections.
    /// Libraries connection is <see langword="class"/> that specified how to connect to library (XML or SQL) and in case of SQL - how to authorize on connection.
    /// </summary>
    /// <seealso cref="SqlLibraryConnection"/>
    /// <seealso cref="XmlLibraryConnection"/>
    public abstract class BaseLibraryConnection
    {
        private const string _xmlProviderName = @"STDProvider.XML.Internal";
        private const string _sqlProviderName = @"STDProvider.Mssql.Internal";
        private const string _cpmProviderName = @"LibrarySystem.MasterData.Internal";

        /// <summary>
        /// Path to connection (.hxconn file).
        /// </summary>
        public string ConnectionPath { get; protected set; }

        /// <summary>
        /// Keeps only the file path; each derived class reads its own provider-specific settings
        /// from the connection.
        /// </summary>
        internal BaseLibraryConnection(QUADATO.Harness.Core.Library.Connection c) 
        {
            ConnectionPath = c.Path;
        }
        /// <summary>
        /// Used by wrappers that set ConnectionPath themselves after creating or locating the
        /// connection file.
        /// </summary>
        internal BaseLibraryConnection()
        {
        }

        /// <summary>
        /// Chooses the wrapper type from the provider name stored in the connection. An unknown
        /// provider name returns null, so callers must handle a null result.
        /// </summary>
        internal static BaseLibraryConnection CreateConnection(QUADATO.Harness.Core.Library.Connection connection)
        {
            // The names must match the provider constants exactly; the comparison is ordinal and
            // case-sensitive.
            switch (connection.ProviderName.Name)
            {
                case _xmlProviderName:
                    return new XmlLibraryConnection(connection);
                case _sqlProviderName:
                    return new SqlLibraryConnection(connection);
                case _cpmProviderName:
                    return new MasterDataLibraryConnection(connection);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns true when the supplied credentials are accepted for this connection;
        /// implementations may throw instead of returning false.
        /// </summary>
        internal abstract bool TestPassword(string user, string password, bool remember);
        /// <summary>
        /// Builds the connection object handed to the harness core, with any credentials this
        /// connection needs filled in.
        /// </summary>
        internal abstract QUADATO.Harness.Core.Library.Connection GetHarnessConnection(string userName, string password);
        /// <summary>
        /// Writes this wrapper's current settings back to the connection file at ConnectionPath.
        /// </summary>
        internal abstract void ResaveConnection();
    }
}
