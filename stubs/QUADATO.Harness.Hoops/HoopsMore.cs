// Stand-in for QUADATO.Harness.Hoops (continued): the attributes, camera, coordinate mappings
// and further geometry kinds of segments, the kernel window's settings, and the node and
// geometry handlers' calls. Attributes are kept as the option strings the plug-in sets; the
// camera is a plain orthographic camera; nothing is drawn and picks find nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Hoops
{
    /// <summary>A geometry key of a segment.</summary>
    public partial class Geometry : Key
    {
        public Geometry(long keyId) : base(keyId) { }

        internal static Geometry Wrap(long id)
        {
            switch (KeyDatabase.Get(id)?.Kind)
            {
                case "image": return new Image(id);
                case "shell": return new Shell(id);
                case "text": return new Text(id);
                default: return new Geometry(id);
            }
        }
    }

    /// <summary>An image geometry: its name and size in pixels.</summary>
    public partial class Image : Geometry
    {
        public Image(long keyId) : base(keyId) { }

        public string Name
        {
            get => KeyDatabase.Get(KeyId)?.Attrs.TryGetValue("name", out var n) == true ? (string)n : null;
            set { var e = KeyDatabase.Get(KeyId); if (e != null) e.Attrs["name"] = value; }
        }

        public int Width => KeyDatabase.Get(KeyId)?.Attrs.TryGetValue("width", out var w) == true ? (int)w : 0;

        public int Height => KeyDatabase.Get(KeyId)?.Attrs.TryGetValue("height", out var h) == true ? (int)h : 0;
    }

    /// <summary>A shell (faceted surface) geometry.</summary>
    public partial class Shell : Geometry
    {
        public Shell(long keyId) : base(keyId) { }
    }

    /// <summary>An include of another segment.</summary>
    public class Include : Key
    {
        public Include(long keyId) : base(keyId) { }

        public Segment IncludeSegment => KeyDatabase.Get(KeyId)?.Data is long id ? new Segment(id) : null;
    }

    /// <summary>A named style segment applied to a segment.</summary>
    public class Style : Key
    {
        public Style(long keyId) : base(keyId) { }

        public Segment StyleSegment => KeyDatabase.Get(KeyId)?.Data is long id ? new Segment(id) : null;
    }

    /// <summary>A texture definition of a segment (its coordinate transform).</summary>
    public class SegmentTexture
    {
        public Matrix4 Matrix { get; set; } = Matrix4.Identity;
    }

    /// <summary>
    /// One hit of a pick: the key found, its segment and geometry, the face plane and point hit,
    /// the face's points with the offsets of its loops, and the edge hit.
    /// </summary>
    public class Selection : Segment
    {
        /// <summary>A hit on <paramref name="keyId"/> (a segment, or a geometry of one); the selection is the segment hit.</summary>
        public Selection(long keyId) : base(KeyDatabase.Get(keyId)?.Kind == "segment" ? keyId : KeyDatabase.Get(keyId)?.Parent ?? 0)
        {
            segment = new Segment(KeyId);
            geometry = new Key(keyId);
        }

        public Segment segment;
        public Key geometry;
        public Plane plane = Plane.Invalid;
        public Point3 position = Point3.Invalid;
        public Point3[] points = new Point3[0];
        public int[] offsets = new int[0];
        public Edge edge = Edge.Invalid;
    }

    public partial class Segment
    {
        private KeyDatabase.Entry E => KeyDatabase.Get(KeyId);

        private T Attr<T>(string name, T dflt) => E != null && E.Attrs.TryGetValue(name, out var v) && v is T t ? t : dflt;

        private void SetAttr(string name, object value) => E?.SetAttr(name, value);

        /// <summary>The attribute as set here or on the nearest parent that sets it.</summary>
        private string Net(string name)
        {
            for (var e = E; e != null; e = e.Parent == 0 ? null : KeyDatabase.Get(e.Parent))
                if (e.Attrs.TryGetValue(name, out var v))
                    return v as string;
            return null;
        }

        /// <summary>Full path: the name of a path segment, or the parent's path and the sub-segment's name.</summary>
        public string Path
        {
            get
            {
                var e = E;
                if (e == null)
                    return null;
                if (e.Parent == 0)
                    return e.Name;
                var parent = new Segment(e.Parent).Path;
                return (parent == "/" ? "" : parent) + "/" + e.Name;
            }
        }

        public string Color { get => Attr<string>("color", null); set => SetAttr("color", value); }
        public string Visibility { get => Attr<string>("visibility", null); set => SetAttr("visibility", value); }
        public string Heuristics { get => Attr<string>("heuristics", null); set => SetAttr("heuristics", value); }
        public string RenderingOptions { get => Attr<string>("rendering options", null); set => SetAttr("rendering options", value); }
        public string DriverOptions { get => Attr<string>("driver options", null); set => SetAttr("driver options", value); }
        public string EdgePattern { get => Attr<string>("edge pattern", null); set => SetAttr("edge pattern", value); }
        public string FacePattern { get => Attr<string>("face pattern", null); set => SetAttr("face pattern", value); }
        public string LinePattern { get => Attr<string>("line pattern", null); set => SetAttr("line pattern", value); }
        public string TextAlignment { get => Attr<string>("text alignment", null); set => SetAttr("text alignment", value); }
        public string TextFont { get => Attr<string>("text font", null); set => SetAttr("text font", value); }
        public string Handedness { get => Attr<string>("handedness", null); set => SetAttr("handedness", value); }
        public string Selectability { get => Attr<string>("selectability", null); set => SetAttr("selectability", value); }
        public string WindowPattern { get => Attr<string>("window pattern", null); set => SetAttr("window pattern", value); }
        public string VariableLineWeight { get => Attr<string>("variable line weight", null); set => SetAttr("variable line weight", value); }
        public string MarkerSymbol { get => Attr<string>("marker symbol", null); set => SetAttr("marker symbol", value); }
        public double EdgeWeight { get => Attr("edge weight", 1.0); set => SetAttr("edge weight", value); }
        public double LineWeight { get => Attr("line weight", 1.0); set => SetAttr("line weight", value); }
        public double MarkerSize { get => Attr("marker size", 1.0); set => SetAttr("marker size", value); }
        public int Priority { get => Attr("priority", 0); set => SetAttr("priority", value); }
        public bool WindowFrame { get => Attr("window frame", true); set => SetAttr("window frame", value); }
        public Rect Window { get => Attr("window", new Rect(-1f, 1f, 1f, -1f)); set => SetAttr("window", value); }
        public Point3[] ClipRegion { get => Attr<Point3[]>("clip region", null); set => SetAttr("clip region", value); }
        public Vector3 TextPath { get => Attr("text path", Vector3.UnitX); set => SetAttr("text path", value); }

        public string NetColor => Net("color");
        public string NetVisibility => Net("visibility");
        public string NetHeuristics => Net("heuristics");
        public string NetRenderingOptions => Net("rendering options");

        public FlexColor FaceColor => Attr("face color", FlexColor.Invalid);
        public FlexColor NetFaceColor
        {
            get
            {
                for (var e = E; e != null; e = e.Parent == 0 ? null : KeyDatabase.Get(e.Parent))
                    if (e.Attrs.TryGetValue("face color", out var v))
                        return (FlexColor)v;
                return FlexColor.Invalid;
            }
        }
        public FlexColor FaceDiffuseColor => FaceColor;
        public FlexColor FaceSpecularColor => Attr("face specular color", FlexColor.Invalid);
        public FlexColor FaceTransmissionColor => Attr("face transmission color", FlexColor.Invalid);
        public FlexColor FaceGloss => Attr("face gloss", FlexColor.Invalid);

        public void SetFaceColor(FlexColor color) => SetAttr("face color", color);

        public void SetColorMap(string colors) => SetAttr("color map", colors);

        /// <summary>The segment's own transform (invalid while it has none).</summary>
        public Matrix4 Matrix { get => Attr("matrix", Matrix4.Invalid); set => SetAttr("matrix", value.IsValid() ? (object)value : null); }

        /// <summary>The transforms of the parents and this segment, outermost first.</summary>
        public Matrix4 NetMatrix
        {
            get
            {
                var m = Matrix4.Identity;
                for (var e = E; e != null; e = e.Parent == 0 ? null : KeyDatabase.Get(e.Parent))
                    if (e.Attrs.TryGetValue("matrix", out var v))
                        m = (Matrix4)v * m;
                return m;
            }
        }

        public void TransformBy(Matrix4 m) => Matrix = Matrix.IsValid() ? m * Matrix : m;

        public SegmentTexture Texture
        {
            get
            {
                var t = Attr<SegmentTexture>("texture", null);
                if (t == null)
                    SetAttr("texture", t = new SegmentTexture());
                return t;
            }
        }

        /// <summary>One option of an option string ("a=b, c, no d"): its value, "on" when named alone, "off" with "no".</summary>
        private static string Option(string options, string name)
        {
            if (options == null)
                return null;
            foreach (var part in options.Split(','))
            {
                var p = part.Trim();
                var eq = p.IndexOf('=');
                var key = (eq < 0 ? p : p.Substring(0, eq)).Trim();
                if (key == name)
                    return eq < 0 ? "on" : p.Substring(eq + 1).Trim();
                if (key == "no " + name)
                    return "off";
            }
            return null;
        }

        public string get_DriverOption(string name) => Option(DriverOptions, name);
        public string get_HeuristicsOption(string name) => Option(Heuristics, name);
        public string get_UserOption(string name) => Attr<string>("user " + name, null);
        public string get_UnicodeOption(string name) => Attr<string>("user " + name, null);
        public void set_UserOption(string name, string value) => SetAttr("user " + name, value);

        /// <summary>Sets (or with null removes) one rendering option.</summary>
        public void set_RenderingOption(string name, string value)
        {
            var parts = (RenderingOptions ?? string.Empty).Split(',').Select(p => p.Trim()).Where(p => p.Length > 0 && (p.Split('=')[0].Trim() != name)).ToList();
            if (value != null)
                parts.Add(name + "=" + value);
            RenderingOptions = parts.Count == 0 ? null : string.Join(", ", parts);
        }

        public List<Segment> Children => KeyDatabase.ChildrenOf(KeyId).Where(c => c.Kind == "segment").Select(c => new Segment(c.Id)).ToList();
        public List<Include> Includes => KeyDatabase.ChildrenOf(KeyId).Where(c => c.Kind == "include").Select(c => new Include(c.Id)).ToList();
        public List<Image> Images => KeyDatabase.ChildrenOf(KeyId).Where(c => c.Kind == "image").Select(c => new Image(c.Id)).ToList();
        public List<Key> References => KeyDatabase.ChildrenOf(KeyId).Where(c => c.Kind == "reference").Select(c => new Key(c.Id)).ToList();
        public List<Style> Styles => KeyDatabase.ChildrenOf(KeyId).Where(c => c.Kind == "style").Select(c => new Style(c.Id)).ToList();

        public void DeleteChildren()
        {
            foreach (var c in KeyDatabase.ChildrenOf(KeyId).Where(c => c.Kind == "segment"))
                KeyDatabase.Delete(c.Id);
        }

        public void DeleteGeometry()
        {
            foreach (var c in KeyDatabase.ChildrenOf(KeyId).Where(c => c.Kind != "segment" && c.Kind != "include" && c.Kind != "style"))
                KeyDatabase.Delete(c.Id);
        }

        /// <summary>Makes the segment a sub-segment of <paramref name="newParent"/>.</summary>
        public void Move(Segment newParent) => KeyDatabase.Reparent(KeyId, newParent.KeyId);

        /// <summary>The stand-in keeps each shell apart (merging them changes nothing it shows).</summary>
        public void MergeShells() { }

        /// <summary>Levels of detail are not made by the stand-in.</summary>
        public void GenerateLOD(int levels, float ratio) { }

        /// <summary>Writes the segment's path as its stream; the stand-in keeps no more.</summary>
        public void Serialize(Stream stream)
        {
            var w = new BinaryWriter(stream);
            w.Write(Path ?? string.Empty);
            w.Flush();
        }

        /// <summary>Reads what <see cref="Serialize"/> wrote; nothing of it is loaded.</summary>
        public void Deserialize(Stream stream) { }

        /// <summary>Writing kernel stream files is not done by the stand-in.</summary>
        public bool Write(string file) => false;

        /// <summary>Width and height of a text in the segment's font (0.6 by 1 of the font size per character).</summary>
        public Vector3 ComputeTextSize(string text)
        {
            float size = 1f;
            var font = Option(TextFont, "size");
            if (font != null)
                float.TryParse(new string(font.TakeWhile(ch => char.IsDigit(ch) || ch == '.').ToArray()), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out size);
            return new Vector3((text ?? string.Empty).Length * 0.6f * size, size, 0f);
        }

        #region camera and mappings

        /// <summary>A kernel camera: position, target, up vector, field and projection.</summary>
        public class _Camera
        {
            public Point3 Position { get; set; } = new Point3(0f, 0f, 5f);
            public Point3 Target { get; set; } = Point3.Zero;
            public Vector3 Up { get; set; } = Vector3.UnitY;
            public float Width { get; set; } = 2f;
            public float Height { get; set; } = 2f;
            public string Projection { get; set; } = "orthographic";

            public void Set(Point3 position, Point3 target, Vector3 up, float width, float height, string projection)
            {
                Position = position;
                Target = target;
                Up = up;
                Width = width;
                Height = height;
                Projection = projection;
            }

            internal Vector3 Direction => (Target - Position).Normalized();

            internal Vector3 Right => Direction.CrossProduct(Up).Normalized();

            /// <summary>Turns the position about the target: <paramref name="theta"/> degrees about up, <paramref name="phi"/> about right.</summary>
            public void Orbit(float theta, float phi)
            {
                var m = Matrix4.FromRotation(-theta * (float)Math.PI / 180f, Up) * Matrix4.FromRotation(-phi * (float)Math.PI / 180f, Right);
                var offset = m.TransformVector(Position - Target);
                Up = m.TransformVector(Up);
                Position = Target + offset;
            }

            /// <summary>Turns the up vector about the viewing direction by <paramref name="theta"/> degrees.</summary>
            public void Roll(float theta) => Up = Matrix4.FromRotation(theta * (float)Math.PI / 180f, Direction).TransformVector(Up);

            /// <summary>Moves position and target along right, up and the viewing direction.</summary>
            public void Dolly(float right, float up, float into)
            {
                var d = Right * right + Up * up + Direction * into;
                Position += d;
                Target += d;
            }

            /// <summary>Zooms by <paramref name="ratio"/> about a window point.</summary>
            public void ZoomTo(double ratio, double x, double y)
            {
                if (ratio <= 0)
                    return;
                var shift = Right * (float)(x * Width / 2 * (1 - 1 / ratio)) + Up * (float)(y * Height / 2 * (1 - 1 / ratio));
                Position += shift;
                Target += shift;
                Width /= (float)ratio;
                Height /= (float)ratio;
            }

            public _Camera Clone() => (_Camera)MemberwiseClone();
        }

        /// <summary>The segment's camera (the nearest one up the parents, or a camera of its own).</summary>
        public _Camera Camera
        {
            get
            {
                for (var e = E; e != null; e = e.Parent == 0 ? null : KeyDatabase.Get(e.Parent))
                    if (e.Attrs.TryGetValue("camera", out var c))
                        return (_Camera)c;
                var cam = new _Camera();
                SetAttr("camera", cam);
                return cam;
            }
        }

        /// <summary>Size of the window in pixels (set by the kernel window; 640 x 480 until then).</summary>
        internal int PixelWidth => Math.Max(1, Attr("pixel width", 640));

        internal int PixelHeight => Math.Max(1, Attr("pixel height", 480));

        internal void SetPixelSize(int width, int height)
        {
            SetAttr("pixel width", width);
            SetAttr("pixel height", height);
        }

        public float GetWindowAspectRatio() => (float)PixelWidth / PixelHeight;

        public Point3 PixelToWindow(Point3 p) => new Point3(2f * p.X / PixelWidth - 1f, 1f - 2f * p.Y / PixelHeight, p.Z);

        public Point3 WindowToPixel(Point3 p) => new Point3((p.X + 1f) * PixelWidth / 2f, (1f - p.Y) * PixelHeight / 2f, p.Z);

        /// <summary>A window point (-1..1) in the camera's plane through the target, then z along the view.</summary>
        public Point3 WindowToWorld(Point3 p)
        {
            var c = Camera;
            return c.Target + c.Right * (p.X * c.Width / 2f) + c.Up.Normalized() * (p.Y * c.Height / 2f) - c.Direction * p.Z;
        }

        public Point3 WorldToWindow(Point3 p)
        {
            var c = Camera;
            var d = p - c.Target;
            return new Point3(d.DotProduct(c.Right) / (c.Width / 2f), d.DotProduct(c.Up.Normalized()) / (c.Height / 2f), -d.DotProduct(c.Direction));
        }

        public Point3 PixelToWorld(Point3 p) => WindowToWorld(PixelToWindow(p));

        public Point3 WorldToPixel(Point3 p) => WindowToPixel(WorldToWindow(p));

        /// <summary>Camera space: right, up and distance from the camera position.</summary>
        public Point3 WorldToViewpoint(Point3 p)
        {
            var c = Camera;
            var d = p - c.Position;
            return new Point3(d.DotProduct(c.Right), d.DotProduct(c.Up.Normalized()), d.DotProduct(c.Direction));
        }

        public Point3 WindowToViewpoint(Point3 p) => WorldToViewpoint(WindowToWorld(p));

        #endregion

        #region inserting

        private long Ins(string kind, object data) => KeyDatabase.Add(kind, kind, KeyId, data);

        public long InsertLine(Point3 a, Point3 b) => Ins("line", new[] { a, b });
        public long InsertPolyline(Point3[] points) => Ins("polyline", points);
        public long InsertPolygon(Point3[] points) => Ins("polygon", points);
        public long InsertMarker(Point3 position) => Ins("marker", position);
        public long InsertCircle(Point3 p1, Point3 p2, Point3 p3) => Ins("circle", new[] { p1, p2, p3 });
        public long InsertCircularArc(Point3 p1, Point3 p2, Point3 p3) => Ins("circular arc", new[] { p1, p2, p3 });
        public long InsertCircularChord(Point3 p1, Point3 p2, Point3 p3) => Ins("circular chord", new[] { p1, p2, p3 });
        public long InsertCircularWedge(Point3 p1, Point3 p2, Point3 p3) => Ins("circular wedge", new[] { p1, p2, p3 });
        public long InsertEllipse(Point3 center, Point3 major, Point3 minor) => Ins("ellipse", new[] { center, major, minor });
        public long InsertEllipticalArc(Point3 center, Point3 major, Point3 minor, float start, float end) => Ins("elliptical arc", new object[] { center, major, minor, start, end });
        public long InsertCone(Point3 center, float radius, float height) => Ins("cone", new object[] { center, radius, height });
        public long InsertCylinder(Point3 p1, Point3 p2, float radius, string cap) => Ins("cylinder", new object[] { p1, p2, radius, cap });
        public long InsertSphere(Point3 center, float radius) => Ins("sphere", new object[] { center, radius });
        public long InsertPolycylinder(Point3[] points, float[] radii, string cap) => Ins("polycylinder", new object[] { points, radii, cap });
        public long InsertCuttingPlane(float a, float b, float c, float d) => Ins("cutting plane", new[] { a, b, c, d });
        public long InsertDistantLight(Vector3 direction) => Ins("distant light", direction);
        public long InsertGlyph(string name, sbyte[] data) => Ins("glyph", new object[] { name, data });
        public long InsertLineStyle(string name, string definition) => Ins("line style", new[] { name, definition });
        public long InsertGridRadial(Point3 origin, Point3 ref1, Point3 ref2, int count1, int count2) => Ins("grid", new object[] { "radial", origin, ref1, ref2, count1, count2 });
        public long InsertGridRectangular(Point3 origin, Point3 ref1, Point3 ref2, int count1, int count2) => Ins("grid", new object[] { "rectangular", origin, ref1, ref2, count1, count2 });
        public long InsertMesh(Point3[,] points, TCoord[,] tcoords) => Ins("mesh", new object[] { points, tcoords });
        public long InsertNurbsCurve(int degree, Point3[] points, float[] weights, float[] knots, double start, double end) => Ins("nurbs curve", new object[] { degree, points, weights, knots, start, end });
        public long InsertNurbsSurface(int uDegree, int vDegree, Point3[,] points, float[] weights, float[] uKnots, float[] vKnots) => Ins("nurbs surface", new object[] { uDegree, vDegree, points, weights, uKnots, vKnots });
        public long InsertText(Point3 position, string text) => Ins("text", new object[] { position, text });
        public long InsertShell(Point3[] points, int[] faces, Vector3[] normals, TCoord[] tcoords, bool merge) => Ins("shell", new object[] { points, faces, normals, tcoords });

        /// <summary>A text with a leader line to <paramref name="target"/> (label or measure).</summary>
        public long InsertLabel(string text, Point3 position, Point3 target, FlexFont font, FlexColor textColor, FlexColor backgroundColor, FlexColor lineColor, bool drawArrow, bool drawOnTop)
            => Ins("label", new object[] { text, position, target, font, textColor, backgroundColor, lineColor, drawArrow, drawOnTop });

        public long InsertMeasure2(string text, Point3 position, Point3 target, FlexFont font, FlexColor textColor, FlexColor backgroundColor, FlexColor lineColor, bool drawArrow, bool drawOnTop)
            => Ins("measure", new object[] { text, position, target, font, textColor, backgroundColor, lineColor, drawArrow, drawOnTop });

        /// <summary>An empty image of the given size, named <paramref name="name"/>.</summary>
        public Image InsertImage(string name, Point3 position, int width, int height)
        {
            var id = Ins("image", position);
            var e = KeyDatabase.Get(id);
            e.Attrs["name"] = name;
            e.Attrs["width"] = width;
            e.Attrs["height"] = height;
            return new Image(id);
        }

        /// <summary>An image from a file (the stand-in reads its size only if it is a bitmap it can open).</summary>
        public Image InsertImage(string name, Point3 position, string filename)
        {
            int w = 0, h = 0;
            try
            {
                using (var bmp = new System.Drawing.Bitmap(filename))
                {
                    w = bmp.Width;
                    h = bmp.Height;
                }
            }
            catch (Exception)
            {
            }
            return InsertImage(name, position, w, h);
        }

        public Image InsertImage(string name, Point3 position, FlexColor[,] pixels) => InsertImage(name, position, pixels.GetLength(0), pixels.GetLength(1));

        #endregion
    }

    public partial class Hoops3d
    {
        /// <summary>How the camera projects.</summary>
        public enum ProjectionType
        {
            Perspective,
            Orthographic,
            Stretched,
            Neutral,
            Orthogonal
        }

        /// <summary>The segments of the kernel's ready-made shapes: the round ones one per level of detail, boxes, plane and flat pin one each.</summary>
        public static class primitives
        {
            public static readonly List<Segment> spheres = Levels("spheres");
            public static readonly List<Segment> hemispheres = Levels("hemispheres");
            public static readonly List<Segment> cylinders = Levels("cylinders");
            public static readonly List<Segment> cones = Levels("cones");
            public static readonly List<Segment> barrels = Levels("barrels");
            public static readonly Segment box = new Segment("/include library/primitives/box");
            public static readonly Segment boxC = new Segment("/include library/primitives/boxC");
            public static readonly Segment plane = new Segment("/include library/primitives/plane");
            public static readonly Segment flatpin = new Segment("/include library/primitives/flatpin");

            private static List<Segment> Levels(string name) => Enumerable.Range(0, 5).Select(i => new Segment("/include library/primitives/" + name + "/" + i)).ToList();
        }

        private Segment Sub(string name) => new Segment(View.Path + "/" + name);

        public Segment Scene => Sub("scene");
        public Segment Model => Sub("scene/model");
        public Segment IncludeScene => Sub("include scene");
        public Segment Construction => Sub("scene/construction");
        public Segment WindowSpace => Sub("window space");
        public Segment WindowSpaceUniform => Sub("window space uniform");
        public Segment Axis => Sub("axis");
        public Segment ImageLibrary => new Segment("/image library");
        public Segment SharedImageLibrary => new Segment("/shared image library");
        public Segment StyleLibrary => new Segment("/style library");
        public Segment ModelObjectLibrary => new Segment("/model object library");
        public Segment ModelZombieLibrary => new Segment("/model zombie library");

        public static long GetGeometryLibraryKey() => new Segment("/geometry library").KeyId;

        /// <summary>World units per pixel of the segment's view (x and y).</summary>
        public static Vector3 GetPPM(Segment segment)
        {
            var c = segment.Camera;
            return new Vector3(c.Width / segment.PixelWidth, c.Height / segment.PixelHeight, 0f);
        }

        public ProjectionType Projection { get; set; } = ProjectionType.Orthographic;
        public int AxisPixelSize { get; set; } = 100;
        public int CubePixelSize { get; set; } = 100;
        public string DriverVersion => "stand-in";
        public bool IsAntialiasCapable => false;
        public int ZBufferDepth => 24;
        public float FPS => 0f;

        private FlexColor _top = FlexColor.White, _bottom = FlexColor.White;

        public void SetBackgroundColor(FlexColor top, FlexColor bottom)
        {
            _top = top;
            _bottom = bottom;
        }

        public void GetBackgroundColor(ref FlexColor top, ref FlexColor bottom)
        {
            top = _top;
            bottom = _bottom;
        }

        private int _cullingThreshold;
        private bool _lodMode;
        private float _lodThreshold;

        public int GetCullingThreshold() => _cullingThreshold;
        public void SetCullingThreshold(int value) => _cullingThreshold = value;
        public bool GetLodMode() => _lodMode;
        public void SetLodMode(bool value) => _lodMode = value;
        public float GetLodThreshold() => _lodThreshold;
        public void SetLodThreshold(float value) => _lodThreshold = value;

        public bool ConstantFrameRate { get; private set; }
        public bool OcclusionCulling { get; private set; }

        public void EnableConstantFrameRate(bool enable, float threshold) => ConstantFrameRate = enable;
        public void EnableOcclusionCulling(bool enable) => OcclusionCulling = enable;

        public void SetCamera(Point3 position, Point3 target, Vector3 up, float width, float height)
        {
            View.Camera.Set(position, target, up, width, height, Projection.ToString().ToLowerInvariant());
            OnCameraChanged();
        }

        public void GetCamera(ref Point3 position, ref Point3 target, ref Vector3 up, ref float width, ref float height)
        {
            var c = View.Camera;
            position = c.Position;
            target = c.Target;
            up = c.Up;
            width = c.Width;
            height = c.Height;
        }

        public event EventHandler CameraChanged;

        public void OnCameraChanged() => CameraChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>A wheel step zooms the view by 1.1 about the pointer.</summary>
        public void OnMouseWheel(MouseEventArgs e)
        {
            var w = View.PixelToWindow(new Point3(e.X, e.Y, 0f));
            View.Camera.ZoomTo(e.Delta > 0 ? 1.1 : 1 / 1.1, w.X, w.Y);
            OnCameraChanged();
        }

        public bool CameraMoving { get; private set; }
        public void StartCamera() => CameraMoving = true;
        public void StopCamera() => CameraMoving = false;

        /// <summary>Fits the view's camera to what the segment holds (its points); nothing changes for an empty segment.</summary>
        public void Fit(Segment segment)
        {
            var pts = Points(segment.KeyId).ToList();
            if (pts.Count == 0)
                return;
            var box = new Box(pts);
            var c = View.Camera;
            var dir = c.Direction;
            float size = Math.Max(box.Max.X - box.Min.X, Math.Max(box.Max.Y - box.Min.Y, box.Max.Z - box.Min.Z));
            size = size <= 0 ? 1f : size * 1.1f;
            c.Target = box.Center;
            c.Position = box.Center - dir * (size * 2f);
            c.Width = c.Height = size;
            OnCameraChanged();
        }

        private static IEnumerable<Point3> Points(long id)
        {
            foreach (var e in KeyDatabase.ChildrenOf(id))
            {
                if (e.Kind == "segment")
                    foreach (var p in Points(e.Id))
                        yield return p;
                else if (e.Data is Point3[] pts)
                    foreach (var p in pts)
                        yield return p;
                else if (e.Data is Point3 pt)
                    yield return pt;
            }
        }

        public void UpdateCubeCamera(Point3 direction, Point3 target, Vector3 up) { }
        public void UpdateCubeWindow(int width, int height) { }

        /// <summary>The part of the navigation cube under the pointer: the stand-in shows no cube.</summary>
        public string UpdateCubeHighlight(Point2 position, int width, int height) => string.Empty;

        public void ClearCubeHighlight() { }

        public bool ShellSelection { get; private set; }
        public void BeginShellSelection() => ShellSelection = true;
        public void EndShellSelection() => ShellSelection = false;

        /// <summary>Picks in a window area or at a point: nothing is drawn, so nothing is hit.</summary>
        public List<Selection> ComputeSelection(Segment segment, Rect windowArea) => new List<Selection>();

        public List<Selection> ComputeSelection(Segment segment, Point2 windowPoint) => new List<Selection>();
    }

    public partial class NodeHandlerImpl
    {
        private readonly Stack<long> _open = new Stack<long>();

        private KeyDatabase.Entry Current => KeyDatabase.Get(KeyDatabase.Open);

        /// <summary>Opens a segment for the calls that follow.</summary>
        public void Open(long key)
        {
            _open.Push(KeyDatabase.Open);
            KeyDatabase.Open = key;
        }

        public void Close() => KeyDatabase.Open = _open.Count > 0 ? _open.Pop() : 0;

        /// <summary>Opens a segment until the returned object is disposed.</summary>
        public IDisposable OpenD(long key)
        {
            Open(key);
            return new Closer(this);
        }

        private class Closer : IDisposable
        {
            private readonly NodeHandlerImpl _h;
            public Closer(NodeHandlerImpl h) => _h = h;
            public void Dispose() => _h.Close();
        }

        public bool KeyExists(long key) => KeyDatabase.Get(key) != null;

        public long Create(long parent, string name) => KeyDatabase.Add("segment", name, parent, null);

        public long CreateInOpenSegment(string name) => Create(KeyDatabase.Open, name);

        /// <summary>A style segment in the style library.</summary>
        public long CreateStyle(long library, string name) => KeyDatabase.Add("segment", name, library, null);

        /// <summary>A style segment in the style library with its colour, visibility and rendering options (null: none).</summary>
        public long CreateStyle(long library, string name, string color, string visibility, string renderingOptions)
        {
            var key = CreateStyle(library, name);
            var e = KeyDatabase.Get(key);
            if (color != null) e.Attrs["color"] = color;
            if (visibility != null) e.Attrs["visibility"] = visibility;
            if (renderingOptions != null) e.Attrs["rendering options"] = renderingOptions;
            return key;
        }

        public void Move(long key, long newParent) => KeyDatabase.Reparent(key, newParent);

        /// <summary>A reference in <paramref name="node"/> to the geometry <paramref name="geometry"/>.</summary>
        public long ReferenceGeometry(long geometry, long node) => KeyDatabase.Add("reference", "reference", node, geometry);

        private void Set(string name, object value) => Current?.SetAttr(name, value);

        public void SetColor(string value) => Set("color", value);
        public void SetVisibility(string value) => Set("visibility", value);
        public void SetHeuristics(string value) => Set("heuristics", value);
        public void SetRenderingOptions(string value) => Set("rendering options", value);
        public void SetEdgePattern(string value) => Set("edge pattern", value);
        public void SetEdgeWeight(string value) => Set("edge weight text", value);
        public void SetFacePattern(string value) => Set("face pattern", value);
        public void SetLinePattern(string value) => Set("line pattern", value);
        public void SetLineWeight(string value) => Set("line weight text", value);
        public void SetFont(string value) => Set("text font", value);
        public void SetTextAlignment(string value) => Set("text alignment", value);
        public void SetTextPath(Vector3 value) => Set("text path", value);
        public void SetTransform(Matrix4 value) => Set("matrix", value.IsValid() ? (object)value : null);

        /// <summary>Applies a style segment to the open segment.</summary>
        /// <summary>Applies a style segment to the open segment; returns the key of the style reference.</summary>
        public long SetStyle(long styleKey) => KeyDatabase.Add("style", "style", KeyDatabase.Open, styleKey);

        public void UnDefineTexture(string name) => Set("texture " + name, null);

        private static IEnumerable<Point3> PointsOf(long key) => KeyDatabase.ChildrenOf(key).SelectMany(e => e.Kind == "segment" ? PointsOf(e.Id) : e.Data is Point3[] p ? p : e.Data is Point3 q ? new[] { q } : new Point3[0]);

        /// <summary>Bounds of what a node holds, in world space.</summary>
        public Box ComputeBoundingBox(long key)
        {
            var m = new Segment(key).NetMatrix;
            var pts = PointsOf(key).Select(p => m * p).ToList();
            return pts.Count == 0 ? Box.Invalid : new Box(pts);
        }

        /// <summary>Bounds of what a node holds, in its own space.</summary>
        public Box ComputeBoundingBoxLocal(long key)
        {
            var pts = PointsOf(key).ToList();
            return pts.Count == 0 ? Box.Invalid : new Box(pts);
        }

        public Sphere ComputeBoundingSphere(long key)
        {
            var box = ComputeBoundingBox(key);
            return box.IsValid() ? new Sphere(box.Center, box.Min.DistanceTo(box.Max) / 2f) : Sphere.Invalid;
        }
    }
}
