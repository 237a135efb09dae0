using System;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Core.Tasks
{
    /// <summary>
    /// One entry of a document's task list (the design-rule checks, import reports and user tasks):
    /// its kind, the entity it is about, a message and whether it can be resolved. The checks derive
    /// from it and override IsActual (is the fault still there), Execute (resolve it) and GetHashString
    /// (the key that tells two entries apart).
    /// </summary>
    [Serializable]
    public class TaskInfo
    {
        private StringList _idForSelectSet = new StringList();

        /// <summary>
        /// Set by a task while the task list is processed when resolving it may have changed whether
        /// other tasks are still actual; the processing then runs another pass.
        /// </summary>
        [NonSerialized]
        public static bool ForceActualFlag;

        public TaskInfo()
        {
        }

        public TaskInfo(TASK_TYPE type, string msg)
            : this(type, msg, false)
        {
        }

        /// <summary>A task whose message is the format filled with the arguments (ComposeMessage).</summary>
        public TaskInfo(TASK_TYPE type, string format, params object[] args)
            : this(type, ComposeMessage(format, args), false)
        {
        }

        public TaskInfo(TASK_TYPE type, string msg, bool editable)
        {
            Type = type;
            Message = msg;
            Editable = editable;
        }

        public TASK_TYPE Type { get; set; }

        public string Message { get; set; }

        /// <summary>Name of the entity (occurrence, part, ...) the task is about.</summary>
        public string Entity { get; set; }

        /// <summary>Whether the user may edit the message in the task view.</summary>
        public bool Editable { get; set; }

        /// <summary>Whether Execute can resolve the task.</summary>
        public bool IsResolvable { get; set; }

        public bool Resolved { get; set; }

        /// <summary>
        /// Whether the task is saved with the document (and its removal changes the document). Only user
        /// tasks are; the checks are found again by searching.
        /// </summary>
        public virtual bool PersistentTask
        {
            get { return false; }
        }

        /// <summary>IDs of the objects selected in the document when the task is acted on.</summary>
        public virtual StringList IDForSelectSet
        {
            get { return _idForSelectSet; }
            set { _idForSelectSet = value ?? new StringList(); }
        }

        /// <summary>
        /// Whether the fault the task reports is still there. A plain entry stays until it is removed.
        /// </summary>
        public virtual bool IsActual()
        {
            return true;
        }

        /// <summary>
        /// Resolves the task through the invoker; true when something was done. A plain entry has nothing
        /// to do.
        /// </summary>
        public virtual bool Execute(CommandInvoker ci)
        {
            return false;
        }

        public virtual void OnDoubleClick(CommandInvoker ci)
        {
        }

        /// <summary>
        /// The key that tells two tasks apart (a search does not add a task whose key is listed already).
        /// </summary>
        public virtual string GetHashString()
        {
            return Type.ToString() + Entity + Message;
        }

        /// <summary>
        /// A copy of the same class (Clone_CreateInstance) with the values copied by FillClone.
        /// </summary>
        public object Clone()
        {
            TaskInfo instance = Clone_CreateInstance();
            FillClone(instance);
            return instance;
        }

        protected virtual TaskInfo Clone_CreateInstance()
        {
            return new TaskInfo();
        }

        protected virtual void FillClone(TaskInfo instance)
        {
            instance.Type = Type;
            instance.Message = Message;
            instance.Entity = Entity;
            instance.Editable = Editable;
            instance.IsResolvable = IsResolvable;
            instance.Resolved = Resolved;
            instance._idForSelectSet = _idForSelectSet.Clone();
        }

        /// <summary>
        /// The message from a (localized) format and its arguments; a null format gives an empty message.
        /// </summary>
        public static string ComposeMessage(string format, params object[] args)
        {
            if (format == null)
                return string.Empty;
            return args == null || args.Length == 0 ? format : string.Format(format, args);
        }

        public override string ToString()
        {
            return Message;
        }
    }
}
