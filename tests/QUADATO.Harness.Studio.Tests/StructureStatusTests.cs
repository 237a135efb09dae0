using System;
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
    /// 024's project structure (CtrlStructure in DocProject) marks a drawing derived from a designer out of date
    /// once the designer has changed since the derivation, when the main window refreshes the structure (as it does
    /// after a document closes).
    /// </summary>
    public class StructureStatusTests
    {
        [Fact]
        public void DerivedNailboardIsMarkedOutOfDateOnceItsDesignerChanged()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            using (var host = new Form())
            {
                Assert.True(h.Designer.Write());
                Assert.Null(h.Project.Lock());
                h.Project.SaveProject();
                host.Show();
                // The project's document as the main window registers it.
                var manager = new DotNetBarManager { ParentForm = host, ToolbarTopDockSite = new DockSite(), ToolbarBottomDockSite = new DockSite() };
                var doc = new DocProject(new BarUIProvider(manager, null, null, null, new Bar()) { ToolBarDockSite = manager.ToolbarTopDockSite }, true) { FlexDataSource = h.Project, Dock = DockStyle.Fill };
                doc.DI_CreateControls();
                doc.DI_LoadLayout();
                host.Controls.Add(doc);
                doc.DI_AttachControls();
                doc.DI_LoadData();
                doc.Activate(true);
                var grid = (FlexFlexGridTreeSupport)doc.Controls.Find("flxStructure", true).Single();
                var bar = (Bar)doc.Controls.Find("barStructure", true).Single();
                object Icon(string row) => grid.Rows[Enumerable.Range(1, grid.Rows.Count - 1).Single(i => grid.Rows[i][0] as string == row)].Node.Image.Tag;

                // A nailboard derived from the designer's harness, added through the structure.
                Answer<WizNewNailboard>(w =>
                {
                    w.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<CheckBox>().Single().Checked = false;
                    ((Button)w.AcceptButton).PerformClick();
                });
                grid.Select(Enumerable.Range(1, grid.Rows.Count - 1).Single(i => grid.Rows[i][0] as string == "Nailboards"), 0);
                bar.Items["btnAdd"].RaiseClick();
                Application.DoEvents();
                var nailboard = h.Project.GetNailboards(h.Variant).Single();
                doc.UpdateProjectStructure();
                Assert.Equal(6, Icon(nailboard.Name));

                // The designer saved again a minute after the derivation.
                h.Designer.CommonProps.LastModified = DateTime.Now.AddMinutes(1);
                doc.UpdateProjectStructure();
                Assert.Equal(15, Icon(nailboard.Name));
                host.Close();
            }
        }
    }
}
