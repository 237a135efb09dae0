using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Core.Tasks
{
    /// <summary>
    /// A task the user writes: its message is editable, it is saved with the document and the user
    /// marks it resolved.
    /// </summary>
    [Serializable]
    public class CustomTaskInfo : TaskInfo
    {
        public CustomTaskInfo()
            : this(string.Empty)
        {
        }

        public CustomTaskInfo(string message)
            : base(TASK_TYPE.CUSTOM, message, true)
        {
            IsResolvable = true;
        }

        /// <summary>The text a new user task starts with.</summary>
        public static string DefaultTextLrs
        {
            get { return Singleton<LRS>.Instance["Designer", "user_task", "User task"]; }
        }

        public override bool PersistentTask
        {
            get { return true; }
        }

        protected override TaskInfo Clone_CreateInstance()
        {
            return new CustomTaskInfo();
        }
    }
}
