using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.Core.Tasks;

namespace QUADATO.Harness.API.DataStructures.Tasks
{
    using Designer = QUADATO.Harness.API.Projects.Documents.Designer; // here, not at the top: 021's namespace QUADATO.Harness.Designer would hide it
    /// <summary>
    /// Provides access to user defined task information.
    /// </summary>
    public class UserDefinedTaskInfo : ResolvableTaskInfo
    {
        internal UserDefinedTaskInfo(CustomTaskInfo task, Designer designer)
            : base(task, designer)
        {

        }

        /// <summary>
        /// Gets or sets the task user message.
        /// </summary>
        public new string Message
        {
            // Hides the inherited Message to make it settable for user defined tasks.
            get => base.Message;
            set => base.Message = value;
        }
    }
}
