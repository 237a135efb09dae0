// Written from its callers in part 017 (CmdImportSymbolWorker and its 2D and 3D workers, CmdD3DImportSymbolR): the
// import of a vector drawing file into a symbol that IImportSymbol stands for. No file of the product holds it (the
// graphics kernel read these files); here an ASCII DXF's ENTITIES section is read: LINE, LWPOLYLINE, CIRCLE, ARC and
// TEXT, in the file's units, as SymbolExporter writes them. DWG, which only the kernel read, is refused in
// OperationResult.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Serializers
{
    [IoCRegister(typeof(IImportSymbol))]
    public class SymbolImporter : IImportSymbol
    {
        private const int ArcSegments = 48;

        public ExchangeResult OperationResult { get; private set; }

        /// <summary>A drawn polyline, a circle (Radius &gt; 0, one point: the centre) or a text, in drawing coordinates.</summary>
        private class Shape
        {
            public List<Point3> Points = new List<Point3>();
            public float Radius;
            public string Text;
            public float TextHeight;
            public float Rotation;
        }

        /// <summary>The drawing as a 2D symbol: lines and polylines, circles and texts as its shapes.</summary>
        public IImportedVectorSymbol Import2D(string path)
        {
            var shapes = Read(path);
            if (shapes == null)
                return null;
            var symbol = new R2DImportedSymbol();
            foreach (var s in shapes)
            {
                if (s.Text != null)
                    symbol.Add(new R2DText(s.Points[0], s.Rotation, s.Text, TextBrackets.None, new FlexFont(FlexFont.Default.FamilyName, s.TextHeight) { Unit = FontSizeUnit.Millimeter }, FlexLocation.Default));
                else if (s.Radius > 0f)
                    symbol.Add(new R2DCircle(s.Points[0], s.Radius, false));
                else if (s.Points.Count == 2)
                    symbol.Add(new R2DLine(s.Points[0], s.Points[1], false));
                else
                    symbol.Add(new R2DPolyline(s.Points, false));
            }
            return symbol;
        }

        /// <summary>
        /// The drawing as a flat symbol in 3D: its lines (circles and arcs as polylines) in the XY plane, moved so that
        /// the drawing's lower left corner is the symbol's origin; its size is the drawing's extent. Texts are not drawn.
        /// </summary>
        public IImportedVectorSymbol Import3D(string path, IRenderableParams prms)
        {
            var shapes = Read(path);
            if (shapes == null)
                return null;
            var lines = shapes.Where(s => s.Text == null).Select(s => s.Radius > 0f ? Arc(s.Points[0], s.Radius, 0.0, 360.0) : s.Points).ToList();
            var all = lines.SelectMany(l => l).ToList();
            var min = all.Count == 0 ? Point3.Zero : new Point3(all.Min(p => p.X), all.Min(p => p.Y), 0f);
            var symbol = new R3DImportedVectorSymbol(prms)
            {
                Width = all.Count == 0 ? 0f : all.Max(p => p.X) - min.X,
                Height = all.Count == 0 ? 0f : all.Max(p => p.Y) - min.Y
            };
            foreach (var l in lines)
                for (int i = 0; i + 1 < l.Count; i++)
                    symbol.Node.Add(new Line3DGeometry(l[i] - min.ToVector3(), l[i + 1] - min.ToVector3()));
            return symbol;
        }

        /// <summary>The file's shapes; null (OperationResult Error) when it is no readable DXF.</summary>
        private List<Shape> Read(string path)
        {
            OperationResult = ExchangeResult.Error;
            if (string.IsNullOrEmpty(path) || !string.Equals(Path.GetExtension(path), ".dxf", StringComparison.OrdinalIgnoreCase) || !File.Exists(path))
                return null;
            try
            {
                var shapes = Entities(File.ReadAllLines(path));
                OperationResult = ExchangeResult.Ok;
                return shapes;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is FormatException)
            {
                Log.Write($"Import of a drawing from {path} failed: {ex.Message}", Log.VerbosityLevel.Error);
                return null;
            }
        }

        /// <summary>The entities of the ENTITIES section, each read from its group codes.</summary>
        private static List<Shape> Entities(string[] lines)
        {
            var pairs = new List<KeyValuePair<int, string>>();
            for (int i = 0; i + 1 < lines.Length; i += 2)
                pairs.Add(new KeyValuePair<int, string>(int.Parse(lines[i].Trim(), CultureInfo.InvariantCulture), lines[i + 1].Trim()));
            int start = pairs.FindIndex(p => p.Key == 2 && p.Value == "ENTITIES");
            var shapes = new List<Shape>();
            for (int i = start + 1; start >= 0 && i < pairs.Count && !(pairs[i].Key == 0 && pairs[i].Value == "ENDSEC");)
            {
                string type = pairs[i].Value;
                int end = i + 1;
                while (end < pairs.Count && pairs[end].Key != 0)
                    end++;
                var codes = pairs.Skip(i + 1).Take(end - i - 1).ToList();
                var shape = Entity(type, codes);
                if (shape != null)
                    shapes.Add(shape);
                i = end;
            }
            return shapes;
        }

        private static Shape Entity(string type, List<KeyValuePair<int, string>> codes)
        {
            float Value(int code) => float.Parse(codes.FirstOrDefault(c => c.Key == code).Value ?? "0", CultureInfo.InvariantCulture);
            var xs = codes.Where(c => c.Key == 10).Select(c => float.Parse(c.Value, CultureInfo.InvariantCulture)).ToList();
            var ys = codes.Where(c => c.Key == 20).Select(c => float.Parse(c.Value, CultureInfo.InvariantCulture)).ToList();
            var first = new Point3(Value(10), Value(20), 0f);
            switch (type)
            {
                case "LINE":
                    return new Shape { Points = { first, new Point3(Value(11), Value(21), 0f) } };
                case "LWPOLYLINE":
                    var shape = new Shape { Points = xs.Zip(ys, (x, y) => new Point3(x, y, 0f)).ToList() };
                    // Flag 1 closes the polyline.
                    if ((((int)Value(70)) & 1) != 0 && shape.Points.Count > 0)
                        shape.Points.Add(shape.Points[0]);
                    return shape.Points.Count > 1 ? shape : null;
                case "CIRCLE":
                    return new Shape { Points = { first }, Radius = Value(40) };
                case "ARC":
                    double from = Value(50), to = Value(51);
                    return new Shape { Points = Arc(first, Value(40), from, to <= from ? to + 360.0 : to) };
                case "TEXT":
                case "MTEXT":
                    string text = codes.FirstOrDefault(c => c.Key == 1).Value;
                    return text == null ? null : new Shape { Points = { first }, Text = text, TextHeight = Value(40), Rotation = (float)(Value(50) * Math.PI / 180.0) };
                default:
                    return null;
            }
        }

        /// <summary>Points of an arc from <paramref name="from"/> to <paramref name="to"/> degrees, counter-clockwise.</summary>
        private static List<Point3> Arc(Point3 centre, float radius, double from, double to)
        {
            int n = Math.Max(2, (int)Math.Ceiling(ArcSegments * (to - from) / 360.0));
            return Enumerable.Range(0, n + 1).Select(i =>
            {
                double a = (from + (to - from) * i / n) * Math.PI / 180.0;
                return new Point3(centre.X + radius * (float)Math.Cos(a), centre.Y + radius * (float)Math.Sin(a), 0f);
            }).ToList();
        }
    }
}
