using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.DataStructures.Tasks;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.ProjectCore;
using System.Linq;

namespace QUADATO.Harness.API.Internal.Factories
{
    using Designer = QUADATO.Harness.API.Projects.Documents.Designer; // here, not at the top: 021's namespace QUADATO.Harness.Designer would hide it
    /// <summary>
    /// Class <see cref="TaskFactory"/> contains methods for creating
    /// <see cref="TaskInfo"/> from Harness <see cref="TaskInfo"/> and
    /// <see cref="Core.Tasks.TaskInfo"/> from <see cref="TaskInfo"/>.
    /// </summary>
    internal static class TaskFactory
    {
        #region Methods

        /// <summary>
        /// Create instance of <see cref="TaskInfo"/>.
        /// </summary>
        /// <param name="taskInfo">Harness instance of <see cref="Core.Tasks.TaskInfo"/></param>.
        /// <param name="designer">Instance of <see cref="Designer"/>.</param>
        /// <returns>Instance of <see cref="TaskInfo"/></returns>
        internal static TaskInfo GetApiTaskInfo(Core.Tasks.TaskInfo taskInfo, Projects.Documents.Designer designer)
        {
            // The custom task check comes first because custom tasks may also be resolvable and
            // should still get the user-defined wrapper.
            if (taskInfo is Core.Tasks.CustomTaskInfo customTaskInfo)
            {
                return new UserDefinedTaskInfo(customTaskInfo, designer);
            }
            else if (taskInfo.IsResolvable)
            {
                return new ResolvableTaskInfo(taskInfo, designer);
            }
            else
            {
                return new TaskInfo(taskInfo, designer);
            }
        }

        /// <summary>
        /// Create instance of <see cref="TaskInfo"/>.
        /// </summary>
        /// <param name="taskInfo">Harness instance of <see cref="Core.Tasks.TaskInfo"/></param>.
        /// <param name="designer">Harness instance of <see cref="FlexDesigner"/>.</param>
        /// <returns>Instance of <see cref="TaskInfo"/></returns>
        internal static Core.Tasks.TaskInfo GetHarnessTaskInfo(TaskInfo taskInfo, FlexDesigner designer)
        {
            if (designer == null)
            {
                return null;
            }

            Core.Tasks.TaskList taskList = designer.Tasks;
            if (taskList == null)
            {
                return null;
            }

            // API tasks are matched to core tasks by hash string compared with the API Id; null is
            // returned if nothing matches.
            return taskList.FirstOrDefault(t => t.GetHashString() == taskInfo.Id);
        }
        #endregion
    }
}
