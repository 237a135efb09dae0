using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Plugins;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.Common.Interfaces.Plugins;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.DataStructures;
using CoreSettings = QUADATO.Harness.Core.Settings.Settings;
using QUADATO.Harness.Core.Utils;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    // The plug-in job as the program runs it: the plug-in registered in the plug-in settings is loaded at the
    // start (AppInitialization.InitializePlugins, which also names the settings entry after the loaded plug-in),
    // the plug-in button runs it through the IPluginExecuter the program finds by its [IoCRegister]. The licence
    // stand-in refuses the API licence, so the run stops there and the plug-in's code does not run.
    public class PluginExecuterTests
    {
        private const string PluginSource = @"
using System;
using System.Drawing;
using QUADATO.Harness.API.Plugins.Core;

namespace TestPlugins
{
    public class MarkingPlugin : IHpDPluginInfo
    {
        public string Name { get { return ""Marker""; } }
        public Version Version { get { return new Version(1, 0); } }
        public HpDModule Module { get { return HpDModule.Studio; } }
        public string ToolbarText { get { return ""Mark""; } }
        public string ToolbarTooltip { get { return null; } }
        public Image ToolbarIcon { get { return null; } }
        public void Init() { }
        public void Execute() { AppDomain.CurrentDomain.SetData(""MarkingPlugin.Execute"", true); }
        public void Terminate() { }
    }
}";

        private static string BuildPlugin()
        {
            string dir = Path.Combine(Path.GetTempPath(), "QHApiTests_plugin_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string output = Path.Combine(dir, "MarkingPlugin.dll");
            var parameters = new CompilerParameters { GenerateInMemory = false, OutputAssembly = output };
            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.ReferencedAssemblies.Add("System.Drawing.dll");
            parameters.ReferencedAssemblies.Add(typeof(IHpDPluginInfo).Assembly.Location);
            using (var provider = new CSharpCodeProvider())
            {
                CompilerResults results = provider.CompileAssemblyFromSource(parameters, PluginSource);
                Assert.False(results.Errors.HasErrors, string.Join(Environment.NewLine, results.Errors.Cast<CompilerError>().Select(e => e.ToString())));
            }
            return output;
        }

        [Fact]
        public void PluginRunIsRefusedWithoutApiLicence()
        {
            // The program names itself before its settings are first read: they are the program's set (HStudio).
            AppInitialization.InitializeCommon("HStudio");
            foreach (Type t in typeof(PluginLoader).Assembly.GetTypes().Concat(typeof(PluginExecuter).Assembly.GetTypes()))
                SimpleIoCContainer.TryRegisterType(t);
            string path = BuildPlugin();
            CoreSettings.Common.PluginSettingsContainer.Add(new PluginsViewModel { Path = path, Enabled = true });
            AppInitialization.InitializePlugins();
            Assert.Contains(CoreSettings.Common.PluginSettingsContainer, p => p.Path == path && p.Name == "Marker");
            var loader = SimpleIoCContainer.GetInstance<IPluginLoader>();
            IHpDPluginInfo plugin = loader.GetInitializedPlugins(HpDModule.Studio)[Path.GetFullPath(path)].Single();

            var executer = SimpleIoCContainer.GetInstance<IPluginExecuter>();
            Assert.IsType<PluginExecuter>(executer);
            Assert.Throws<LicensingErrorException>(() => executer.ExecutePlugin(plugin));

            Assert.Null(AppDomain.CurrentDomain.GetData("MarkingPlugin.Execute"));
        }
    }
}
