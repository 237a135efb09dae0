using System;
using System.IO;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>
    /// A recorded command batch replayed on a designer: the designer's import of graphics files
    /// (CmdD3DImportMultiGraphicsR) reads a STEP file through the kernel stand-in into the scene.
    /// </summary>
    [Collection("FlexProject")]
    public class ImportGraphicsBatchTests
    {
        private const string Batch = @"<?xml version=""1.0""?>
<hpdrecord user=""t"" version=""1"" created=""2026-01-01"">
  <command id=""1"" type=""D3DImportMultiGraphics"">
    <filepaths requestName=""ExchangeFile""><Inputs><filepath fullpath=""{0}"" /></Inputs></filepaths>
  </command>
</hpdrecord>";

        // A 10 mm square outline as the kernel reads it: four edges.
        private const string Step = "ISO-10303-21;\nHEADER;\nENDSEC;\nDATA;\n#1=CARTESIAN_POINT('',(0,0,0));\n#2=CARTESIAN_POINT('',(10,0,0));\n" +
            "#3=CARTESIAN_POINT('',(10,10,0));\n#4=CARTESIAN_POINT('',(0,10,0));\n#5=POLYLINE('',(#1,#2,#3,#4,#1));\nENDSEC;\nEND-ISO-10303-21;\n";

        [Fact]
        public void RecordedImportIsReplayedIntoTheDesignerAndUndone()
        {
            // Behind the licence check (the stand-in refuses): the replayed command is told the licence
            // was taken, as the callers that take it themselves tell it.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            foreach (Type t in typeof(CmdD3DImportMultiGraphicsR).Assembly.GetTypes())
                SimpleIoCContainer.TryRegisterType(t);
            string step = Path.Combine(Path.GetTempPath(), "QHActImp_" + Guid.NewGuid().ToString("N") + ".stp");
            string batch = Path.ChangeExtension(step, ".xml");
            try
            {
                using (var h = new DesignedHarness())
                {
                    File.WriteAllText(step, Step);
                    File.WriteAllText(batch, string.Format(Batch, step));
                    var scene = h.Designer.CurrentView.Scene;
                    var before = scene.Children.ToList();
                    CmdD3DImportMultiGraphicsR replayed = null;
                    // As a designer's view initializes the commands it runs: its organizer.
                    var invoker = new CommandInvoker(c =>
                    {
                        (c as IRecordableOccCommand)?.SetOrganizer(h.Designer);
                        replayed = (CmdD3DImportMultiGraphicsR)c;
                        replayed.CheckLicense = false;
                        replayed.ShowProgressBar = false;
                    });

                    invoker.ReplayBatch(batch);

                    Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, replayed.Status);
                    var imported = Assert.Single(scene.Children.Except(before));
                    Assert.Equal(Path.GetFileName(step), imported.Node.Name);
                    Assert.Equal(4, Assert.Single(imported.ChildrenFlat()).Node.Geometries.Count());

                    invoker.Undo();
                    Assert.DoesNotContain(imported, scene.Children);
                }
            }
            finally
            {
                File.Delete(step);
                File.Delete(batch);
            }
        }
    }
}
