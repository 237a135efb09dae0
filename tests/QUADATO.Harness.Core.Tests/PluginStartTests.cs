using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Utils;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    public class PluginStartTests
    {
        /// <summary>A plug-in the settings name that cannot be loaded is reported at the start and dropped from the settings.</summary>
        [Fact]
        public void PluginThatCannotBeLoadedIsReportedAndDroppedFromTheSettings()
        {
            SimpleIoCContainer.TryRegisterType(typeof(PluginLoader));
            string path = Path.Combine(Path.GetTempPath(), "QHCoreTests_" + Guid.NewGuid().ToString("N") + ".dll");
            File.WriteAllText(path, "not an assembly");
            var plugins = Settings.Settings.Common.PluginSettingsContainer;
            plugins.Add(new PluginsViewModel { Path = path, Enabled = true });
            bool reported = false;
            // The start's error box is closed as the user would.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(f => { reported = true; f.Close(); });
            timer.Start();
            try
            {
                AppInitialization.InitializePlugins();
            }
            finally
            {
                timer.Dispose();
                File.Delete(path);
            }

            Assert.True(reported);
            Assert.DoesNotContain(plugins, p => p.Path == path);
        }
    }
}
