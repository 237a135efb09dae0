using System;
using System.IO;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Plugins.Attributes;
using QUADATO.Harness.API.Plugins.Enums;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    // HpdApi's start. An external program starts it with the program's folder: HpdApi loads the program's
    // assemblies from it, checks the versions and asks the licence client for the API licence, which the licence
    // stand-in refuses. Inside the program the API licence is taken before (PluginExecuter); the program then
    // starts the API through its [HpdInitializer] method, and a plug-in works through it. Started by the program the
    // API stays initialized for the process (it cannot be closed there), so that test takes an instance of its own.
    public class HpdApiInitTests
    {
        [Fact]
        public void ExternalProgramInitIsRefusedByTheLicence()
        {
            HpdApi api = HpdApi.GetInstance();

            Assert.Throws<LicensingErrorException>(() => api.Init(AppDomain.CurrentDomain.BaseDirectory));

            Assert.NotEqual(HpdApi.ApiState.Initialized, api.Status);
            Assert.Throws<HpdApiNotInitializedException>(() => api.CurrentProject);
        }

        [Fact]
        public void ApiStartedByTheProgramCreatesAProject()
        {
            var api = (HpdApi)Activator.CreateInstance(typeof(HpdApi), true);
            MethodInfo init = typeof(HpdApi).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Single(m => m.GetCustomAttributes(typeof(HpdInitializerAttribute), false).Any());
            string dir = Path.Combine(Path.GetTempPath(), "QHApiTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            init.Invoke(api, new object[] { AppDomain.CurrentDomain.BaseDirectory, ApiCaller.HarnessProD, null });
            Assert.Equal(HpdApi.ApiState.Initialized, api.Status);

            string path = api.CreateProject("Harness1", dir);

            Assert.True(File.Exists(path), path);
            Assert.Equal(Path.Combine(dir, "Harness1"), Path.GetDirectoryName(path));
            Assert.True(File.Exists(Path.Combine(dir, "Harness1", "Variant_1.hxv")));
            Assert.Throws<Exceptions.ArgumentException>(() => api.CreateProject("Harness1", dir));
        }
    }
}
