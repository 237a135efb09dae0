/*
 * Runs the auto-attach-parts wizard as a modal dialog and ends the command with Finish on OK or
 * Break otherwise, then requests a UI refresh. The wizard gets this command, and each output line
 * the base writes is also added to the wizard's message list. After base task processing,
 * attached-part tasks go to the task view when one was supplied.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.AppCore.Tasks;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Designer.Forms;
using System.Windows.Forms;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Designer.Commands
{
    public class CmdD3DAutoAttachParts : CmdD3DAutoAttachPartsBase
    {
        private TaskList _outtasks;
        private TaskView _taskView;

        private frmWizAutoAttachParts _wiZZ;

        public CmdD3DAutoAttachParts(FlexBaseOrganizer organizer, TaskList outtasks, TaskView taskView)
            : base(organizer)
        {
            _outtasks = outtasks;
            _taskView = taskView;
            _supressUI = false;
        }

        /// <summary>
        /// Выполнение команды
        /// </summary>		
        public override void Execute()
        {
            base.Execute();

            _wiZZ = new frmWizAutoAttachParts(this);
            // ShowDialog blocks until the wizard closes, so Finish or Break runs only after the
            // user leaves it.
            _wiZZ.ShowDialog();

            if (_wiZZ.DialogResult == DialogResult.OK)
                Finish();
            else
                Break();

            Singleton<EventProvider>.Instance.Invoke(NamedEvents.UI_RefreshNeeded);
        }

        public override void Dispose()
        {
            _outtasks = null;
            _taskView = null;

            base.Dispose();
        }

        protected override void WriteOutLine(string objName, string text, InformationType infoType)
        {
            base.WriteOutLine(objName, text, infoType);

            // Depends on Execute having created _wiZZ before the base writes output.
            _wiZZ.AddMessageItem(objName, text, infoType);
        }

        protected override void ProcessTasks()
        {
            base.ProcessTasks();
            // Dispose nulls _taskView, so this check skips the task view then; the flags pass
            // ADD_ATTACHED and MORE_ATTACHED together.
            if (_taskView != null)
                _taskView.ProcessTasks(TASK_TYPE.ADD_ATTACHED | TASK_TYPE.MORE_ATTACHED, null, false);
        }
    }
}
