using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.AppCore.StudioCommon.TreeView;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Nailboard;
using QUADATO.Harness.Project;
using QUADATO.Harness.Project.Controls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Tests;
using QUADATO.Harness.Studio.Forms;
using Xunit;
using static QUADATO.Harness.Studio.Tests.StudioAppTests;

namespace QUADATO.Harness.Studio.Tests
{
    /// <summary>
    /// The main window's screens as a user drives them behind the licence check (StudioApp built as Main builds it after
    /// the licence step): File | Open with its file dialog, the Tools menu's display-configuration editors, and a
    /// drawing document's occurrence tree with the property grid.
    /// </summary>
    public class StudioScreensTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "h026scr_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            FlexProject.CurrentProject = null;
            try { Directory.Delete(_dir, true); } catch { }
        }

        private static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => All(x).Prepend(x));

        private static BaseItem MenuItem(StudioApp app, string menu, string item) =>
            All(app).OfType<Bar>().Select(b => b.Items[menu]).First(m => m != null).SubItems[item];

        /// <summary>
        /// File | Open's dialog filters the project files (its filter text ships in Lrs/en beside the program) and opens the
        /// chosen project; then Tools | Edit Nailboard / Cable Drawing Display Configuration open their editors.
        /// </summary>
        [Fact]
        public void FileOpenOpensTheChosenProjectWhoseDisplayConfigurationEditorsOpen()
        {
            var project = FlexProject.CreateProject(_dir, "P1", null);
            Assert.Null(project.Lock());
            project.SaveProject();
            FlexProject.CurrentProject = null;
            SelfControler<FlexProject>.ClearAllHashes();

            using (var app = ProjectDocTests.Open(null))
            {
                Assert.Contains(app.OpenedDocuments, d => d is DocWelcome);
                string filter = null;
                Answer<Form>(f =>
                {
                    // The platform's file dialog: the file name typed in its name box, then Open.
                    filter = string.Join("|", All(f).OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDownList).SelectMany(c => c.Items.Cast<object>()));
                    All(f).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.Combine(_dir, "P1." + FlexProject.EXTENSION);
                    ((Button)f.AcceptButton).PerformClick();
                });
                MenuItem(app, "mnFile", "mnOpenProj").RaiseClick();
                Application.DoEvents();
                Assert.Contains("*.hxproj", filter);
                var doc = app.OpenedDocuments.OfType<DocProject>().Single();
                Assert.Equal("P1", ((FlexProject)doc.FlexDataSource).Name);

                foreach (var item in new[] { "mnNaiboardDisplayConfig", "mnCableDrawingDisplayConfiguration" })
                {
                    DisplayConfigurationEditor shown = null;
                    Answer<DisplayConfigurationEditor>(f => { shown = f; f.DialogResult = DialogResult.Cancel; });
                    MenuItem(app, "mnTools", item).RaiseClick();
                    Assert.NotNull(shown);
                }
                app.Close();
            }
        }

        /// <summary>
        /// A nailboard's document lists the drawing's occurrences in its tree, placed in the window's side bar; a connector
        /// selected there shows its properties in the property grid.
        /// </summary>
        [Fact]
        public void DrawingTreeListsTheOccurrencesAndItsSelectionFillsThePropertyGrid()
        {
            using (var h = new DesignedHarness())
            {
                using (var app = ProjectDocTests.OpenSaved(h))
                {
                    var doc = StudioAppTests.AddNailboard(app);

                    var tree = All(app).OfType<OccurrenceTreeView>().Single();
                    Assert.True(tree.Visible);
                    var nodes = tree.Nodes.Cast<DevComponents.AdvTree.Node>().SelectMany(n => n.Nodes.Cast<DevComponents.AdvTree.Node>()).OfType<DatTreeNodeEx<BaseOccurrence>>().ToList();
                    Assert.Equal(new[] { "cn_00001", "cn_00002", "w_00001" }, nodes.Select(n => n.Data.Name).OrderBy(n => n));

                    var connector = nodes.First(n => n.Data.Type == OCC_TYPE.nCONNECTOR);
                    tree.SelectedNode = connector;
                    Application.DoEvents();
                    var grid = All(app).OfType<PropGrid>().Single(g => g.Visible);
                    Assert.Equal(new object[] { connector.Data }, grid.SelectedObjects);
                    Assert.NotEmpty(grid.Controls);

                    Answer<SaveMultipleDocumentsForm>(f => ((Button)f.AcceptButton).PerformClick());
                    app.Close();
                }
            }
        }
    }
}
