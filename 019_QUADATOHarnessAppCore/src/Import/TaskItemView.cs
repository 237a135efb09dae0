using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.AppCore.Tasks;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Primitives.Grids.FlexGrid;

namespace QUADATO.Harness.AppCore.Import
{
    /// <summary>
    /// The result list of a wizard or an import (WizardBaseForm, frmImportWizard,
    /// CtrlProgressReport): one row per task of the run, its type image in the first data column
    /// and its message in the second (the callers save or copy that column).
    /// Rows follow the task list as tasks are added and removed.
    /// </summary>
    public class TaskItemView : UserControl
    {
        public FlexFlexGrid flexResults;
        private TaskList _tasks;

        public TaskItemView()
        {
            flexResults = new FlexFlexGrid
            {
                Dock = DockStyle.Fill,
                AllowEditing = false,
                ExtendLastCol = true,
                SelectionMode = SelectionModeEnum.ListBox,
            };
            flexResults.Cols.Count = 3;
            flexResults.Cols.Fixed = 1;
            flexResults.Rows.Count = 1;
            flexResults.Rows.Fixed = 1;
            flexResults.Cols[0].Width = 8;
            flexResults.Cols[1].Width = 24;
            flexResults.Cols[2].Caption = Singleton<LRS>.Instance["Message", "Message"];
            Controls.Add(flexResults);
        }

        /// <summary>Shows the tasks of the list and follows its changes from now on.</summary>
        public void SetUp(TaskList tasks)
        {
            if (_tasks != null)
            {
                _tasks.TaskAdded -= Tasks_Changed;
                _tasks.TaskRemoved -= Tasks_Changed;
            }
            _tasks = tasks;
            if (_tasks != null)
            {
                _tasks.TaskAdded += Tasks_Changed;
                _tasks.TaskRemoved += Tasks_Changed;
            }
            Reload();
        }

        private void Tasks_Changed(object sender, EventArgs<TaskInfo> e)
        {
            if (_tasks != null && _tasks.Silent)
                return;
            if (InvokeRequired)
                BeginInvoke(new Action(Reload));
            else
                Reload();
        }

        private void Reload()
        {
            flexResults.BeginUpdate();
            try
            {
                int fixedRows = flexResults.Rows.Fixed;
                flexResults.Rows.Count = fixedRows + (_tasks?.Count ?? 0);
                for (int i = 0; i < (_tasks?.Count ?? 0); i++)
                {
                    TaskInfo task = _tasks[i];
                    int row = fixedRows + i;
                    flexResults.Rows[row].UserData = task;
                    flexResults[row, flexResults.Cols.Fixed] = TaskImageHolder.Instance.GetImage(task.Type);
                    flexResults[row, flexResults.Cols.Fixed + 1] = task.Message ?? string.Empty;
                }
            }
            finally
            {
                flexResults.EndUpdate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _tasks != null)
            {
                _tasks.TaskAdded -= Tasks_Changed;
                _tasks.TaskRemoved -= Tasks_Changed;
                _tasks = null;
            }
            base.Dispose(disposing);
        }
    }
}
