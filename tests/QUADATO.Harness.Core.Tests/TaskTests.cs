using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Tasks;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    /// <summary>The task list of a designer: saving user tasks with the document and the batch mode of the list.</summary>
    public class TaskTests
    {
        [Fact]
        public void UserTasksAreSavedAndReadBackWithTheDocument()
        {
            // As FlexDesigner saves: only persistent tasks go into the stored list, then the list is rebuilt.
            var tasks = new TaskList { new CustomTaskInfo("check the clips"), new TaskInfo(TASK_TYPE.ERROR, "wire {0} too long", "W1") };
            var stored = new TaskListOld();
            foreach (var task in tasks.Where(t => t.PersistentTask))
                stored.Add(task);

            var loaded = new TaskList(((TaskListOld)FileManager.DeserializeObject(FileManager.SerializeObject(stored))).Iterator);

            var user = Assert.IsType<CustomTaskInfo>(Assert.Single(loaded));
            Assert.Equal("check the clips", user.Message);
            Assert.True(user.Editable);
            Assert.Equal("wire W1 too long", tasks[1].Message);
        }

        [Fact]
        public void NestedSilentBlocksGiveOnePairOfBatchEvents()
        {
            var tasks = new TaskList();
            var events = new List<string>();
            tasks.BeginSilent += (s, e) => events.Add("begin");
            tasks.EndSilent += (s, e) => events.Add("end");
            tasks.TaskAdded += (s, e) => events.Add("add " + e.Object.Message);

            using (tasks.Silent_Using(true))
            {
                using (tasks.Silent_Using(true))
                    tasks.Add(new TaskInfo(TASK_TYPE.INFO, "a"));
                Assert.True(tasks.Silent);
            }

            Assert.Equal(new[] { "begin", "add a", "end" }, events);
            Assert.False(tasks.Silent);
        }
    }
}
