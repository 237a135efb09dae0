using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Studio;
using QUADATO.Harness.Studio.Forms;
using Xunit;

// The program's window, its project and the process's API are shared state: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUADATO.Harness.API.Tests
{
    // The API inside the program, started as PluginExecuter starts it behind the API licence: its worker has the
    // program's windows open, save and close the project and its documents (the ...ByHPAPI/...ByApi events).
    // Designers through the API are refused by the workspace licence, which the stand-in does not grant: the
    // program adds one, and the variant stands for the document the API opens and saves.
    public class ProgramProjectTests
    {
        [Fact]
        public void ProjectAndDocumentOpenedSavedAndClosedThroughTheApiInTheProgram()
        {
            HpdApi api = HpdApiInitTests.ProgramApi();
            string path = api.CreateProject("Harness2", HpdApiInitTests.NewDirectory());
            using (var app = new StudioApp(null, null))
            {
                app.Show();
                Application.DoEvents();

                var project = api.OpenProject(path);
                Assert.Equal(project.ID, FlexProject.CurrentProject.ID);
                Assert.Equal("mm", project.Settings.Units.Length.SelectedSymbol.Symbol); // the project's length unit (2)
                Assert.Equal("45°", project.Settings.Nailboard.Grids.RotateSegmentGrid.SelectedValue); // stored in radians
                Assert.Equal("nF Ohm/km", project.Settings.Units.Capacity.SelectedSymbol.Symbol + " " + project.Settings.Units.Resistivity.SelectedSymbol.Symbol); // units 4, 2
                Assert.Empty(project.Settings.Workspace.TreeNameTemplates.TreeNamesWorkspace.Templates); // the workspace tree-name templates (22)
                var variant = project.GetVariants().Single();
                variant.Open(false, false);
                Assert.Contains(app.OpenedDocuments, d => d is DocVariant);
                variant.Save();
                variant.Close();
                Assert.DoesNotContain(app.OpenedDocuments, d => d is DocVariant);
                Assert.Throws<LicensingErrorException>(() => variant.CreateWorkspace("W1"));
                var w1 = FlexProject.CurrentProject.CreateWorkspace("W1", FlexProject.CurrentProject.GetVariants().Single());
                project.Save();
                project.Close();
                Assert.Null(api.CurrentProject);

                project = api.OpenProject(path);
                Assert.Contains(FlexProject.CurrentProject.GetWorkspaces(), w => w.ID == w1.ID);
                project.Close();
            }
        }

        // The variant's electrical configurations read once, then replaced by another list, read back as the new list.
        [Fact]
        public void ElectricalConfigurationsReadAfterANewListIsSetAreTheNewOnes()
        {
            HpdApi api = HpdApiInitTests.ProgramApi();
            string path = api.CreateProject("Harness6", HpdApiInitTests.NewDirectory());
            HpdApiInitTests.InProgram(api, path, project =>
            {
                var variant = project.GetVariants().Single();
                variant.Open(false, false);
                Assert.DoesNotContain(variant.ElectricalConfigurationsSettings, c => c.Name == "EC1");
                variant.ElectricalConfigurationsSettings = new System.Collections.Generic.List<QUADATO.Harness.API.ApiProperties.ElectricalConfigurationSetting> { new QUADATO.Harness.API.ApiProperties.ElectricalConfigurationSetting("EC1") };
                Assert.Equal(new[] { "EC1" }, variant.ElectricalConfigurationsSettings.Select(c => c.Name));
                variant.Close();
            });
        }

        // Saving a variant that is not open is refused and leaves the user's display driver as it was.
        [Fact]
        public void SaveOfAClosedVariantIsRefusedAndLeavesTheDisplayDriver()
        {
            HpdApi api = HpdApiInitTests.ProgramApi();
            string path = api.CreateProject("Harness9", HpdApiInitTests.NewDirectory());
            HpdApiInitTests.InProgram(api, path, project =>
            {
                var variant = project.GetVariants().Single();
                var graphics = QUADATO.Harness.Core.Settings.StudioSettings.Instance.GraphicsSettings3D;
                var driver = graphics.DisplayDriver;
                graphics.DisplayDriver = QUADATO.Harness.Core.Graphicals.DriverType.GDI;
                try
                {
                    Assert.Throws<FileClosedException>(() => variant.Save());
                    Assert.Equal(QUADATO.Harness.Core.Graphicals.DriverType.GDI, graphics.DisplayDriver);
                }
                finally
                {
                    graphics.DisplayDriver = driver;
                }
            });
        }

        // A project backed up and saved as a template through the API comes back with its variants from either file.
        [Fact]
        public void ProjectBackupIsRestoredAndItsTemplateMakesANewProjectThroughTheApi()
        {
            HpdApi api = HpdApiInitTests.ProgramApi();
            string dir = HpdApiInitTests.NewDirectory();
            string path = api.CreateProject("Harness5", dir, null, new System.Collections.Generic.List<string> { "V1", "V2" });
            using (var app = new StudioApp(null, null))
            {
                app.Show();
                Application.DoEvents();
                var project = api.OpenProject(path);
                project.Backup(dir);
                project.SaveAsTemplate(dir);
                project.Close();

                project = api.RestoreProject(System.IO.Path.Combine(dir, "Harness5.hxzproj"), "Restored", workingFolder: dir);
                Assert.Equal(new[] { "V1", "V2" }, project.GetVariants().Select(v => v.Name));
                project.Close();
                project = api.OpenProject(api.CreateProjectFromTemplate("FromTemplate", System.IO.Path.Combine(dir, "Harness5.hxpt"), dir));
                Assert.Equal(new[] { "V1", "V2" }, project.GetVariants().Select(v => v.Name));
                project.Close();
            }
        }
    }
}
