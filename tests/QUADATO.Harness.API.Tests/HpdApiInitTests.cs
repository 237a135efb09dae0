using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.CSharp;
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
        private const string ExternalProgramSource = @"
using System;
using QUADATO.Harness.API;
using QUADATO.Harness.API.Exceptions;

public static class ExternalProgram
{
    public static void Main(string[] args)
    {
        try { HpdApi.GetInstance().Init(args[0]); }
        catch (HpdApiException e) { Console.Write(e.GetType().Name + "": "" + e.Message); }
    }
}";

        [Fact]
        public void ExternalProgramInitIsRefusedByTheLicence()
        {
            // An external program in a folder of its own beside a copy of the API assembly, run by mono with the
            // program's folder as built (026) and with a missing one.
            string dir = NewDirectory();
            File.Copy(typeof(HpdApi).Assembly.Location, Path.Combine(dir, "QUADATO.Harness.API.dll"));
            var parameters = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(dir, "ExternalProgram.exe") };
            parameters.ReferencedAssemblies.AddRange(new[] { "System.dll", Path.Combine(dir, "QUADATO.Harness.API.dll") });
            using (var provider = new CSharpCodeProvider())
            {
                CompilerResults results = provider.CompileAssemblyFromSource(parameters, ExternalProgramSource);
                Assert.False(results.Errors.HasErrors, string.Join(Environment.NewLine, results.Errors.Cast<CompilerError>()));
            }
            string programDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "026_QUADATOHarnessStudio", "bin", "Debug");

            Assert.Equal("LicensingErrorException: Licensing error.", Run(parameters.OutputAssembly, programDir));
            Assert.Equal("HpdLoadError: Error while loading the API.", Run(parameters.OutputAssembly, Path.Combine(dir, "missing")));
        }

        private static string Run(string exe, string programDir)
        {
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + programDir + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            psi.EnvironmentVariables["TMPDIR"] = Path.GetDirectoryName(exe);
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(120000));
                return output;
            }
        }

        [Fact]
        public void ApiStartedByTheProgramCreatesAProject()
        {
            AppInitialization.InitializeCommon("HStudio");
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

        /// <summary>The project at <paramref name="path"/> opened through the API in the running program; <paramref name="act"/>
        /// runs on it, then it is closed.</summary>
        internal static void InProgram(HpdApi api, string path, Action<QUADATO.Harness.API.Projects.Documents.Project> act)
        {
            using (var app = new QUADATO.Harness.Studio.Forms.StudioApp(null, null))
            {
                app.Show();
                System.Windows.Forms.Application.DoEvents();
                var project = api.OpenProject(path);
                act(project);
                project.Close();
            }
        }

        internal static string NewDirectory()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "QHApiTests_" + Guid.NewGuid().ToString("N"))).FullName;
        }
    }
}
