using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Tasks;
using QUADATO.Harness.AppCore.Tasks;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using Xunit;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// The designer's task view: processing the task list drops the checks whose fault is gone, keeps a gone
    /// error as resolved (struck out), keeps the entries still actual and adds what the searcher finds.
    /// </summary>
    public class TaskViewTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "h019task_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            FlexProject.CurrentProject = null;
            try { Directory.Delete(_dir, true); } catch { }
        }

        /// <summary>A check whose fault is gone.</summary>
        private class GoneTask : TaskInfo
        {
            public GoneTask(TASK_TYPE type, string msg) : base(type, msg) { IsResolvable = true; }
            public override bool IsActual() => false;
        }

        private class OneTaskSearcher : ITaskSearcher
        {
            public List<TaskInfo> DoSearch(FlexBaseOrganizer org, TASK_TYPE filter, List<string> customFilter)
                => new List<TaskInfo> { new TaskInfo(TASK_TYPE.INFO, "found") };
        }

        [Fact]
        public void ProcessingDropsGoneChecksKeepsGoneErrorsResolvedAndAddsFoundTasks()
        {
            var project = FlexProject.CreateProject(_dir, "P", null);
            var designer = new FlexWorkdesk("D", project);
            designer.Tasks.Add(new TaskInfo(TASK_TYPE.INFO, "still there"));
            designer.Tasks.Add(new GoneTask(TASK_TYPE.INFO, "gone info"));
            designer.Tasks.Add(new GoneTask(TASK_TYPE.ERROR, "gone error"));
            var controller = new TaskViewController(designer, new OneTaskSearcher()) { CmdInvoker = new CommandInvoker() };

            using (var form = new Form())
            {
                var view = new TaskView(controller) { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();

                view.ProcessTasks(false);

                Assert.Equal(new[] { "still there", "gone error", "found" }, designer.Tasks.Select(t => t.Message));
                var error = controller.TaskModels.Single(m => m.Info.Message == "gone error");
                Assert.True(error.IsResolved);
                Assert.False(error.Info.IsResolvable);
                Assert.NotNull(error.Style); // struck out
                Assert.All(controller.TaskModels, m => Assert.True(m.IsVisible));
            }
        }

        /// <summary>
        /// The user sorts the task list by its Entity column while a task names no entity: the list is ordered by
        /// entity (no entity first), and a second click on the header reverses the order.
        /// </summary>
        [Fact]
        public void TasksWithoutEntitySortByTheEntityColumnBothWays()
        {
            var project = FlexProject.CreateProject(_dir, "P", null);
            var designer = new FlexWorkdesk("D", project);
            designer.Tasks.Add(new TaskInfo(TASK_TYPE.INFO, "named") { Entity = "W1" });
            designer.Tasks.Add(new TaskInfo(TASK_TYPE.INFO, "unnamed"));
            var controller = new TaskViewController(designer, new OneTaskSearcher()) { CmdInvoker = new CommandInvoker() };
            // The view keeps the chosen sort between runs: here in the test's folder, not the user's.
            string uiValues = QUADATO.Harness.Primitives.Utils.UIFormSet.FilePath;
            QUADATO.Harness.Primitives.Utils.UIFormSet.FilePath = Path.Combine(_dir, "uiformset.xml");

            using (var form = new Form())
            try
            {
                var view = new TaskView(controller) { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();
                var grid = (C1.Win.C1FlexGrid.C1FlexGrid)view.Controls.Find("flexTask", true).Single();
                int col = grid.Cols["Entity"].Index;
                string[] Messages() => Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed)
                    .Select(r => ((TaskViewItemModel)grid.Rows[r].UserData).Info.Message).ToArray();

                // A click on the header sorts by that column, the other way from its current glyph.
                grid.Sort(C1.Win.C1FlexGrid.SortFlags.Ascending, col);
                Assert.Equal(new[] { "unnamed", "named" }, Messages());
                grid.Sort(grid.Cols[col].Sort == C1.Win.C1FlexGrid.SortFlags.Ascending ? C1.Win.C1FlexGrid.SortFlags.Descending : C1.Win.C1FlexGrid.SortFlags.Ascending, col);
                Assert.Equal(new[] { "named", "unnamed" }, Messages());
                Assert.Equal(C1.Win.C1FlexGrid.SortFlags.Descending, grid.Cols[col].Sort);
                grid.Sort(C1.Win.C1FlexGrid.SortFlags.Ascending, 0);
            }
            finally
            {
                QUADATO.Harness.Primitives.Utils.UIFormSet.FilePath = uiValues;
            }
        }
    }
}
