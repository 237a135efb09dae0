// Written from its callers in part 017 (Cmd2DExportDrawing, CmdExportDrawingDocumentsBase): the export of a 2D
// drawing (nailboard, cable drawing, symbol) that IExportSymbol stands for. No file of the product holds it (the
// graphics kernel wrote these files); here the drawing is what its scene nodes draw: the flat geometries' lines,
// polylines, polygons, arcs, circles, ellipses, dimensions and texts, placed by each visible node's net transform,
// in the node's line and font colours. Written to PDF through PDFsharp (fitted on an A3 landscape page), to a
// picture through System.Drawing (BMP, JPG, PNG, GIF, TIFF) or to DXF (ASCII LINE and TEXT entities in model
// units). PS, SVG and DWG, which only the kernel wrote, are refused in OperationResult.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Serializers
{
    [IoCRegister(typeof(IExportSymbol))]
    public class SymbolExporter : IExportSymbol
    {
        /// <summary>
        /// Segments per full turn of a circle, arc or ellipse: a full circle becomes 48 lines (49
        /// points, the last repeating the first), and a half-turn arc becomes 24.
        /// </summary>
        private const int ArcSegments = 48;

        /// <summary>
        /// Ok only when the chosen writer returned without throwing; Error after every early
        /// return, every refused format and every caught failure.
        /// </summary>
        public ExchangeResult OperationResult { get; private set; }

        /// <summary>A drawn polyline (closed when the last point repeats the first) or a text, in drawing coordinates.</summary>
        private class Item
        {
            /// <summary>
            /// One point for a text (its anchor), two or more for lines; the points are already
            /// passed through the node's net matrix and reduced to X and Y.
            /// </summary>
            public List<PointF> Points;
            /// <summary>
            /// A non-null text marks a text item; every writer tests this before it looks at the
            /// point count.
            /// </summary>
            public string Text;
            /// <summary>
            /// Model-space height after the node's scaling, or 0 when the text had none; each
            /// writer then chooses its own default.
            /// </summary>
            public float TextHeight;
            public Color Color;
        }

        public void Export(BaseRenderable_NI scene, string fileName, SymbolOutputFormat format, bool dxfUseColorCompatibleMode, bool exportPdfA,
            FlexColor backgroundColor, bool showProgress)
        {
            // Set first, so every return below, and any exception the catch filter lets through,
            // leaves Error.
            OperationResult = ExchangeResult.Error;
            if (scene == null || string.IsNullOrEmpty(fileName))
                return;
            // Collect is lazy, so ToList runs the whole scene walk here, outside the try; a
            // failure while gathering geometry is therefore not caught by the filter below.
            var items = Collect(scene.Node).ToList();
            // An invalid background becomes Color.Empty, which the PDF writer treats as no
            // background and the picture writer as white; DXF ignores it.
            var background = backgroundColor.IsValid() ? backgroundColor.ToColor() : Color.Empty;
            try
            {
                switch (format)
                {
                    case SymbolOutputFormat.PDF:
                        WritePdf(items, fileName, exportPdfA, background);
                        break;
                    case SymbolOutputFormat.DXF:
                        WriteDxf(items, fileName, dxfUseColorCompatibleMode);
                        break;
                    case SymbolOutputFormat.BMP:
                    case SymbolOutputFormat.JPG:
                    case SymbolOutputFormat.PNG:
                    case SymbolOutputFormat.GIF:
                    case SymbolOutputFormat.TIFF:
                        WriteImage(items, fileName, format, background);
                        break;
                    // A refused format returns before Ok is set, so the result stays Error and no
                    // file is written.
                    default:
                        Log.Write($"Export of a drawing to {format} is not available ({fileName}).", Log.VerbosityLevel.Warning);
                        return;
                }
                OperationResult = ExchangeResult.Ok;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ExternalException || ex is InvalidOperationException)
            {
                // Only file, GDI+ (ExternalException) and invalid-operation failures are logged
                // here; any other exception reaches the caller with OperationResult still Error.
                Log.Write($"Export of a drawing to {fileName} failed: {ex.Message}", Log.VerbosityLevel.Error);
            }
        }

        /// <summary>
        /// Yields items for root and every node below it, in the order AllSubNodesWithThis gives.
        /// This is also the drawing order: in PDF and pictures, later items paint over earlier
        /// ones.
        /// </summary>
        private static IEnumerable<Item> Collect(SceneNode root)
        {
            foreach (var node in root.AllSubNodesWithThis())
            {
                // A node is skipped when it or any of its parents is hidden, so hiding a group
                // hides everything under it even where the child itself is visible.
                if (!node.IsVisible || node.Parents.Any(p => !p.IsVisible))
                    continue;
                var m = node.NetMatrix;
                // The nearest style wins: the node's own, or else the first non-null style among
                // its parents, in the order Parents lists them.
                var style = new[] { node }.Concat(node.Parents).Select(n => n.Style).FirstOrDefault(s => s != null);
                // A style's specific line or font colour takes precedence over its general Color;
                // with neither, or with an invalid colour, ColorOf gives black.
                var line = ColorOf(style?.LineColor ?? style?.Color);
                var font = ColorOf(style?.FontColor ?? style?.Color);
                foreach (var g in node.Geometries)
                {
                    // The first matching case wins, and a geometry of any other type draws
                    // nothing.
                    switch (g)
                    {
                        case LineFlatGeometry l:
                            yield return Lines(m, line, l.Start, l.End);
                            break;
                        case PolylineFlatGeometry p:
                            yield return Lines(m, line, p.Points.ToArray());
                            break;
                        // The polygon is closed by repeating its first point; an empty polygon
                        // matches no case and draws nothing.
                        case PolygonGeometryBase p when p.Points.Count > 0:
                            yield return Lines(m, line, p.Points.Concat(new[] { p.Points[0] }).ToArray());
                            break;
                        // Each point list becomes a separate open item, so the pieces are not
                        // joined to one another.
                        case LWPolyLineFlatGeometry p:
                            foreach (var pts in p.PointsListList)
                                yield return Lines(m, line, pts.ToArray());
                            break;
                        case CircleFlatGeometry c:
                            {
                                // u and v span the circle's plane, both of unit length and
                                // perpendicular to the normal, so scaling them by the radius gives
                                // a true circle.
                                var u = AnyPerpendicular(c.Normal);
                                var v = Vector3.Cross(c.Normal.Normalized(), u);
                                yield return Lines(m, line, Ellipse(c.Origin, u * c.Radius, v * c.Radius, 0f, 1f));
                                break;
                            }
                        case ArcFlatGeometry a:
                            {
                                float start = a.StartAngle, end = a.EndAngle;
                                // Angles are fractions of a turn, and an end at or before the
                                // start wraps once: start 0.75 and end 0.25 sweep from 0.75 to
                                // 1.25, half a turn in 24 segments.
                                if (end <= start)
                                    end += 1f;
                                yield return Lines(m, line, Ellipse(a.Origin, a.Major, a.Minor, start, end));
                                break;
                            }
                        case EllipseFlatGeometry e:
                            yield return Lines(m, line, Ellipse(e.Origin, e.MajorOffset, e.MinorOffset, 0f, 1f));
                            break;
                        // Only the dimension line from DimensionStart to DimensionEnd and its text
                        // are drawn; the text height of 0 leaves the size to the writers'
                        // defaults.
                        case DimensionLinearBase d:
                            yield return Lines(m, line, d.DimensionStart, d.DimensionEnd);
                            if (!string.IsNullOrEmpty(d.Text))
                                yield return Text(m, font, d.Text, d.TextPosition, 0f);
                            break;
                        case TextGeometry t when !string.IsNullOrEmpty(t.Text):
                            yield return Text(m, font, t.Text, t.Position, t.Size);
                            break;
                    }
                }
            }
        }

        private static Color ColorOf(FlexColor? c) => c.HasValue && c.Value.IsValid() ? c.Value.ToColor() : Color.Black;

        private static Vector3 AnyPerpendicular(Vector3 n)
        {
            // Crossing with an axis close to the normal would give a near-zero vector, so a normal
            // mostly along Z is crossed with Y instead; for example, (0, 0, 1) gives (-1, 0, 0).
            var u = Math.Abs(n.Z) > 0.9f ? Vector3.Cross(n, Vector3.UnitY) : Vector3.Cross(n, Vector3.UnitZ);
            // A zero-length normal gives a zero cross product, and UnitX keeps the result usable.
            return u.Length > 0f ? u.Normalized() : Vector3.UnitX;
        }

        /// <summary>Points of an ellipse from <paramref name="start"/> to <paramref name="end"/>, in fractions of a full turn.</summary>
        private static Point3[] Ellipse(Point3 origin, Vector3 major, Vector3 minor, float start, float end)
        {
            // At least two segments even for a tiny sweep; a full turn gives 48 segments and 49
            // points, the last landing on the first.
            int n = Math.Max(2, (int)Math.Ceiling(ArcSegments * (end - start)));
            return Enumerable.Range(0, n + 1).Select(i =>
            {
                // Point i sits at fraction start + span * i / n of a turn, converted to radians.
                double a = 2 * Math.PI * (start + (end - start) * i / n);
                return origin + major * (float)Math.Cos(a) + minor * (float)Math.Sin(a);
            }).ToArray();
        }

        /// <summary>
        /// Each point goes through the node's net matrix and the result's Z is dropped, so the
        /// drawing is its projection onto the XY plane.
        /// </summary>
        private static Item Lines(Matrix4 m, Color color, params Point3[] points) =>
            new Item { Points = points.Select(p => ToPoint(m, p)).ToList(), Color = color };

        private static Item Text(Matrix4 m, Color color, string text, Point3 position, float height)
        {
            // The height is scaled as the node scales its drawing; a text without one takes a default.
            var scaled = (m.TransformPoint(position + new Vector3(0f, height, 0f)) - m.TransformPoint(position)).Length;
            // The anchor is the transformed position; a scaled height that is not positive is
            // stored as 0, so TextSize and the DXF writer pick a default.
            return new Item { Points = new List<PointF> { ToPoint(m, position) }, Text = text, TextHeight = scaled > 0f ? scaled : 0f, Color = color };
        }

        private static PointF ToPoint(Matrix4 m, Point3 p)
        {
            var w = m.TransformPoint(p);
            return new PointF(w.X, w.Y);
        }

        /// <summary>The drawing's extent (a unit square round the origin when it draws nothing).</summary>
        private static RectangleF Bounds(List<Item> items)
        {
            // Points with NaN coordinates are left out of the extent.
            var pts = items.SelectMany(i => i.Points).Where(p => !float.IsNaN(p.X) && !float.IsNaN(p.Y)).ToList();
            if (pts.Count == 0)
                return new RectangleF(-0.5f, -0.5f, 1f, 1f);
            float x0 = pts.Min(p => p.X), x1 = pts.Max(p => p.X), y0 = pts.Min(p => p.Y), y1 = pts.Max(p => p.Y);
            // Padding is 2% of the longer side plus a tiny constant, so a single point or a
            // straight axis-parallel line still has nonzero width and height; an extent of 0..100
            // by 0..50 becomes -2..102 by -2..52.
            float pad = Math.Max(x1 - x0, y1 - y0) * 0.02f + 1e-6f;
            return RectangleF.FromLTRB(x0 - pad, y0 - pad, x1 + pad, y1 + pad);
        }

        /// <summary>Maps drawing coordinates (Y up) onto a page of the given size (Y down), fitted and centred.</summary>
        private static Func<PointF, PointF> Fit(RectangleF b, double width, double height, out double scale)
        {
            // One scale for both axes keeps the proportions: the tighter axis decides, and ox or
            // oy centres the other.
            double s = Math.Min(width / b.Width, height / b.Height);
            double ox = (width - b.Width * s) / 2, oy = (height - b.Height * s) / 2;
            scale = s;
            // Bottom is the largest Y in drawing units, so the top of the drawing lands at oy: a
            // 100 by 100 extent on a 200 by 100 page gets scale 1, ox 50 and oy 0.
            return p => new PointF((float)(ox + (p.X - b.Left) * s), (float)(oy + (b.Bottom - p.Y) * s));
        }

        /// <summary>
        /// Size in the output's units (PDF points or picture pixels): the scaled height, or 10 when
        /// there is none, and never below 4.
        /// </summary>
        private static float TextSize(Item item, double scale) => (float)Math.Max(4.0, item.TextHeight > 0f ? item.TextHeight * scale : 10.0);

        private static void WritePdf(List<Item> items, string fileName, bool pdfA, Color background)
        {
            // The fallback resolver must be installed before the first XFont is created below.
            PdfFonts.EnsureResolver();
            using (var doc = new PdfSharp.Pdf.PdfDocument())
            {
                var page = doc.AddPage();
                page.Size = PdfSharp.PageSize.A3;
                page.Orientation = PdfSharp.PageOrientation.Landscape;
                // Twenty points stay free on each side, and the extent is fitted into the rest of
                // the page.
                double margin = 20;
                using (var gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page))
                {
                    // Drawn first so every item lies on top of it; an empty background leaves the
                    // page unpainted.
                    if (!background.IsEmpty)
                        gfx.DrawRectangle(new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(background.ToArgb())), 0, 0, page.Width.Point, page.Height.Point);
                    // scale converts drawing units to points and is reused for the text sizes.
                    var map = Fit(Bounds(items), page.Width.Point - 2 * margin, page.Height.Point - 2 * margin, out double scale);
                    Func<PointF, PdfSharp.Drawing.XPoint> at = p =>
                    {
                        var q = map(p);
                        return new PdfSharp.Drawing.XPoint(q.X + margin, q.Y + margin);
                    };
                    // Items paint in collected order; a text is drawn at its anchor, and lines
                    // need at least two points, so a lone point draws nothing.
                    foreach (var item in items)
                    {
                        var color = PdfSharp.Drawing.XColor.FromArgb(item.Color.ToArgb());
                        if (item.Text != null)
                        {
                            var font = new PdfSharp.Drawing.XFont(PdfFonts.Family, TextSize(item, scale));
                            gfx.DrawString(item.Text, font, new PdfSharp.Drawing.XSolidBrush(color), at(item.Points[0]));
                        }
                        else if (item.Points.Count > 1)
                            gfx.DrawLines(new PdfSharp.Drawing.XPen(color, 0.5), item.Points.Select(at).ToArray());
                    }
                }
                // The PDF/A flag has to be set before Save writes the file.
                if (pdfA)
                    doc.SetPdfA();
                doc.Save(fileName);
            }
        }

        private static void WriteImage(List<Item> items, string fileName, SymbolOutputFormat format, Color background)
        {
            const int longSide = 2000;
            var b = Bounds(items);
            // The longer side of the extent becomes 2000 pixels and the other follows its ratio,
            // with a minimum of 1: an extent 100 wide and 50 high gives 2000 by 1000.
            int w = b.Width >= b.Height ? longSide : Math.Max(1, (int)(longSide * b.Width / b.Height));
            int h = b.Width >= b.Height ? Math.Max(1, (int)(longSide * b.Height / b.Width)) : longSide;
            using (var bmp = new Bitmap(w, h))
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // Without a background the picture is cleared to white, since a new bitmap starts
                // out transparent.
                g.Clear(background.IsEmpty ? Color.White : background);
                // There is no margin here; the 2% padding from Bounds keeps the drawing off the
                // picture's edge.
                var map = Fit(b, w, h, out double scale);
                foreach (var item in items)
                {
                    if (item.Text != null)
                    {
                        using (var font = new Font(FontFamily.GenericSansSerif, TextSize(item, scale), GraphicsUnit.Pixel))
                        using (var brush = new SolidBrush(item.Color))
                        {
                            var p = map(item.Points[0]);
                            // DrawString puts the text's top-left corner at the given point, so
                            // lifting it by the font height puts the text's bottom on the anchor.
                            g.DrawString(item.Text, font, brush, p.X, p.Y - font.Height);
                        }
                    }
                    else if (item.Points.Count > 1)
                    {
                        using (var pen = new Pen(item.Color, 1f))
                            g.DrawLines(pen, item.Points.Select(map).ToArray());
                    }
                }
                // PNG is also the result for any format value not named here.
                var imageFormat = format == SymbolOutputFormat.BMP ? ImageFormat.Bmp : format == SymbolOutputFormat.JPG ? ImageFormat.Jpeg
                    : format == SymbolOutputFormat.GIF ? ImageFormat.Gif : format == SymbolOutputFormat.TIFF ? ImageFormat.Tiff : ImageFormat.Png;
                bmp.Save(fileName, imageFormat);
            }
        }

        /// <summary>The seven basic AutoCAD colours (index 1..7) by their RGB.</summary>
        private static readonly Color[] AciColors = { Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta, Color.White };

        /// <summary>
        /// The AutoCAD colour index of <paramref name="c"/>: the nearest basic colour, black and white as 7 (drawn in the
        /// background's contrast colour); in colour compatible mode every entity takes 7.
        /// </summary>
        private static int Aci(Color c, bool compatible)
        {
            // Any grey, black and white included, maps to 7 without a search.
            if (compatible || (c.R == c.G && c.G == c.B))
                return 7;
            int best = 0;
            double bestD = double.MaxValue;
            for (int i = 0; i < AciColors.Length; i++)
            {
                // Squared RGB distance to each basic colour, where the strict comparison below
                // keeps the first of equal distances; (200, 30, 30) is nearest to red and gives 1.
                double d = Math.Pow(c.R - AciColors[i].R, 2) + Math.Pow(c.G - AciColors[i].G, 2) + Math.Pow(c.B - AciColors[i].B, 2);
                if (d < bestD)
                {
                    bestD = d;
                    best = i;
                }
            }
            return best + 1;
        }

        private static void WriteDxf(List<Item> items, string fileName, bool colorCompatible)
        {
            var inv = CultureInfo.InvariantCulture;
            // The file holds only an ENTITIES section followed by EOF, with no header or tables.
            using (var w = new StreamWriter(fileName))
            {
                // Each group is written as its code and its value on two lines; the invariant
                // culture keeps a decimal point whatever the system's locale.
                void Pair(int code, object value) => w.Write(code.ToString(inv) + "\n" + Convert.ToString(value, inv) + "\n");
                Pair(0, "SECTION");
                Pair(2, "ENTITIES");
                foreach (var item in items)
                {
                    // Coordinates below are drawing units after the node transform, not fitted to
                    // a page.
                    int color = Aci(item.Color, colorCompatible);
                    if (item.Text != null)
                    {
                        Pair(0, "TEXT");
                        Pair(8, "0");
                        Pair(62, color);
                        Pair(10, item.Points[0].X);
                        Pair(20, item.Points[0].Y);
                        Pair(30, 0.0);
                        // A text without a height gets 1 drawing unit.
                        Pair(40, item.TextHeight > 0f ? item.TextHeight : 1.0);
                        // Line breaks become spaces because a group value has to fit on one line.
                        Pair(1, item.Text.Replace("\r", " ").Replace("\n", " "));
                        continue;
                    }
                    // n points give n - 1 LINE entities; a closed outline's last segment returns
                    // to its start.
                    for (int i = 0; i + 1 < item.Points.Count; i++)
                    {
                        Pair(0, "LINE");
                        Pair(8, "0");
                        Pair(62, color);
                        Pair(10, item.Points[i].X);
                        Pair(20, item.Points[i].Y);
                        Pair(30, 0.0);
                        Pair(11, item.Points[i + 1].X);
                        Pair(21, item.Points[i + 1].Y);
                        Pair(31, 0.0);
                    }
                }
                Pair(0, "ENDSEC");
                Pair(0, "EOF");
            }
        }

        /// <summary>
        /// The font PDF texts are written in: PDFsharp finds Windows' fonts itself; elsewhere (Mono on Linux) it falls
        /// back to the first of these font files present.
        /// </summary>
        private class PdfFonts : PdfSharp.Fonts.IFontResolver
        {
            /// <summary>
            /// The family that PDF texts ask for; where PDFsharp cannot find it, the fallback
            /// resolver below supplies a face.
            /// </summary>
            public const string Family = "Arial";

            /// <summary>
            /// Searched in this order, and the first path that exists is used.
            /// </summary>
            private static readonly string[] Candidates =
            {
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf"),
                "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
                "/usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf"
            };

            private static readonly object Lock = new object();

            public static void EnsureResolver()
            {
                // The lock stops concurrent exports from racing on the global setting; a fallback
                // resolver that is already installed is left in place.
                lock (Lock)
                {
                    if (PdfSharp.Fonts.GlobalFontSettings.FallbackFontResolver == null)
                        PdfSharp.Fonts.GlobalFontSettings.FallbackFontResolver = new PdfFonts();
                }
            }

            /// <summary>
            /// Every family maps to the single face FallbackFont, with the bold and italic flags
            /// passed on.
            /// </summary>
            public PdfSharp.Fonts.FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) =>
                new PdfSharp.Fonts.FontResolverInfo("FallbackFont", isBold, isItalic);

            public byte[] GetFont(string faceName)
            {
                // Read on every request: the first candidate that exists, else the first .ttf
                // found anywhere under /usr/share/fonts, else null when the system has none.
                var file = Candidates.FirstOrDefault(File.Exists)
                           ?? (Directory.Exists("/usr/share/fonts") ? Directory.EnumerateFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories).FirstOrDefault() : null);
                return file == null ? null : File.ReadAllBytes(file);
            }
        }
    }
}
