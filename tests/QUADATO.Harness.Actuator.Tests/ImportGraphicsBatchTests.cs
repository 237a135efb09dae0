using System;
using System.Collections.Generic;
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
                    var invoker = DesignerInvoker(h, c => replayed = c);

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
        // A command invoker as a designer's view initializes the commands it runs (its organizer); the replayed import is
        // handed to took.
        private static CommandInvoker DesignerInvoker(DesignedHarness h, Action<CmdD3DImportMultiGraphicsR> took) => new CommandInvoker(c =>
        {
            (c as IRecordableOccCommand)?.SetOrganizer(h.Designer);
            var import = (CmdD3DImportMultiGraphicsR)c;
            import.CheckLicense = false;
            import.ShowProgressBar = false;
            took(import);
        });

        /// <summary>
        /// A recorded import of a good STEP file and one the kernel cannot read: the good file stays imported, the
        /// failed one is named to the user, and the import's result is not Ok.
        /// </summary>
        [Fact]
        public void FailedFileOfAnImportIsNamedAndTheGoodOneStays()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            foreach (Type t in typeof(CmdD3DImportMultiGraphicsR).Assembly.GetTypes())
                SimpleIoCContainer.TryRegisterType(t);
            string step = Path.Combine(Path.GetTempPath(), "QHActImp_" + Guid.NewGuid().ToString("N") + ".stp");
            string bad = Path.Combine(Path.GetTempPath(), "QHActBad_" + Guid.NewGuid().ToString("N") + ".stp");
            string batch = Path.ChangeExtension(step, ".xml");
            try
            {
                using (var h = new DesignedHarness())
                {
                    File.WriteAllText(step, Step);
                    File.WriteAllText(bad, "no STEP data");
                    File.WriteAllText(batch, string.Format(Batch, step + "\" /><filepath fullpath=\"" + bad));
                    var scene = h.Designer.CurrentView.Scene;
                    var before = scene.Children.ToList();
                    CmdD3DImportMultiGraphicsR replayed = null;
                    var invoker = DesignerInvoker(h, c => replayed = c);
                    // The messages the user gets (their texts from the program's Lrs/en files, read beside the tests as
                    // beside the program), each answered from its own loop.
                    var told = new List<string>();
                    var answered = new HashSet<System.Windows.Forms.Form>();
                    var timer = new System.Windows.Forms.Timer { Interval = 50 };
                    timer.Tick += (s, e) =>
                    {
                        var box = System.Windows.Forms.Application.OpenForms.OfType<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && !answered.Contains(f));
                        if (box == null) return;
                        answered.Add(box);
                        told.Add((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box));
                        box.DialogResult = System.Windows.Forms.DialogResult.No;
                    };
                    timer.Start();

                    invoker.ReplayBatch(batch);
                    timer.Dispose();

                    // The importer's own message for the file, then the command's list of the files that failed.
                    Assert.Equal(2, told.Count(t => t.Contains(bad)));
                    Assert.DoesNotContain(told, t => t.Contains(step));
                    Assert.Equal(QUADATO.Harness.Core.Exchange.ExchangeResult.Warning, replayed.OperationResult);
                    var imported = Assert.Single(scene.Children.Except(before));
                    Assert.Equal(Path.GetFileName(step), imported.Node.Name);
                }
            }
            finally
            {
                File.Delete(step);
                File.Delete(bad);
                File.Delete(batch);
            }
        }
    }
}
