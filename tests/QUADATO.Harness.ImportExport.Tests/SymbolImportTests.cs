/*
 * Round-trips a small 2D scene through DXF. The exporter registered in SimpleIoCContainer writes
 * the scene to a temporary file. Cmd2DImportSymbolWorker, run through a CommandInvoker, reads it
 * back into an R2DImportedSymbol. The Collection("Exchange") attribute puts the test in an xUnit
 * collection whose tests do not run in parallel with each other.
 */
using System.IO;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using Xunit;

namespace QUADATO.Harness.ImportExport.Tests
{
    [Collection("Exchange")]
    public class SymbolImportTests
    {
        [Fact]
        public void DrawingExportedToDxfComesBackAsASymbolThroughTheImportWorker()
        {
            SimpleIoCContainer.TryRegisterType(typeof(SymbolExporter));
            SimpleIoCContainer.TryRegisterType(typeof(SymbolImporter));
            var scene = new BaseRenderable_NI();
            // The node's translation of 10 along x is applied to its geometry, so the line's end
            // (2, 3, 0) comes back as (12, 3, 0).
            var node = new SceneNode("part", null) { Translation = new Vector3(10, 0, 0) };
            node.Geometries.Add(new LineFlatGeometryZoomable { Start = new Point3(0, 0, 0), End = new Point3(2, 3, 0) });
            node.Geometries.Add(new TextGeometryZoomable("X1", new Point3(1, 1, 0), 0.5f));
            scene.Node.Add(node);
            string file = Path.Combine(Path.GetTempPath(), "QHSymImp_" + System.Guid.NewGuid().ToString("N") + ".dxf");
            // SimpleIoCContainer resolves IExportSymbol, and the scene is written in DXF format.
            SimpleIoCContainer.GetInstance<IExportSymbol>().Export(scene, file, SymbolOutputFormat.DXF, false, false, FlexColor.Invalid, false);

            using (var view = new EmptyGraphicsControl())
            {
                var worker = new Cmd2DImportSymbolWorker(view, file) { SuppressErrorDialogs = true };
                new CommandInvoker().ExecuteCommand(worker);

                Assert.Equal(ExchangeResult.Ok, worker.OperationResult);
                var symbol = Assert.IsType<R2DImportedSymbol>(worker.ImportedSymbol);
                var line = Assert.Single(symbol.Children.OfType<R2DLine>());
                Assert.Equal(new Point3(12, 3, 0), line.EndPoint);
                // The text comes back with its original string X1 after the round trip.
                Assert.Equal("X1", Assert.Single(symbol.Children.OfType<R2DText>()).OriginalText);
            }
            File.Delete(file);
        }
    }
}
