using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.Common.Interfaces.Plugins;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Utils;
using CoreSettings = QUADATO.Harness.Core.Settings.Settings;
using Xunit;

namespace QUADATO.Harness.Studio.Tests
{
    /// <summary>
    /// The program as built runs plug-ins: in its own folder (026's bin/Debug, the base of an application domain as of
    /// the program's process; this test folder holds no API assembly) the start's steps after the licence check load a
    /// plug-in built against the API, the program finds its plug-in runner, and the runner asks for the API licence,
    /// which the licence stand-in refuses.
    /// </summary>
    public class ProgramPluginTests
    {
        private const string PluginSource = @"
using System;
using System.Drawing;
using QUADATO.Harness.API;
using QUADATO.Harness.API.Plugins.Core;

public class MarkingPlugin : IHpDPluginInfo
{
    private readonly HpdApi _api = HpdApi.GetInstance();
    public string Name { get { return ""Marker""; } }
    public Version Version { get { return new Version(1, 0); } }
    public HpDModule Module { get { return HpDModule.Studio; } }
    public string ToolbarText { get { return ""Mark""; } }
    public string ToolbarTooltip { get { return null; } }
    public Image ToolbarIcon { get { return null; } }
    public void Init() { }
    public void Execute() { Console.WriteLine(_api.Status); }
    public void Terminate() { }
}";

        /// <summary>Program.Main after the licence check, with the plug-in listed in the plug-in settings.</summary>
        public class ProgramStart : MarshalByRefObject
        {
            public string RunPlugin(string pluginPath)
            {
                AppInitialization.InitializeAsmLoader();
                AppInitialization.InitializeCommon("HStudio");
                AppInitialization.InitializeLRS();
                AppInitialization.InitializeLogging("HStudio");
                if (Lamparna.Instance.ZapalApp() != LAMPA_STATES.NotOk)
                    return "the licence stand-in granted the start";
                AppInitialization.InitializeReflection();
                AppInitialization.InitializeSettings();
                CoreSettings.Common.PluginSettingsContainer.Add(new PluginsViewModel { Path = pluginPath, Enabled = true });
                AppInitialization.InitializePlugins();

                var executer = SimpleIoCContainer.GetInstance<IPluginExecuter>();
                if (executer == null)
                    return "no plug-in runner";
                var plugins = SimpleIoCContainer.GetInstance<IPluginLoader>().GetInitializedPlugins(HpDModule.Studio);
                if (!plugins.ContainsKey(Path.GetFullPath(pluginPath)))
                    return "not loaded: " + File.ReadAllText(Path.Combine(Path.GetTempPath(), "HStudio.log"));
                IHpDPluginInfo plugin = plugins[Path.GetFullPath(pluginPath)].Single();
                try
                {
                    executer.ExecutePlugin(plugin);
                    return plugin.Name + " ran";
                }
                catch (Exception e)
                {
                    return plugin.Name + ": " + e.Message;
                }
            }
        }

        [Fact]
        public void ProgramFolderRunsAPluginBuiltAgainstTheApiUpToTheLicenceCheck()
        {
            string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ProgramStart).Assembly.Location), "..", "..", "..", ".."));
            string programDir = Path.Combine(root, "026_QUADATOHarnessStudio", "bin", "Debug");
            string pluginDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "h026plugin_" + Guid.NewGuid().ToString("N"))).FullName;
            // Named apart from the API tests' plug-in (MarkingPlugin): the settings that a run saves under the temp folder
            // may list that one, and the runtime hands an assembly of the same name back for either file.
            var parameters = new CompilerParameters { OutputAssembly = Path.Combine(pluginDir, "ProgramMarkingPlugin.dll") };
            parameters.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Drawing.dll", typeof(IHpDPluginInfo).Assembly.Location,
                Path.Combine(root, "018_QUADATOHarnessAPI", "bin", "Debug", "QUADATO.Harness.API.dll") });
            using (var provider = new CSharpCodeProvider())
            {
                CompilerResults results = provider.CompileAssemblyFromSource(parameters, PluginSource);
                Assert.False(results.Errors.HasErrors, string.Join(Environment.NewLine, results.Errors.Cast<CompilerError>()));
            }

            // The start's steps run from a copy of this assembly beside the plug-in: the runtime takes the program's
            // assemblies from the program's folder, not from this test folder.
            string startAssembly = Path.Combine(pluginDir, Path.GetFileName(typeof(ProgramStart).Assembly.Location));
            File.Copy(typeof(ProgramStart).Assembly.Location, startAssembly);
            AppDomain program = AppDomain.CreateDomain("HStudio", null, new AppDomainSetup { ApplicationBase = programDir });
            try
            {
                var start = (ProgramStart)program.CreateInstanceFromAndUnwrap(startAssembly, typeof(ProgramStart).FullName);
                Assert.Equal("Marker: Licensing error.", start.RunPlugin(parameters.OutputAssembly));
            }
            finally
            {
                AppDomain.Unload(program);
                Directory.Delete(pluginDir, true);
            }
        }
    }
}
