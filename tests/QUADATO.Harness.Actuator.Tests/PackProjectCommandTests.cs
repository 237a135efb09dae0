/*
 * Saves a project together with its designer and an attached document, packs it through
 * CmdPackProject, unpacks it under the name PH2 through CmdUnpackProject, then reopens the
 * unpacked project. Both commands run on one invoker, and each must finish successfully before the
 * next step uses its output path.
 */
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
    /// Packing the current project with its designer and an attached document (CmdPackProject through the command
    /// invoker), then unpacking the package elsewhere under another name (CmdUnpackProject): the unpacked project
    /// takes that name, holds the attached document and opens with the designer.
    /// </summary>
    [Collection("FlexProject")]
    public class PackProjectCommandTests
    {
        [Fact]
        public void PackedProjectIsUnpackedWithItsDesignerAndAttachedDocument()
        {
            using (var h = new DesignedHarness())
            {
                // The note is written beside the harness's folder rather than inside it, so the
                // package has to carry its own copy, and the finally block deletes the original.
                string note = h.Dir + "-note.txt";
                File.WriteAllText(note, "note");
                try
                {
                    // The designer is written and the document attached before Lock and
                    // SaveProject, so both are in the saved project that gets packed.
                    Assert.True(h.Designer.Write());
                    h.Project.CreateAttachedDoc(note, h.Variant);
                    Assert.Null(h.Project.Lock());
                    h.Project.SaveProject();
                    var invoker = new CommandInvoker();
                    var pack = new CmdPackProject(h.Dir, "");

                    invoker.ExecuteCommand(pack);

                    Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, pack.Status);
                    // The package is named after the project, PH, with the .hxzproj extension, and
                    // is written into the project folder.
                    string packed = Path.Combine(h.Dir, "PH.hxzproj");
                    Assert.Equal(packed, pack.PackedProjectFilePath);
                    string work = Path.Combine(h.Dir, "unpacked");
                    Directory.CreateDirectory(work);
                    var unpack = new CmdUnpackProject(packed, work, OverwriteMode.AskOverwrite, false, false, true, "PH2");
                    invoker.ExecuteCommand(unpack);
                    Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, unpack.Status);
                    // The name given takes the place of the package's.
                    Assert.Equal(Path.Combine(work, "PH2", "PH2." + FlexProject.EXTENSION), unpack.ExtractedProjectPath);
                    Assert.Equal("note", File.ReadAllText(Path.Combine(work, "PH2", "AttachedDocs", Path.GetFileName(note))));

                    // The current project and the SelfControler tables are cleared before the
                    // unpacked copy is opened.
                    FlexProject.CurrentProject = null;
                    SelfControler<FlexProject>.ClearAllHashes();
                    SelfControler<BaseOccurrence>.ClearAllHashes();
                    var project = FlexProject.OpenProject(unpack.ExtractedProjectPath);
                    var designer = project.GetVariantDocuments<FlexWorkspace>(project.GetAllDocuments<FlexVariant>().Single()).Single();
                    Assert.True(designer.Read(DataReaderRequest.Full));
                    // The two connectors from the start must come back in the unpacked designer.
                    Assert.Equal(2, designer.GetOrganizerOccurrences().OfType<OccConnector>().Count());
                }
                finally
                {
                    File.Delete(note);
                }
            }
        }
    }
}
