using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;

namespace QUADATO.Harness.Core.Tasks
{
    /// <summary>
    /// The tasks of a document. Every added or removed task is reported (TaskAdded, TaskRemoved);
    /// Silent marks a batch of changes, so a view can stop repainting between BeginSilent and EndSilent.
    /// </summary>
    public class TaskList : Collection<TaskInfo>
    {
        private bool _silent;

        public TaskList()
        {
        }

        public TaskList(IEnumerable<TaskInfo> tasks)
        {
            if (tasks == null)
                return;
            foreach (TaskInfo task in tasks)
                Add(task);
        }

        public event EventHandler<EventArgs<TaskInfo>> TaskAdded;

        public event EventHandler<EventArgs<TaskInfo>> TaskRemoved;

        /// <summary>Raised when Silent turns on.</summary>
        public event EventHandler BeginSilent;

        /// <summary>Raised when Silent turns off.</summary>
        public event EventHandler EndSilent;

        /// <summary>
        /// Batch mode; BeginSilent/EndSilent are raised only when the value changes, so nested batches
        /// give one pair.
        /// </summary>
        public bool Silent
        {
            get { return _silent; }
            set
            {
                if (_silent == value)
                    return;
                _silent = value;
                if (value)
                    BeginSilent?.Invoke(this, EventArgs.Empty);
                else
                    EndSilent?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets Silent for a using block and puts the old value back when the block ends.
        /// </summary>
        public UsingSetter<bool> Silent_Using(bool silent)
        {
            return UsingSetter<bool>.Set(silent, () => Silent, v => Silent = v);
        }

        protected override void InsertItem(int index, TaskInfo item)
        {
            base.InsertItem(index, item);
            TaskAdded?.Invoke(this, new EventArgs<TaskInfo>(item));
        }

        protected override void SetItem(int index, TaskInfo item)
        {
            TaskInfo old = this[index];
            base.SetItem(index, item);
            TaskRemoved?.Invoke(this, new EventArgs<TaskInfo>(old));
            TaskAdded?.Invoke(this, new EventArgs<TaskInfo>(item));
        }

        protected override void RemoveItem(int index)
        {
            TaskInfo old = this[index];
            base.RemoveItem(index);
            TaskRemoved?.Invoke(this, new EventArgs<TaskInfo>(old));
        }

        protected override void ClearItems()
        {
            var old = new List<TaskInfo>(this);
            base.ClearItems();
            foreach (TaskInfo task in old)
                TaskRemoved?.Invoke(this, new EventArgs<TaskInfo>(task));
        }
    }

    /// <summary>
    /// The form in which a document stores its (persistent) tasks: a plain serializable list.
    /// </summary>
    [Serializable]
    public class TaskListOld
    {
        private readonly List<TaskInfo> _tasks = new List<TaskInfo>();

        public void Add(TaskInfo task)
        {
            _tasks.Add(task);
        }

        public IEnumerable<TaskInfo> Iterator
        {
            get { return _tasks; }
        }
    }
}
