// The rest of ProjectSchemeSetting (DataModel.cs): the database id of the project whose scheme
// it reads, and the native function that gives it.
namespace Quadato.DorvaLix.DataModel
{
    public partial class ProjectSchemeSetting
    {
        /// <summary>ushort.MaxValue: no project database bound.</summary>
        private ushort m_DbID;
    }

    internal static unsafe partial class Module1
    {
        /// <summary>The database id of the project the handle belongs to.</summary>
        internal static ushort sca(BaseHandle* handle) => Module1.GetProjectId(handle);
    }
}
