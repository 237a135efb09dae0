using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.EPIS.Base;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.AppCore
{
    /// <summary>
    /// Interface between EPIS and its dependency on the open project.
    /// </summary>
    [IoCRegister(typeof(IEpisProjectService), LifeDefinition.Transient)]
    public class EpisProjectService : IEpisProjectService
    {
        /// <returns>The name of the current project.</returns>
        public string GetCurrentProject()
        {
            // Falls back to an empty string rather than null, so callers always get a usable name
            // even when no project is open.
            string currentProject = string.Empty;

            if (FlexProject.CurrentProject != null)
            {
                currentProject = FlexProject.CurrentProject.Name;
            }

            return currentProject;
        }
    }
}
