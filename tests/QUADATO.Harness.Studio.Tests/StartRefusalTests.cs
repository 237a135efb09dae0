using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace QUADATO.Harness.Studio.Tests
{
    /// <summary>
    /// The program's start (Program.Main) run as the user runs it: the licence stand-in refuses, so the start shows
    /// the splash, logs the refusal and stops before the main window, with exit code 2.
    /// </summary>
    public class StartRefusalTests : IDisposable
    {
        // The start writes its log and single-instance token to the temp folder: the child gets its own.
        private readonly string _tmp = Path.Combine(Path.GetTempPath(), "h026start_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(_tmp, true); } catch { }
        }

        [Fact]
        public void StartStopsAtTheLicenceCheck()
        {
            Directory.CreateDirectory(_tmp);
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QUADATO.Harness.Studio.exe");
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false };
            psi.EnvironmentVariables["TMPDIR"] = _tmp;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";

            using (var p = Process.Start(psi))
            {
                Assert.True(p.WaitForExit(120000));
                Assert.Equal(2, p.ExitCode);
            }
            var log = File.ReadAllText(Path.Combine(_tmp, "HStudio.log"));
            Assert.Contains("the licence check refused the start", log);
        }
    }
}
