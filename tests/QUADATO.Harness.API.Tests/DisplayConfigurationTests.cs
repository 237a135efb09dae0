// A nailboard table's display setting read through the API (as DisplayConfiguration's table getters wrap the
// project's item) and turned back into the project's item (ToHpd), as their setters do after each change.
using System.Linq;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.DisplayConfigurations;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Tests;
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
    }
}
