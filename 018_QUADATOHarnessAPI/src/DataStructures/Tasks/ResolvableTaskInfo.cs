using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.Core.Tasks;

namespace QUADATO.Harness.API.DataStructures.Tasks
{
    using Designer = QUADATO.Harness.API.Projects.Documents.Designer; // here, not at the top: 021's namespace QUADATO.Harness.Designer would hide it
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
