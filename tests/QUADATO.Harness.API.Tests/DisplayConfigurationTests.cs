// A nailboard table's display setting read through the API (as DisplayConfiguration's table getters wrap the
// project's item) and turned back into the project's item (ToHpd), as their setters do after each change.
using System.Linq;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.DisplayConfigurations;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Tests;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Studio.Forms;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    public class DisplayConfigurationTests
    {
        // A decoration added to the placed capacitor table is in the item the setting turns back into.
        [Fact]
        public void PlacedTableKeepsItsDecorations()
        {
            HpdApiInitTests.ProgramApi();
            using (var h = new DesignedHarness())
            {
                var table = new TablePlaceSetting(h.Project.NailboardDisplayConfigurationSet.DefaultDisplayConfiguration.CapacitorTable);
                table.DecorationController.AddDecoration(new DecorationSetting("Mark"));

                var hpd = (TableSettingsPlace)table.ToHpd();

                Assert.Equal("Mark", hpd.DecorationSet.Decorations.Single().Name);
            }
        }

        // A column added with an ascending sort to the assembly table keeps that sort in the item it turns back into.
        [Fact]
        public void ColumnSortOrderIsKept()
        {
            HpdApiInitTests.ProgramApi();
            using (var h = new DesignedHarness())
            {
                var table = new TableSetting(h.Project.NailboardDisplayConfigurationSet.DefaultDisplayConfiguration.AssemblyTable);
                table.AddTableColumn("Extra", true, ApiSortOrder.Ascending);

                var hpd = (TableDisplayConfigurationSettings)table.ToHpd();

                Assert.Equal(SortedOrder.Ascending, hpd.TableColumnSettings.SortOrder);
            }
        }

        // A decoration added to the fuse symbols of the editor's copy of the nailboard display configurations opens its
        // formula dialog for the nailboard's properties.
        [Fact]
        public void FuseDecorationEditorOffersTheNailboardProperties()
        {
            using (var h = new DesignedHarness())
            {
                var set = (NailboardDisplayConfigurationSet)h.Project.NailboardDisplayConfigurationSet.Clone();
                var decorations = ((ProjectCore.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration)set.DefaultDisplayConfiguration).Fuse.DecorationSet;
                using (var editor = new DecorationEditorForm(new Decoration("D1", decorations), decorations.GetUvpContext(), decorations, false))
                    Assert.Equal(UVPEnvironment.Nailboard, editor.UvpEnvironment);
            }
        }

        // The wire span edited in a copy of a nailboard display configuration leaves the span of the original as it was.
        [Fact]
        public void FanPointSpanOfACopyIsItsOwn()
        {
            using (var h = new DesignedHarness())
            {
                var original = (ProjectCore.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration)h.Project.NailboardDisplayConfigurationSet.DefaultDisplayConfiguration;
                double span = original.FanPoint.Span.NumVal;
                var copy = (ProjectCore.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration)original.Clone();
                copy.FanPoint.Span.NumVal = span / 2;
                Assert.Equal(span, original.FanPoint.Span.NumVal);
            }
        }

        // The property grid shows a cable drawing fuse's response time as a time, as its library part holds it.
        [Fact]
        public void FuseResponseTimeIsShownAsATime()
        {
            using (var h = new DesignedHarness())
            {
                var cu = new OccCableUnit(h.Designer) { Name = "CU1" };
                h.Designer.AddOccurrence(cu);
                cu.AddOccurrence(h.X1);
                cu.AddOccurrence(h.X2);
                cu.AddOccurrence(h.Wire);
                var inputs = new Flex2DDrawingInputs("CD", h.Project, h.Variant);
                var unit = inputs.CableUnits[cu.ID];
                unit.Use = true;
                inputs.CableUnits[cu.ID] = unit;
                var cd = h.Project.CreateCableDrawing(inputs, h.Variant);
                Assert.True(cd.Read(DataReaderRequest.Full));
                var part = (Fuse)h.Project.LibraryPool.GetEntityRPSpecialEntity(new RPFuseDefinition());
                part.TimeToRespond.ValueHolder = new ValueHolder(0.25, UNIT.SECOND);
                var fuse = new OccCFuse(cd) { Name = "F1", LibID = part.GuidVer.GUID, LibVersion = part.GuidVer.Version };
                cd.AddOccurrence(fuse);

                using (var view = new Graphics.GraphicsControls.EmptyGraphicsControl())
                using (var form = new Form { Width = 400, Height = 600 })
                using (var grid = new PropGrid { Width = 380 })
                {
                    form.Controls.Add(grid);
                    form.Show();
                    grid.Init(new CommandInvoker(), view);
                    grid.SelectedObjects = new object[] { fuse };
                    Application.DoEvents();

                    var editor = grid.Controls.Cast<Control>().Single(c => c.Name == nameof(OccCFuse.TimeToRespond));
                    Assert.Equal(new Property(UNIT_CLASS.TIME, fuse.TimeToRespond).GetDisplayValue(), editor.Controls.OfType<PITextBox>().Single().Text);
                }
            }
        }
    }
}
