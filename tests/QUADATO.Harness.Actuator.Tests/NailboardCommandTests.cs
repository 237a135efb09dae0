using System.IO;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Commands on a nailboard derived from the designer, run through the command invoker.</summary>
    [Collection("FlexProject")]
    public class NailboardCommandTests
    {
        private static FlexNailboard OpenNailboard(DesignedHarness h)
        {
            var inputs = new Flex2DDrawingInputs("NB", h.Project, h.Variant);
            var harness = inputs.Harnesses[h.Harness.ID];
            harness.Use = true;
            inputs.Harnesses[h.Harness.ID] = harness;
            var nailboard = h.Project.CreateNailboard(inputs, h.Variant);
            // Opened into its 2D view as the program opens a document before editing it.
            var view = new GraphicsControl_NI();
            nailboard.CurrentView = view;
            Assert.True(nailboard.Read(DataReaderRequest.Full));
            nailboard.IsOpened = true;
            return nailboard;
        }

        [Fact]
        public void BomTableIsAddedAtItsPositionAndUndone()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var nailboard = OpenNailboard(h);
                var invoker = new CommandInvoker();
                var cmd = new CmdN2DInsertBOMTable(nailboard, new Point3(0.1f, 0.2f, 0f));

                invoker.ExecuteCommand(cmd);

                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, cmd.Status);
                var table = Assert.Single(nailboard.GetOrganizerOccurrences().OfType<OccNBOMTable>());
                var rendered = Assert.IsType<R2DBOMTable>(table.GetRenderable());
                Assert.Contains(rendered, nailboard.CurrentView.Scene.Children);
                Assert.Equal(new Point3(0.1f, 0.2f, 0f), rendered.Translation.ToPoint3());
                invoker.Undo();
                Assert.DoesNotContain(table, nailboard.GetOrganizerOccurrences());
            }
        }

        [Fact]
        public void NailboardIsExportedToPdf()
        {
            // As the program does when it loads the graphics assembly: the symbol exporter registers itself.
            SimpleIoCContainer.TryRegisterType(typeof(SymbolExporter));
            using (var h = new DesignedHarness())
            {
                var nailboard = OpenNailboard(h);
                string pdf = Path.Combine(h.Dir, "NB.pdf");
                var cmd = new CmdExport2dDrawingToDocuments(new DrawingId(nailboard.ID, DrawingSourceType.Harness), pdf, SymbolOutputFormat.PDF, h.Project);

                new CommandInvoker().ExecuteCommand(cmd);

                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, cmd.Status);
                Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            }
        }
    }
}
