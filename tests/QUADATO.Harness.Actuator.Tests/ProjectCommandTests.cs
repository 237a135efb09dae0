/*
 * Checks CmdUnpackProject on a package built from plain files rather than a real project. Each
 * test gets its own temporary folder, made in the constructor and deleted with its contents in
 * Dispose, since xUnit creates a new instance for every test. PackedDoor zips a folder named Door,
 * holding a project file and a designer file, into Door.hxzproj.
 */
using System;
using System.IO;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Project commands run through the command invoker.</summary>
    public class ProjectCommandTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "QHActProj_" + Guid.NewGuid().ToString("N"));

        public ProjectCommandTests()
        {
            // The program runs only with a licence; the licence stand-in refuses, so the work behind
            // the check is run directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>A packed project "Door" (what the pack command writes: the project folder zipped).</summary>
        private string PackedDoor()
        {
            string project = Path.Combine(_dir, "src", "Door");
            Directory.CreateDirectory(Path.Combine(project, "Designer"));
            // The files hold short text, so a test can tell by content which copy it is reading.
            File.WriteAllText(Path.Combine(project, "Door.hxproj"), "project");
            File.WriteAllText(Path.Combine(project, "Designer", "d1.hxdes"), "designer");
            string packed = Path.Combine(_dir, "Door.hxzproj");
            Zipper.ZipFolder(project, packed);
            return packed;
        }

        [Fact]
        public void UnpackIntoATakenFolderGetsTheNextFreeName()
        {
            string work = Path.Combine(_dir, "work");
            // Door and Door_1 are both taken, so the unpack goes on to Door_2 and renames the
            // project file to match.
            Directory.CreateDirectory(Path.Combine(work, "Door"));
            Directory.CreateDirectory(Path.Combine(work, "Door_1"));

            var cmd = new CmdUnpackProject(PackedDoor(), work, OverwriteMode.AskOverwrite, false, false, true, null);
            new CommandInvoker().ExecuteCommand(cmd);

            Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, cmd.Status);
            Assert.Equal(Path.Combine(work, "Door_2", "Door_2.hxproj"), cmd.ExtractedProjectPath);
            Assert.Equal("designer", File.ReadAllText(Path.Combine(work, "Door_2", "Designer", "d1.hxdes")));
        }

        [Fact]
        public void OverwriteOnlyReadOnlyRefusesAWritableProject()
        {
            string work = Path.Combine(_dir, "work");
            string existing = Path.Combine(work, "Door");
            Directory.CreateDirectory(existing);
            File.WriteAllText(Path.Combine(existing, "Door.hxproj"), "mine");

            // The existing Door.hxproj is an ordinary writable file, so DoOverwriteReadOnly must
            // refuse it: the command fails, the file keeps its text "mine" and no extracted path
            // is set.
            var cmd = new CmdUnpackProject(PackedDoor(), work, OverwriteMode.DoOverwriteReadOnly, false, false, false, null);
            new CommandInvoker().ExecuteCommand(cmd);

            Assert.Equal(CommandStatus.FINISHED_UNSUCCESSFUL, cmd.Status);
            Assert.Equal("mine", File.ReadAllText(Path.Combine(existing, "Door.hxproj")));
            Assert.Null(cmd.ExtractedProjectPath);
        }
    }
}
