using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    // The program's plug-in settings edited through the API: a plug-in file added (this test assembly, which holds
    // PluginMenuTests.MenuPlugin) and then switched off.
    public class PluginSettingsTests
    {
        [Fact]
        public void PluginAddedThroughTheApiIsSwitchedOff()
        {
            var settings = HpdApiInitTests.ProgramApi().StudioSettings;
            string path = typeof(PluginMenuTests.MenuPlugin).Assembly.Location;
            var plugins = settings.Plugins;
            plugins.AddPlugin(path);

            foreach (var plugin in plugins.Where(p => (string)p.Path.Value == path))
                plugin.Enabled = new BooleanProperty(false);

            var stored = settings.Plugins.Where(p => (string)p.Path.Value == path).ToList();
            settings.Plugins.RemoveAll(path);
            Assert.NotEmpty(stored);
            Assert.All(stored, p => Assert.False((bool)p.Enabled.Value));
        }
    }
}
