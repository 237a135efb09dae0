using System.Collections.Generic;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Tasks
{
    /// <summary>
    /// interface for task searchers.
    /// </summary>
    public interface ITaskSearcher
    {
        /// <summary >
        /// TaskInfo objects of the given filter type are found in the given organizer.
        /// </summary>
        /// <param name = "org">Organizer that its objects are inspected for tasks.</param>
        /// <param name = "filter">The TASK_TYPE of the filter specifies subtasks or parent type tasks.</param>
        /// <param name = "customFilter">A list of subtasks that should be included in the search results.</param>
        List<TaskInfo> DoSearch(FlexBaseOrganizer org, TASK_TYPE filter, List<string> customFilter);
    }
}
