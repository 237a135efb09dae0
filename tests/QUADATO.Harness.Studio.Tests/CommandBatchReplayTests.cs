using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Designer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Studio.Forms;
using Xunit;

namespace QUADATO.Harness.Studio.Tests
{
    /// <summary>
    /// A command batch given on the command line: StudioApp built as Main builds it after the licence step
    /// (the licence stand-in refuses, so the test does the steps that follow the check itself) with a project
    /// and a record ("/cmdBatch:" and "/exit"); the record is replayed on the selected designer, which is then saved,
    /// and the window closes.
    /// </summary>
    public class CommandBatchReplayTests : IDisposable
    {
        // A recorded camera set (CmdSetCameraR): the view looks along +Y from 500 mm away.
        private const string Batch = @"<?xml version=""1.0""?>
<hpdrecord user=""t"" version=""1"" created=""2026-01-01"">
  <command id=""1"" type=""setCam"">
    <camera requestName=""Camera"" CameraHeight=""40"" CameraWidth=""60"">
      <CameraPosition x=""0"" y=""-500"" z=""0"" /><CameraTarget x=""0"" y=""0"" z=""0"" /><CameraUp x=""0"" y=""0"" z=""1"" />
    </camera>
  </command>
</hpdrecord>";

        private readonly string _dir = Path.Combine(Path.GetTempPath(), "h026rep_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            FlexProject.CurrentProject = null;
            try { Directory.Delete(_dir, true); } catch { }
        }

        [Fact]
        public void RecordGivenOnTheCommandLineIsReplayedOnTheOpenedDesignerThenTheWindowCloses()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            AppInitialization.InitializeReflection();
            AppInitialization.InitializeSettings();
            AppInitialization.InitializePlugins();

            var project = FlexProject.CreateProject(_dir, "P1", null);
            Assert.Null(project.Lock());
            project.CreateWorkspace("W1", project.CreateVariant("V1"));
            project.SaveProject();
            FlexProject.CurrentProject = null;
            SelfControler<FlexProject>.ClearAllHashes();
            var batch = Path.Combine(_dir, "batch.xml");
            File.WriteAllText(batch, Batch);

            using (var app = new StudioApp(null, Path.Combine(_dir, "P1." + FlexProject.EXTENSION), null, batch, true))
            {
                // The replay is queued when the window is created; the designer is opened before it runs, as the
                // project structure opens it.
                app.Show();
                var workspace = FlexProject.CurrentProject.GetAllDocuments<FlexWorkspace>().Single();
                Assert.Null(workspace.Lock());
                Assert.True(workspace.Read(DataReaderRequest.Full));
                workspace.IsOpened = true;
                Singleton<EventProvider>.Instance.InvokeSpecialOnlyEvent(NamedEvents.Entity_Open, this, workspace);
                Assert.IsType<DocWorkspace>(app.SelectedDocument);
                var view = workspace.CurrentView;
                Assert.NotEqual(-500, view.Camera.Position.y, 3);
                for (int i = 0; i < 500 && !app.IsDisposed; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }

                Assert.Equal(-500, view.Camera.Position.y, 3);
                Assert.Equal(0, view.Camera.Target.y, 3);
                Assert.True(app.IsDisposed);
            }
        }
    }
}
