using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Nailboard;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Tests;
using QUADATO.Harness.Studio.Forms;
using Xunit;

namespace QUADATO.Harness.Studio.Tests
{
    /// <summary>
    /// A command batch given on the command line: StudioApp built as Main builds it after the licence step
    /// (the licence stand-in refuses, so the test does the steps that follow the check itself) with a project, one
    /// of its documents ("/filepath:") and a record ("/cmdBatch:" and "/exit"); the document opens, the record is
    /// replayed on it, and the window closes.
    /// </summary>
    public class CommandBatchReplayTests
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

        [Fact]
        public void RecordGivenOnTheCommandLineIsReplayedOnTheOpenedDocumentThenTheWindowCloses()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            AppInitialization.InitializeReflection();
            AppInitialization.InitializeSettings();
            AppInitialization.InitializePlugins();

            using (var h = new DesignedHarness())
            {
                // Designers are a licensed module, left out of the project structure behind the refusal: the document
                // given on the command line is the nailboard derived from the designer's harness.
                var inputs = new Flex2DDrawingInputs("NB", h.Project, h.Variant);
                inputs.NailboardDisplayConfiguration = h.Project.NailboardDisplayConfigurationSet.NailboardDefaultDisplayConfiguration;
                var harness = inputs.Harnesses[h.Harness.ID];
                harness.Use = true;
                inputs.Harnesses[h.Harness.ID] = harness;
                var nailboard = h.Project.CreateNailboard(inputs, h.Variant);
                Assert.Null(h.Project.Lock());
                h.Project.SaveProject();
                var batch = Path.Combine(h.Dir, "batch.xml");
                File.WriteAllText(batch, Batch);

                using (var app = new StudioApp(null, Path.Combine(h.Dir, "PH." + FlexProject.EXTENSION), nailboard.Path, batch, true))
                {
                    // The document is opened from the project structure as the window is created; the replay is
                    // queued then.
                    app.Show();
                    var view = ((FlexNailboard)Assert.IsType<DocNailboard>(app.SelectedDocument).FlexDataSource).CurrentView;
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
}
