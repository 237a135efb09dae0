// Members of MergedConnection.
namespace Quadato.DorvaLix.DataModel
{
    public partial class MergedConnection
    {
        /// <summary>Creates the merged connection of the connection, in its project.</summary>
        public unsafe void Create(Connection connection)
        {
            if (connection == null)
            {
                throw new System.ArgumentNullException("connection");
            }
            this.createInternal(Module1.GetProjectId(connection.getHandle()));
            Module1.SetParent(this.getHandle(), connection.getHandle());
        }
    }
}
