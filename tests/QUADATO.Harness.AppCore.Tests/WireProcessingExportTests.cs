using QUADATO.Harness.AppCore.Import;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport;
using Xunit;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// The wire-processing export's progress page starts the export only behind the machine's licence: the
    /// licence client stand-in refuses, so the page lists one error and exports nothing.
    /// </summary>
    public class WireProcessingExportTests
    {
        private class ProgressPage : CtrlProgressReport
        {
            public TaskList Tasks => _tasks;
        }

        [Fact]
        public void ExportIsRefusedWithoutTheMachineLicence()
        {
            using (var page = new ProgressPage())
            {
                page.StartExport(new WCRConfig { MachineType = WCRMachineType.Metzner });

                var task = Assert.Single(page.Tasks);
                Assert.Equal(TASK_TYPE.ERROR, task.Type);
                // The licence message, not the failure of an export that ran.
                Assert.Equal(Singleton<LRS>.Instance["Core", "licence_toomanyusers", "No license"], task.Message);
            }
        }
    }
}
