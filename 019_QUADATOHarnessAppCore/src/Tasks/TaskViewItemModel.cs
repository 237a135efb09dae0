using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Binding;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core.Tasks;

namespace QUADATO.Harness.AppCore.Tasks
{
    /// <summary>
    /// One row of the task view (TaskView over FlexBinding): the task's type image, entity, a
    /// resolve button for resolvable tasks and the message, which the user may edit.
    /// The controller (TaskViewController) sets IsResolved, Message,
    /// Entity and IsVisible while it processes the tasks; resolved rows take TaskView's
    /// strike-out style.
    /// </summary>
    public class TaskViewItemModel : NotifyPropertyBase
    {
        private bool _isResolved;
        private bool _isVisible = true;

        public TaskViewItemModel(TaskInfo info)
        {
            Info = info;
            _isResolved = info.Resolved;
        }

        public TaskInfo Info { get; }

        [Reportable(null, "Controls", 0, Width = 24, AllowResize = false, AllowSorting = true)]
        public Image Image => TaskImageHolder.Instance.GetImage(Info.Type);

        [Reportable("Entity", "Controls", 1, AllowEditing = false, AllowSorting = true)]
        public string Entity
        {
            get { return Info.Entity; }
            set
            {
                Info.Entity = value;
                RaisePropertyChanged(nameof(Entity));
            }
        }

        /// <summary>The resolve button of a resolvable task (a click on it resolves the task).</summary>
        [Reportable(null, "Controls", 2, Width = 24, AllowResize = false, AllowSorting = true)]
        public Image Edit => Info.IsResolvable && !_isResolved ? Properties.Resources._16_ResolveTask : null;

        [Reportable("Message", "Message", 3, AllowEditing = true, AllowSorting = true)]
        public string Message
        {
            get { return Info.Message; }
            set
            {
                Info.Message = value;
                RaisePropertyChanged(nameof(Message));
            }
        }

        public bool IsResolved
        {
            get { return _isResolved; }
            set
            {
                _isResolved = value;
                RaisePropertyChanged(nameof(Style));
            }
        }

        /// <summary>Whether the task's type is among the types the view shows.</summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                RaisePropertyChanged(nameof(IsVisible));
            }
        }

        [ReportableRowStyle]
        public string Style => _isResolved ? TaskView.RESOLVEDSTYLE_ID : null;

        /// <summary>Lets the view refresh a column whose value follows the task (e.g. "Edit").</summary>
        public new void RaisePropertyChanged(string propertyName)
        {
            base.RaisePropertyChanged(propertyName);
        }
    }

    /// <summary>
    /// The models of a task list, one per task in the list's order, kept in step with the list
    /// (TaskAdded, TaskRemoved).
    /// </summary>
    public class TaskViewItemModelCollection<T> : ObservableCollection<T> where T : TaskViewItemModel
    {
        private readonly TaskList _tasks;

        public TaskViewItemModelCollection(TaskList tasks)
        {
            _tasks = tasks;
            if (_tasks == null)
                return;
            foreach (TaskInfo task in _tasks)
                Add(CreateModel(task));
            _tasks.TaskAdded += Tasks_TaskAdded;
            _tasks.TaskRemoved += Tasks_TaskRemoved;
        }

        private static T CreateModel(TaskInfo task)
        {
            return (T)new TaskViewItemModel(task);
        }

        private void Tasks_TaskAdded(object sender, EventArgs<TaskInfo> e)
        {
            if (e.Object == null)
                return;
            int index = _tasks.IndexOf(e.Object);
            var model = CreateModel(e.Object);
            if (index >= 0 && index <= Count)
                Insert(index, model);
            else
                Add(model);
        }

        private void Tasks_TaskRemoved(object sender, EventArgs<TaskInfo> e)
        {
            T model = this.FirstOrDefault(m => ReferenceEquals(m.Info, e.Object));
            if (model != null)
                Remove(model);
        }
    }
}
