using System;
using System.IO;
using System.Text;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class SymbolExportTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "QHSymbolExport_" + Guid.NewGuid().ToString("N"));

        public SymbolExportTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => Directory.Delete(_dir, true);

        private static BaseRenderable_NI Drawing()
        {
            var scene = new BaseRenderable_NI();
            var node = new SceneNode("part", null) { Translation = new Vector3(10, 0, 0) };
            node.Geometries.Add(new LineFlatGeometryZoomable { Start = new Point3(0, 0, 0), End = new Point3(2, 3, 0) });
            node.Geometries.Add(new TextGeometryZoomable("X1", new Point3(1, 1, 0), 0.5f));
            scene.Node.Add(node);
            return scene;
        }

        [Fact]
        public void DxfHoldsTheLinesAndTextsWhereTheirNodesPlaceThem()
        {
            var file = Path.Combine(_dir, "d.dxf");
            var exporter = new SymbolExporter();
            exporter.Export(Drawing(), file, SymbolOutputFormat.DXF, false, false, FlexColor.Invalid, false);

            Assert.Equal(ExchangeResult.Ok, exporter.OperationResult);
            var dxf = File.ReadAllText(file).Replace("\n", "|");
            Assert.Contains("LINE|8|0|62|7|10|10|20|0|30|0|11|12|21|3|", dxf);
            Assert.Contains("TEXT|8|0|62|7|10|11|20|1|", dxf);
        }

        [Fact]
        public void PdfIsWrittenAndKernelOnlyFormatsAreRefused()
        {
            var exporter = new SymbolExporter();
            var pdf = Path.Combine(_dir, "d.pdf");
            exporter.Export(Drawing(), pdf, SymbolOutputFormat.PDF, false, true, FlexColor.White, false);
            Assert.Equal(ExchangeResult.Ok, exporter.OperationResult);
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(pdf), 0, 4));

            exporter.Export(Drawing(), Path.Combine(_dir, "d.dwg"), SymbolOutputFormat.DWG, false, false, FlexColor.Invalid, false);
            Assert.Equal(ExchangeResult.Error, exporter.OperationResult);
        }
    }
}
