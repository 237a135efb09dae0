using QUADATO.Harness.Core.Library;


namespace QUADATO.Harness.API.DataStructures.LibraryConnections
{
    /// <summary>
    /// This class should be replaced one of the inherited classes when one wants to load an XML/SQL 
    /// library into a project and once the library is not existing/connectable anymore.
    /// </summary>
    internal class NotAvailableConnection : BaseLibraryConnection
    {
        /// <summary>
        /// Keeps only the path, so the entry still names the connection file it stands for.
        /// </summary>
        internal NotAvailableConnection(string path)
        {
            ConnectionPath = path;
        }

        internal override bool TestPassword(string user, string password, bool remember)
        {
            // Every credential is rejected, because there is no library to check it against.
            return false;
        }

        /// <summary>
        /// Returns null, so callers must not pass the result on to the core unchecked.
        /// </summary>
        internal override QUADATO.Harness.Core.Library.Connection GetHarnessConnection(string userName, string password) => null;

        internal override void ResaveConnection() { }

    }
}
