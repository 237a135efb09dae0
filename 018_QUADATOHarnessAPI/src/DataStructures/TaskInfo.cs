using System.Linq;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.DataStructures
{
    using Designer = QUADATO.Harness.API.Projects.Documents.Designer; // here, not at the top: 021's namespace QUADATO.Harness.Designer would hide it
    /// <summary>
    /// Information about a task.
    /// </summary>
    public class TaskInfo
    {
        internal string Id;

        /// <summary>
        /// Designer document.
        /// </summary>
        protected Designer _designer;

        private readonly string _occurrenceId;

        /// <summary>
        /// The message.
        /// </summary>
        protected string _message;

        /// <summary>
        /// Gets the name of the object that caused the task.
        /// </summary>
        /// <value>
        /// The name of the object.
        /// </value>
        public string ObjectName { get; }

        /// <summary>
        /// Gets the occurrence to which the task relates (only for occurrence tasks).
        /// </summary>
        /// <value>
        /// The occurrence or null if not available for this task.
        /// </value>
        public I3DOccurrence Occurrence
        {
            get
            {
                // Tasks that are not occurrence tasks have no occurrence ID and return null
                // without checking whether the designer is open.
                if (string.IsNullOrEmpty(this._occurrenceId))
                {
                    return null;
                }

                if (!this._designer.IsOpened)
                {
                    throw new FileClosedException("Designer is closed.");
                }

                // Returns null if the occurrence was removed since the task was read, or if it
                // does not implement I3DOccurrence.
                return this._designer.GetAllOccurrences().FirstOrDefault(o => o.ID == this._occurrenceId) as I3DOccurrence;
            }
        }

        /// <summary>
        /// Gets/sets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public string Message
        {
            get => this._message;

            protected set => this.EditMessage(value);
        }

        /// <summary>
        /// Gets a value indicating whether this task is resolvable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this task is resolvable; otherwise, <c>false</c>.
        /// </value>
        public bool IsResolvable { get; }

        /// <summary>
        /// Gets a value indicating whether this task is resolved.
        /// </summary>
        /// <value>
        /// <c>true</c> if this task is resolved; otherwise, <c>false</c>.
        /// </value>
        public bool IsResolved { get; }

        /// <summary>
        /// Gets the type of the task.
        /// </summary>
        /// <value>
        /// The type of the task.
        /// </value>
        public ApiTaskType Type { get; }

        internal TaskInfo(Core.Tasks.TaskInfo task, Designer designer)
        {
            // This ID is a hash string of the core task. EditMessage uses it through TaskFactory
            // to look the task up again.
            Id = task.GetHashString();
            ObjectName = task.Entity;
            this._message = task.Message;
            IsResolvable = task.IsResolvable;
            // IsResolvable and IsResolved are captured at construction and do not follow later
            // changes to the task.
            IsResolved = task.Resolved;
            Type = (QUADATO.Harness.API.Common.Enums.ApiTaskType)task.Type;
            if (task is OccTaskInfo occTask)
            {
                this._occurrenceId = occTask.OccurrenceId;
            }

            this._designer = designer;
        }

        private void EditMessage(string newMessage)
        {
            if (!this._designer.IsOpened)
            {
                throw new FileClosedException("Designer is closed.");
            }

            var org = this._designer.HpdAccessBegin(ApiDataReaderRequest.Full);

            // The core task is looked up again on every edit, so a task that has disappeared since
            // construction causes OperationFailedException.
            var task = TaskFactory.GetHarnessTaskInfo(this, org);
            if (task == null)
            {
                throw new OperationFailedException("Task (ID=" + Id + ") not found in the designer.");
            }

            task.Message = newMessage;
            // The document is notified only after the core message has changed. The local copy is
            // updated last, so it stays unchanged if anything earlier throws.
            org.OnDataModified(new DocChangedEventArg(null));

            this._message = newMessage;
        }
    }
}
