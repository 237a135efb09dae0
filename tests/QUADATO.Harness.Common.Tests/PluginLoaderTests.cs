using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.Common.Interfaces.Plugins;
using Xunit;

namespace QUADATO.Harness.Common.Tests
{
    public class PluginLoaderTests
    {
        private const string PluginSource = @"
using System;
using System.Drawing;
using QUADATO.Harness.API.Plugins.Core;

namespace TestPlugins
{
    public class CountingPlugin : IHpDPluginInfo
    {
        public string Name { get { return ""Counter""; } }
        public Version Version { get { return new Version(1, 2); } }
        public HpDModule Module { get { return HpDModule.WorkDesk; } }
        public string ToolbarText { get { return ""Count""; } }
        public string ToolbarTooltip { get { return null; } }
        public Image ToolbarIcon { get { return null; } }
        public void Init() { AppDomain.CurrentDomain.SetData(""CountingPlugin.Init"", 1 + (int)(AppDomain.CurrentDomain.GetData(""CountingPlugin.Init"") ?? 0)); }
        public void Execute() { }
        public void Terminate() { AppDomain.CurrentDomain.SetData(""CountingPlugin.Terminate"", true); }
    }
}";

        private static string BuildPlugin()
        {
            string dir = Path.Combine(Path.GetTempPath(), "QHCommonTests_plugin_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string output = Path.Combine(dir, "TestPlugin.dll");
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
        public void LoaderLoadsBuiltPluginAssemblyAndCallsItsInitOnce()
        {
            string path = BuildPlugin();
            var loader = new PluginLoader();

            Assert.True(loader.LoadPath(path, InitMethod.OnLoad, null));
            Assert.Null(AppDomain.CurrentDomain.GetData("CountingPlugin.Init"));
            Assert.Equal("Counter", loader.GetLoadedPlugins(path).Single().Name);

            Assert.True(loader.LoadPath(path, InitMethod.Init, null));
            Assert.True(loader.LoadPath(path, InitMethod.Init, null));
            Assert.Equal(1, AppDomain.CurrentDomain.GetData("CountingPlugin.Init"));
            Assert.Single(loader.GetInitializedPlugins(HpDModule.Studio)[Path.GetFullPath(path)]);
            Assert.Empty(loader.GetInitializedPlugins(HpDModule.Library));

            loader.TerminatePlugins();
            Assert.Equal(true, AppDomain.CurrentDomain.GetData("CountingPlugin.Terminate"));
        }

        [Fact]
        public void LoaderRefusesFileThatIsNoAssembly()
        {
            string path = Path.Combine(Path.GetTempPath(), "QHCommonTests_" + Guid.NewGuid().ToString("N") + ".dll");
            File.WriteAllText(path, "not an assembly");
            try
            {
                var ex = Assert.Throws<PluginLoaderBaseException>(() => new PluginLoader().LoadPath(path, InitMethod.Init, null));
                Assert.Equal(path, ex.Path);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
