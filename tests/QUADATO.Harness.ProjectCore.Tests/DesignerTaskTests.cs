using QUADATO.Harness.Core.Tasks;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>A designer's task list is saved with it: the user's own tasks come back when it is reopened, the checks' tasks do not.</summary>
    public class DesignerTaskTests
    {
        [Fact]
        public void UserTasksAreSavedAndReadBackWithTheDesigner()
        {
            using (var h = new DesignedHarness())
            {
                h.Designer.Tasks.Add(new CustomTaskInfo("check the clips"));
                h.Designer.Tasks.Add(new TaskInfo(TASK_TYPE.ERROR, "wire too long"));

                var designer = h.WriteAndReopenDesigner();

                var user = Assert.IsType<CustomTaskInfo>(Assert.Single(designer.Tasks));
                Assert.Equal("check the clips", user.Message);
            }
        }
    }
}
