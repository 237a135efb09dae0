using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Project;
using QUADATO.Harness.Project.Controls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Tests;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using Xunit;
using static QUADATO.Harness.Studio.Tests.StudioAppTests;

namespace QUADATO.Harness.Studio.Tests
{
    /// <summary>
    /// The open-project job: a saved project is opened and put into a DocProject that the main window
    /// registers, as the studio's open command does; the structure grid then lists the project's
    /// documents, without the unlicensed workdesk. The licence client stand-in refuses, as at the program's start.
    /// </summary>
    public class ProjectDocTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "h026prj_" + Guid.NewGuid().ToString("N"));

        // The document steps of the main window's RegisterWindow (BaseApp, which the studio derives
        // from, cannot be built here: its form resources are not in the build), on a plain form.
        private static DocProject Open(Form host, FlexProject project)
        {
            // The main window's bar manager with its toolbar dock sites, as BaseApp sets them up.
            var manager = new DotNetBarManager { ParentForm = host, ToolbarTopDockSite = new DockSite(), ToolbarBottomDockSite = new DockSite() };
            var ui = new BarUIProvider(manager, null, null, null, new Bar()) { ToolBarDockSite = manager.ToolbarTopDockSite };
            var doc = new DocProject(ui, true) { FlexDataSource = project };
            doc.Dock = DockStyle.Fill;
            doc.DI_CreateControls();
            doc.DI_LoadLayout();
            host.Controls.Add(doc);
            doc.DI_AttachControls();
            doc.DI_LoadData();
            doc.Activate(true);
            return doc;
        }

        public void Dispose()
        {
            FlexProject.CurrentProject = null;
            try { Directory.Delete(_dir, true); } catch { }
        }

        [Fact]
        public void OpenedProjectShowsItsDocumentsInTheStructureGrid()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());

            var project = FlexProject.CreateProject(_dir, "P1", null);
            Assert.Null(project.Lock());
            var variant = project.CreateVariant("V1");
            project.CreateWorkdesk("W1", variant);
            project.SaveProject();
            FlexProject.CurrentProject = null;
            SelfControler<FlexProject>.ClearAllHashes();

            var opened = FlexProject.OpenProject(Path.Combine(_dir, "P1." + FlexProject.EXTENSION));
            Assert.NotNull(opened);

            using (var host = new Form())
            {
                host.Show();
                var doc = Open(host, opened);
                Application.DoEvents();

                var grid = (FlexFlexGridTreeSupport)doc.Controls.Find("flxStructure", true).Single();
                var names = Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed)
                    .Select(i => grid.Rows[i][0] as string).ToList();
                Assert.Equal(new[] { "P1", "Variants", "V1" }, names.Take(3));
                // Workdesks are a licensed module: behind the refusal the variant lists none.
                Assert.DoesNotContain("W1", names);
                host.Close();
            }
        }

        /// <summary>
        /// The structure's add, rename and delete actions as the user triggers them (row selected, button clicked,
        /// dialogs answered). Designers are a licensed module (no designer rows behind the refusal): the drawing
        /// derived from the designer's harness takes their place.
        /// </summary>
        [Fact]
        public void NailboardAddedRenamedAndDeletedThroughTheStructure()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            using (var host = new Form())
            {
                Assert.True(h.Designer.Write());
                Assert.Null(h.Project.Lock());
                h.Project.SaveProject();
                host.Show();
                var doc = Open(host, h.Project);
                var grid = (FlexFlexGridTreeSupport)doc.Controls.Find("flxStructure", true).Single();
                var bar = (Bar)doc.Controls.Find("barStructure", true).Single();
                void Click(string row, string button)
                {
                    grid.Select(Enumerable.Range(1, grid.Rows.Count - 1).Single(i => grid.Rows[i][0] as string == row), 0);
                    Assert.True(bar.Items[button].Enabled);
                    bar.Items[button].RaiseClick();
                    Application.DoEvents();
                }

                Answer<WizNewNailboard>(w =>
                {
                    w.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<CheckBox>().Single().Checked = false;
                    ((Button)w.AcceptButton).PerformClick();
                });
                Click("Nailboards", "btnAdd");
                var nailboard = h.Project.GetNailboards(h.Variant).Single();
                Assert.True(File.Exists(nailboard.Path));

                Answer<NewEntityName>(w =>
                {
                    w.Controls.OfType<TextBox>().Single().Text = "NB2";
                    ((Button)w.AcceptButton).PerformClick();
                });
                Click(nailboard.Name, "btnRename");
                Assert.Equal("NB2", nailboard.Name);
                Assert.True(File.Exists(nailboard.Path));

                Answer<Form>(f => f.DialogResult = DialogResult.Yes);
                Click("NB2", "btnDelete");
                Assert.Empty(h.Project.GetNailboards(h.Variant));
                Assert.DoesNotContain(Enumerable.Range(1, grid.Rows.Count - 1), i => grid.Rows[i][0] as string == "NB2");
                host.Close();
            }
        }
    }
}
