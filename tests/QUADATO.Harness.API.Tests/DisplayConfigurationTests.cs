// A nailboard table's display setting read through the API (as DisplayConfiguration's table getters wrap the
// project's item) and turned back into the project's item (ToHpd), as their setters do after each change.
using System.Linq;
using QUADATO.Harness.API.DataStructures.DisplayConfigurations;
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
    }
}
