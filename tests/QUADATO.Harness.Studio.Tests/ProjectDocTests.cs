using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Project;
using QUADATO.Harness.Project.Controls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Reports;
using QUADATO.Harness.ProjectCore.Tests;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Studio.Forms;
using Xunit;
using static QUADATO.Harness.Studio.Tests.StudioAppTests;

namespace QUADATO.Harness.Studio.Tests
{
    /// <summary>
    /// The open-project job: a saved project given on the command line opens in the main window's DocProject (StudioApp
    /// built as Main builds it after the licence step); the structure grid then lists the project's documents, without
    /// the unlicensed workdesk. The licence client stand-in refuses, as at the program's start.
    /// </summary>
    public class ProjectDocTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "h026prj_" + Guid.NewGuid().ToString("N"));

        // StudioApp built as Main builds it after the licence step, with a project (and a document) given on the command line.
        internal static StudioApp Open(string projectPath, string documentPath = null)
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            AppInitialization.InitializeReflection();
            AppInitialization.InitializeSettings();
            AppInitialization.InitializePlugins();
            var app = new StudioApp(null, projectPath, documentPath);
            app.Show();
            Application.DoEvents();
            return app;
        }

        // The designed harness written with its project, which the program then opens as given on the command line.
        internal static StudioApp OpenSaved(DesignedHarness h)
        {
            Assert.True(h.Designer.Write());
            Assert.Null(h.Project.Lock());
            h.Project.SaveProject();
            return Open(Path.Combine(h.Dir, "PH." + FlexProject.EXTENSION));
        }

        public void Dispose()
        {
            FlexProject.CurrentProject = null;
            try { Directory.Delete(_dir, true); } catch { }
        }

        // The project written and let go, as before the program opens it: the path of its file.
        private string Saved(FlexProject project)
        {
            project.SaveProject();
            FlexProject.CurrentProject = null;
            SelfControler<FlexProject>.ClearAllHashes();
            return Path.Combine(_dir, project.Name + "." + FlexProject.EXTENSION);
        }

        [Fact]
        public void OpenedProjectShowsItsDocumentsInTheStructureGrid()
        {
            var project = FlexProject.CreateProject(_dir, "P1", null);
            Assert.Null(project.Lock());
            var variant = project.CreateVariant("V1");
            project.CreateWorkdesk("W1", variant);
            using (var app = Open(Saved(project)))
            {
                var doc = app.OpenedDocuments.OfType<DocProject>().Single();
                var grid = (FlexFlexGridTreeSupport)doc.Controls.Find("flxStructure", true).Single();
                var names = Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed)
                    .Select(i => grid.Rows[i][0] as string).ToList();
                Assert.Equal(new[] { "P1", "Variants", "V1" }, names.Take(3));
                // Workdesks are a licensed module: behind the refusal the variant lists none.
                Assert.DoesNotContain("W1", names);
                app.Close();
            }
        }

        [Fact]
        public void ProjectRenamedThroughTheStructureOffersAndTakesItsName()
        {
            var project = FlexProject.CreateProject(_dir, "P1", null);
            Assert.Null(project.Lock());
            using (var app = Open(Saved(project)))
            {
                var doc = app.OpenedDocuments.OfType<DocProject>().Single();
                var grid = (FlexFlexGridTreeSupport)doc.Controls.Find("flxStructure", true).Single();
                string offered = null;
                Answer<Form>(f =>
                {
                    var box = f.Controls.OfType<TextBox>().Single();
                    offered = box.Text;
                    box.Text = "P2";
                    ((Button)f.AcceptButton).PerformClick();
                });
                grid.Select(grid.Rows.Fixed, 0);
                ((Bar)doc.Controls.Find("barStructure", true).Single()).Items["btnRename"].RaiseClick();
                Application.DoEvents();

                // The dialog offers the project's name (not its path) and the structure takes the new one.
                Assert.Equal("P1", offered);
                Assert.Equal("P2", FlexProject.CurrentProject.Name);
                Assert.Equal("P2", grid.Rows[grid.Rows.Fixed][0]);
                Answer<SaveMultipleDocumentsForm>(f => ((Button)f.AcceptButton).PerformClick());
                app.Close();
                Assert.True(File.Exists(Path.Combine(_dir, "P2." + FlexProject.EXTENSION)));
            }
        }

        /// <summary>
        /// The structure's add, rename and delete actions as the user triggers them (row selected, button clicked,
        /// dialogs answered). Designers are a licensed module (no designer rows behind the refusal): the drawing
        /// derived from the designer's harness takes their place. The structure (024's CtrlStructure) marks the derived
        /// drawing out of date once the designer has changed since the derivation, when the main window refreshes it.
        /// </summary>
        [Fact]
        public void NailboardAddedMarkedOutOfDateRenamedAndDeletedThroughTheStructure()
        {
            using (var h = new DesignedHarness())
            {
                using (var app = OpenSaved(h))
                {
                    var doc = app.OpenedDocuments.OfType<DocProject>().Single();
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
                    var nailboard = FlexProject.CurrentProject.GetNailboards(FlexProject.CurrentProject.GetVariants().Single()).Single();
                    Assert.True(File.Exists(nailboard.Path));
                    object Icon() => grid.Rows[Enumerable.Range(1, grid.Rows.Count - 1).Single(i => grid.Rows[i][0] as string == nailboard.Name)].Node.Image.Tag;
                    doc.UpdateProjectStructure();
                    Assert.Equal(6, Icon());
                    grid.Select(grid.RowSel, 0);
                    Assert.False(bar.Items["btnUpdate"].Enabled);
                    // The designer saved again a minute after the derivation: the drawing is out of date and offered for update.
                    FlexProject.CurrentProject.GetAllDocuments<FlexWorkspace>().Single().CommonProps.LastModified = DateTime.Now.AddMinutes(1);
                    doc.UpdateProjectStructure();
                    Assert.Equal(15, Icon());
                    grid.Select(grid.RowSel, 0);
                    Assert.True(bar.Items["btnUpdate"].Enabled);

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
                    Assert.Empty(FlexProject.CurrentProject.GetNailboards(FlexProject.CurrentProject.GetVariants().Single()));
                    Assert.DoesNotContain(Enumerable.Range(1, grid.Rows.Count - 1), i => grid.Rows[i][0] as string == "NB2");
                    Answer<SaveMultipleDocumentsForm>(f => ((Button)f.AcceptButton).PerformClick());
                    app.Close();
                }
            }
        }

        /// <summary>
        /// The designer's "new report" action with a second variant whose own designer holds a harness: the user picks
        /// that variant in the wizard and its harness. The report is made in the chosen variant, and its row shows
        /// under that variant's Reports.
        /// </summary>
        [Fact]
        public void ReportAddedFromTheDesignerGoesToTheVariantPickedInTheWizard()
        {
            SimpleIoCContainer.TryRegisterType(typeof(ReportColumnService));
            using (var h = new DesignedHarness())
            {
                var other = h.Project.CreateWorkspace("WS2", h.Project.CreateVariant("V2"));
                other.CurrentView = new QUADATO.Harness.Graphics.GraphicsControls.EmptyGraphicsControl();
                other.Read(DataReaderRequest.Full);
                other.IsOpened = true;
                other.AddOccurrence(new OccHarness(other) { Name = "H2" });
                Assert.True(other.Write());
                using (var app = OpenSaved(h))
                {
                    var doc = app.OpenedDocuments.OfType<DocProject>().Single();
                    var grid = (FlexFlexGridTreeSupport)doc.Controls.Find("flxStructure", true).Single();
                    var v2 = FlexProject.CurrentProject.GetVariants().Single(v => v.Name == "V2");
                    Answer<WizNewReport>(w =>
                    {
                        var table = w.Controls.OfType<TableLayoutPanel>().Single();
                        var variants = table.Controls.OfType<ComboBox>().Single(c => c.Items.Contains("V2"));
                        variants.SelectedIndex = variants.Items.IndexOf("V2");
                        var harnesses = table.Controls.OfType<CheckedListBox>().Single();
                        harnesses.SetItemChecked(0, true);
                        table.Controls.OfType<CheckBox>().Single().Checked = false;
                        ((Button)w.AcceptButton).PerformClick();
                    });
                    var designer = FlexProject.CurrentProject.GetAllDocuments<FlexWorkspace>().Single(d => d.Name == "WS");
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Report_Add_Request, designer, designer);
                    Application.DoEvents();

                    var report = FlexProject.CurrentProject.GetReports(v2).Single();
                    var row = grid.Rows[Enumerable.Range(1, grid.Rows.Count - 1).Single(i => grid.Rows[i].UserData == report)];
                    Assert.Same(v2, row.Node.GetNode(C1.Win.C1FlexGrid.NodeTypeEnum.Parent).GetNode(C1.Win.C1FlexGrid.NodeTypeEnum.Parent).Row.UserData);
                    Answer<SaveMultipleDocumentsForm>(f => ((Button)f.AcceptButton).PerformClick());
                    app.Close();
                }
            }
        }
    }
}
