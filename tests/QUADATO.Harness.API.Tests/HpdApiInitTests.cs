using System;
using System.IO;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Plugins.Attributes;
using QUADATO.Harness.API.Plugins.Enums;
using QUADATO.Harness.Core.Utils;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    // HpdApi's start. An external program starts it with the program's folder: HpdApi loads the program's
    // assemblies from it, checks the versions and asks the licence client for the API licence, which the licence
    // stand-in refuses. Inside the program the API licence is taken before (PluginExecuter); the program then
    // starts the API through its [HpdInitializer] method, and a plug-in works through it. Started by the program the
    // API stays initialized for the process (it cannot be closed there), so each test takes an instance of its own
    // (the process's own one is the program's: ProgramProjectTests).
    public class HpdApiInitTests
    {
        [Fact]
        public void ExternalProgramInitIsRefusedByTheLicence()
        {
            var api = (HpdApi)Activator.CreateInstance(typeof(HpdApi), true);

            Assert.Throws<LicensingErrorException>(() => api.Init(AppDomain.CurrentDomain.BaseDirectory));

            Assert.NotEqual(HpdApi.ApiState.Initialized, api.Status);
            Assert.Throws<HpdApiNotInitializedException>(() => api.CurrentProject);
        }

        [Fact]
        public void ApiStartedByTheProgramCreatesAProject()
        {
            var api = StartedByTheProgram((HpdApi)Activator.CreateInstance(typeof(HpdApi), true));
            string dir = NewDirectory();

            string path = api.CreateProject("Harness1", dir);

            Assert.True(File.Exists(path), path);
            Assert.Equal(Path.Combine(dir, "Harness1"), Path.GetDirectoryName(path));
            Assert.True(File.Exists(Path.Combine(dir, "Harness1", "Variant_1.hxv")));
            Assert.Throws<Exceptions.ArgumentException>(() => api.CreateProject("Harness1", dir));
        }

        /// <summary>Starts the API as the program does after the licence step.</summary>
        internal static HpdApi StartedByTheProgram(HpdApi api)
        {
            typeof(HpdApi).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Single(m => m.GetCustomAttributes(typeof(HpdInitializerAttribute), false).Any())
                .Invoke(api, new object[] { AppDomain.CurrentDomain.BaseDirectory, ApiCaller.HarnessProD, null });
            Assert.Equal(HpdApi.ApiState.Initialized, api.Status);
            return api;
        }

        /// <summary>The process's own API, started by the program after its start-up (its name, reflection, settings).</summary>
        internal static HpdApi ProgramApi()
        {
            AppInitialization.InitializeCommon("HStudio");
            AppInitialization.InitializeReflection();
            AppInitialization.InitializeSettings();
            return StartedByTheProgram(HpdApi.GetInstance());
        }

        internal static string NewDirectory()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "QHApiTests_" + Guid.NewGuid().ToString("N"))).FullName;
        }
    }
}
