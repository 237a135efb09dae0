// Members of Location.
namespace Quadato.DorvaLix.DataModel
{
    public partial class Location
    {
        /// <summary>Creates the location in the project at the place of the hierarchy, sorted by the properties.</summary>
        public unsafe void Create(Project oProject, Project.Hierarchy eHierarchy, string strProps, Project.LocationSortOrder eSort)
        {
            this.createInternal(Module1.GetProjectId(oProject.getHandle()));
            Module1.SetAttribute(this.getHandle(), "Hierarchy", eHierarchy);
            Module1.SetAttribute(this.getHandle(), "SortProperties", strProps ?? string.Empty);
            Module1.SetAttribute(this.getHandle(), "SortOrder", eSort);
        }
    }
}
