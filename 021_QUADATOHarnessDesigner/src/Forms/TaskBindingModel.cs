/*
 * Wraps a TaskInfo for data binding: the task type becomes an image from TaskImageHolder, the
 * entity appears as Obj and the message as Description, each marked Reportable, two with name and
 * category arguments.
 */
using System;
using System.Drawing;
using System.Windows;

using QUADATO.Harness.AppCore.Tasks;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Binding;
using QUADATO.Harness.Core.Tasks;

namespace QUADATO.Harness.Designer.Forms
{
    public class TaskBindingModel : NotifyPropertyBase
    {
        private readonly TaskInfo _task;

        public TaskBindingModel(TaskInfo task)
        {
            _task = task;
        }

        [Reportable]
        public Image Type => TaskImageHolder.Instance.GetImage(_task.Type);

        [Reportable("Obj", "Library")]
        public string Obj => _task.Entity;

        [Reportable("Name", "Library")]
        public string Description => _task.Message;
    }
}
