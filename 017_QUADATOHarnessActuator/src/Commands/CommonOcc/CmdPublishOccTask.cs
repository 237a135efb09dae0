/*
 * Wraps adding one task to a task list as an undoable, non-repeatable command. Execute stops
 * through Break when either reference is missing; otherwise Redo appends the task and Finish is
 * called. Undo takes the task back out. The nested Data pairs the list and the task so both can be
 * passed through a single untyped value.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using System;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{

    public class CmdPublishOccTask : BasePointCommand
    {
        /// <summary>
        /// Carries both references through one object slot; the factory's PublishTask case unpacks
        /// them through the TaskList and Task properties.
        /// </summary>
        public class Data : Tuple<TaskList, OccTaskInfo>
        {
            public TaskList TaskList { get { return Item1; } }
            public OccTaskInfo Task { get { return Item2; } }
            public Data(TaskList tlist, OccTaskInfo task) : base(tlist, task) { }
        }
        protected OccTaskInfo _task;
        TaskList _taskList;

        public CmdPublishOccTask(TaskList taskList, OccTaskInfo task) : base()
        {
            _task = task;
            _taskList = taskList;
            _repeatable = false;
        }

        public override void Execute()
        {
            base.Execute();

            // A missing list or task ends the command through Break before Redo, so the list is
            // left untouched and Finish is not reached.
            if (_taskList == null || _task == null)
            {
                this.Break();
                return;
            }

            Redo();
            this.Finish();
        }

        public override void Redo()
        {
            base.Redo();
            _taskList.Add(_task);
        }

        public override void Undo()
        {
            // Undo removes the task first and then calls the base, the reverse of the order Redo
            // uses.
            _taskList.Remove(_task);
            base.Undo();
        }

        public override object Clone()
        {
            return null;
        }

    }
}
