using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Studio.Forms;
using CoreSettings = QUADATO.Harness.Core.Settings.Settings;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    // A plug-in run from the program: registered in the plug-in settings, loaded at the start (AppInitialization.InitializePlugins);
    // the program's welcome page (026 CtrlWelcome, of the Studio module) puts a button for it into the Plugins menu (019
    // BaseControl.Activate -> BarUIProvider.RegisterPlugins), enabled only with the API licence, which the licence stand-in refuses.
    public class PluginMenuTests
    {
        // The plug-in this test assembly holds.
        public class MenuPlugin : IHpDPluginInfo
        {
            public string Name => "MenuMarker";
            public Version Version => new Version(1, 0);
            public HpDModule Module => HpDModule.Studio;
            public string ToolbarText => "Menu mark";
            public string ToolbarTooltip => null;
            public Image ToolbarIcon => null;
            public void Init() { }
            public void Execute() { }
            public void Terminate() { }
        }

        [Fact]
        public void LoadedPluginHasAButtonInTheProgramsPluginsMenuDisabledWithoutTheApiLicence()
        {
            // The start after the licence step (026 Program.Main), the plug-in registered in the settings it loads.
            AppInitialization.InitializeCommon("HStudio");
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            AppInitialization.InitializeReflection();
            AppInitialization.InitializeSettings();
            CoreSettings.Common.PluginSettingsContainer.Add(new PluginsViewModel { Path = typeof(MenuPlugin).Assembly.Location, Enabled = true });
            AppInitialization.InitializePlugins();
            using (var app = new StudioApp(null, null))
            {
                app.Show();
                Application.DoEvents();

                var menu = ((Bar)app.Controls.Find("barMenu", true).Single()).Items["mnPlugins"];
                Assert.True(menu.Visible);
                // The saved settings the start reads may also name this assembly in another checkout: a button each.
                Assert.False(menu.SubItems.Cast<BaseItem>().First(b => b.Text == "Menu mark").Enabled);
            }
        }
    }
}
