/*
 * Runs the project commands through a CommandInvoker and checks their status and the project left
 * current. The constructor hooks the Project_Open and Project_Close events, so opening loads the
 * file with FlexProject.OpenProject and closing clears FlexProject.CurrentProject. Dispose undoes
 * this and deletes the temporary folder. These static fields are shared by every test, so each
 * test runs on their reset state. Two further tests cover a PDM header import that must fail and
 * the export documents form keeping its ticks across reopening.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.EPIS;
using QUADATO.Harness.Actuator.Forms;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.EPIS.Config;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>
    /// Open, save and close of a project through the command invoker. The commands raise the program's
    /// project events; the handlers here do what the studio's handlers do (StudioApp.OnOpenProject opens
    /// the file with FlexProject.OpenProject, OnCloseProject drops the current project).
    /// </summary>
    [Collection("FlexProject")]
    public class ProjectOpenSaveCloseTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own empty root folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "QHActOsc_" + Guid.NewGuid().ToString("N"));

        public ProjectOpenSaveCloseTests()
        {
            // The program runs only with a licence; the stand-in refuses, so the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            // The commands only raise these events, so without these handlers opening and closing
            // would leave FlexProject.CurrentProject unchanged.
            EventProvider.Instance.Register(NamedEvents.Project_Open, OnOpen);
            EventProvider.Instance.Register(NamedEvents.Project_Close, OnClose);
        }

        public void Dispose()
        {
            // Handlers are removed first so later tests in the collection do not load or drop
            // projects through them, and the current project is cleared so the next test starts
            // with none open.
            EventProvider.Instance.DeRegister(NamedEvents.Project_Open, OnOpen);
            EventProvider.Instance.DeRegister(NamedEvents.Project_Close, OnClose);
            FlexProject.CurrentProject = null;
            // Delete errors are swallowed, for example when a test never created the folder.
            try { Directory.Delete(_dir, true); } catch { }
        }

        private static void OnOpen(object sender, EPEventArg e)
        {
            // The first event datum, turned into a string, is the path that is opened.
            FlexProject.OpenProject(e.Data[0].ToString());
        }

        private static void OnClose(object sender, EPEventArg e)
        {
            FlexProject.CurrentProject = null;
        }

        [Fact]
        public void ProjectIsSavedClosedAndOpenedAgain()
        {
            // The save command below is given no project, so it works on the one this call leaves
            // current.
            var project = FlexProject.CreateProject(Path.Combine(_dir, "Door"), "Door", null);
            // The variant's ID is kept so that, after the file is read back, the test can check
            // that the variant's name was saved.
            var variant = project.CreateVariant("V1");
            var invoker = new CommandInvoker();

            var save = new CmdSaveProject();
            invoker.ExecuteCommand(save);
            Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, save.Status);

            // Only one project may be open: opening another one is refused while this one is current.
            var refused = new CmdOpenProject(_dir, "Door." + FlexProject.EXTENSION);
            invoker.ExecuteCommand(refused);
            Assert.Equal(CommandStatus.FINISHED_UNSUCCESSFUL, refused.Status);

            var close = new CmdCloseProject();
            invoker.ExecuteCommand(close);
            Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, close.Status);
            Assert.Null(FlexProject.CurrentProject);

            // A bare file name is looked up in a folder of its own name under the given root.
            var open = new CmdOpenProject(_dir, "Door." + FlexProject.EXTENSION);
            invoker.ExecuteCommand(open);
            Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, open.Status);
            // With _dir as root and "Door.<EXTENSION>" as the name, the path becomes
            // _dir/Door/Door.<EXTENSION>.
            Assert.Equal(Path.Combine(_dir, "Door", "Door." + FlexProject.EXTENSION), open.ProjectFilePath);
            // Single with a predicate fails if the variant is missing or appears twice.
            Assert.Equal("V1", FlexProject.CurrentProject.GetAllDocuments<FlexVariant>().Single(v => v.ID == variant.ID).Name);
        }

        [Fact]
        public void OpenCommandClonedBeforeItRunsLooksUnderTheSameRoot()
        {
            FlexProject.CreateProject(Path.Combine(_dir, "Door"), "Door", null);
            var invoker = new CommandInvoker();
            invoker.ExecuteCommand(new CmdSaveProject());
            invoker.ExecuteCommand(new CmdCloseProject());

            // As a command batch or a repeat runs it: a copy of the command made before it ran.
            var open = (CmdOpenProject)new CmdOpenProject(_dir, "Door." + FlexProject.EXTENSION).Clone();
            invoker.ExecuteCommand(open);

            Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, open.Status);
            Assert.Equal(Path.Combine(_dir, "Door", "Door." + FlexProject.EXTENSION), open.ProjectFilePath);
        }

        [Fact]
        public void HeaderImportFromThePdmWhosePostActionFailsEndsBroken()
        {
            FlexProject.CreateProject(Path.Combine(_dir, "Door"), "Door", null);
            // A PDM configuration whose header post action names a program that is not there.
            var info = new EPISInfo();
            var config = (HpDConfig)info.Config;
            // The anonymous object provides the header post-process setting by property name,
            // pointing at a file that was never written.
            config.Definition = new HpDDefinition(info, new { ProjectHeaderPdm2HpdPostProcess = Path.Combine(_dir, "post.exe") });
            config.Metadata = new List<IHpDMetadata>();
            string metadata = Path.Combine(_dir, "Door.hxzproj.xml");
            File.WriteAllText(metadata, "<METADATA />");
            var cmd = new CmdProjectHeaderPdmToHpdR(metadata);
            // The failure's error box is closed, as a user would.
            EventHandler closeBox = (s, e) => Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name == "MessageBoxForm")?.Close();
            SimpleIoCContainer.RegisterConstant<IEPISInfo>(info);
            Application.Idle += closeBox;
            try
            {
                new CommandInvoker().ExecuteCommand(cmd);
            }
            finally
            {
                Application.Idle -= closeBox;
                // Runs in finally so the container is reset even if the command throws and later
                // tests do not get this test's info object.
                SimpleIoCContainer.TryRegisterType(typeof(EPISInfo));
            }

            Assert.Equal(CommandStatus.FINISHED_UNSUCCESSFUL, cmd.Status);
        }

        /// <summary>
        /// Every document type is shown, none is mandatory or ticked for output, and there are no
        /// pre or post actions, so the form lists everything without a real configuration.
        /// </summary>
        private class AllShown : IHpDExportAction
        {
            public EpisCommandEnum Action => EpisCommandEnum.Unknown;
            public string Name => "";
            public bool Mandatory(OutputDocumentTypes type) => false;
            public bool Output(OutputDocumentTypes type) => false;
            public bool Visible(OutputDocumentTypes type) => true;
            public string PreProcessAction(OutputDocumentTypes type) => null;
            public string PostProcessAction(OutputDocumentTypes type) => null;
            public string SchemaName(OutputDocumentTypes type) => null;
            public string Language(OutputDocumentTypes type) => null;
        }

        [Fact]
        public void HarnessModelTickedInTheOutputDocumentsStaysTickedWhenTheyAreOpenedAgainWithTheirConfig()
        {
            using (var h = new DesignedHarness())
            {
                var ticked = new ExportDocumentsConfig();
                // The harness model is ticked as a source for the Step output only.
                ticked.AddDrawingSourceToExport(new List<DrawingId> { new DrawingId(h.Harness.ID, DrawingSourceType.Harness) }, new[] { OutputDocumentTypes.Step });
                Func<ExportDocumentsConfig, ExportDocumentsConfig> reopen = edc =>
                {
                    using (var form = new ExportDocumentForm(edc, null, "en", h.Project, new AllShown()))
                        return form.ExportDocConfig;
                };

                // Two round trips through the form: a tick lost on either opening makes the check
                // below fail.
                var again = reopen(reopen(ticked));

                // Assert.Single requires exactly one source. Item1 is its drawing id, which must
                // still name the harness.
                Assert.Equal(h.Harness.ID, Assert.Single(again.DrawingSourcesToExport).Item1.Id);
            }
        }
    }
}
