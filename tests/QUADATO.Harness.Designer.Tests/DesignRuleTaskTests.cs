using System;
using System.IO;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Designer.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using Xunit;

namespace QUADATO.Harness.Designer.Tests
{
    /// <summary>
    /// A design-rule task on a design made to break the rule: two parts of one designer share a name.
    /// </summary>
    public class DesignRuleTaskTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "h021rule_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            FlexProject.CurrentProject = null;
            try { Directory.Delete(_dir, true); } catch { }
        }

        [Fact]
        public void DuplicateNameIsReportedUntilOnePartIsRenamed()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            var project = FlexProject.CreateProject(_dir, "P1", null);
            var designer = new FlexWorkspace("D1", project);
            var first = new OccFuse(designer) { Name = "F1" };
            var second = new OccFuse(designer) { Name = "F1" };
            designer.AddOccurrence(first);
            designer.AddOccurrence(second);

            var task = new TaskDuplicitOccurrenceNames("F1", designer);

            Assert.True(task.IsActual());
            Assert.Equal(2, task.IDForSelectSet.Count);
            second.Name = "F2";
            Assert.False(task.IsActual());
        }
    }
}
