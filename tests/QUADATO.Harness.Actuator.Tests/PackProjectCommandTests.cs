using System.IO;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>
    /// Packing the current project with its designer (CmdPackProject through the command invoker), then
    /// unpacking the package elsewhere (CmdUnpackProject): the unpacked project opens with the designer.
    /// </summary>
    [Collection("FlexProject")]
    public class PackProjectCommandTests
    {
        [Fact]
        public void PackedProjectIsUnpackedWithItsDesigner()
        {
            using (var h = new DesignedHarness())
            {
                Assert.True(h.Designer.Write());
                Assert.Null(h.Project.Lock());
                h.Project.SaveProject();
                var invoker = new CommandInvoker();
                var pack = new CmdPackProject(h.Dir, "");

                invoker.ExecuteCommand(pack);

                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, pack.Status);
                string packed = Path.Combine(h.Dir, "PH.hxzproj");
                Assert.True(File.Exists(packed));
                string work = Path.Combine(h.Dir, "unpacked");
                Directory.CreateDirectory(work);
                var unpack = new CmdUnpackProject(packed, work, OverwriteMode.AskOverwrite, false, false, true, null);
                invoker.ExecuteCommand(unpack);
                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, unpack.Status);

                FlexProject.CurrentProject = null;
                SelfControler<FlexProject>.ClearAllHashes();
                SelfControler<BaseOccurrence>.ClearAllHashes();
                var project = FlexProject.OpenProject(unpack.ExtractedProjectPath);
                var designer = project.GetVariantDocuments<FlexWorkspace>(project.GetAllDocuments<FlexVariant>().Single()).Single();
                Assert.True(designer.Read(DataReaderRequest.Full));
                Assert.Equal(2, designer.GetOrganizerOccurrences().OfType<OccConnector>().Count());
            }
        }
    }
}
