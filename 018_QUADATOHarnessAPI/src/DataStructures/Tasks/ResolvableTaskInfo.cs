using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.Core.Tasks;

namespace QUADATO.Harness.API.DataStructures.Tasks
{
    /// <summary>
    /// Representation of a resolvable task.
    /// </summary>
    public class ResolvableTaskInfo : TaskInfo
    {
        /// <summary>
        /// Adds no members of its own; it only marks the task as resolvable.
        /// </summary>
        internal ResolvableTaskInfo(Core.Tasks.TaskInfo taskInfo, Designer designer)
            : base(taskInfo, designer)
        {

        }
    }
}
