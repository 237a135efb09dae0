// Stand-in for QUADATO.Harness.Hoops (continued): bounds and shells read back from the key
// database, the geometry kinds the plug-in's handlers insert, images and textures, fitting the
// camera, and the kernel's matrix, quaternion and mesh algorithms (worked out with MathLib).
// Nothing is drawn: images hold the pixels they were given (blank otherwise), read back as the
// program's BitmapData.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Hoops
{
    public partial class Segment
    {
        /// <summary>The segment that holds this one (null at the root).</summary>
        public new Segment Parent
        {
            get
            {
                var e = KeyDatabase.Get(KeyId);
                return e == null || e.Parent == 0 ? null : new Segment(e.Parent);
            }
        }

        /// <summary>Bounds of what the segment holds, in world space.</summary>
        public Box BoundingBox => new NodeHandlerImpl().ComputeBoundingBox(KeyId);

        /// <summary>Bounds of what the segment holds, in its own space.</summary>
        public Box BoundingBoxLocal => new NodeHandlerImpl().ComputeBoundingBoxLocal(KeyId);

        public Sphere BoundingSphere => ToSphere(BoundingBox);

        public Sphere BoundingSphereLocal => ToSphere(BoundingBoxLocal);

        private static Sphere ToSphere(Box box) => box.IsValid() ? new Sphere(box.Center, box.Min.DistanceTo(box.Max) / 2f) : Sphere.Invalid;

        /// <summary>A circle about <paramref name="center"/> in the plane of <paramref name="normal"/>.</summary>
        public long InsertCircle(Point3 center, float radius, Vector3 normal)
        {
            var n = normal;
            n.Normalize();
            var u = Math.Abs(n.Z) < 0.9f ? Vector3.Cross(n, Vector3.UnitZ) : Vector3.Cross(n, Vector3.UnitX);
            u.Normalize();
            var v = Vector3.Cross(n, u);
            return InsertCircle(center + u * radius, center + v * radius, center - u * radius);
        }

        /// <summary>The world point under a pixel, on a clip plane (the plane met along the view direction).</summary>
        public Point3 PixelToWorld(Point3 p, Plane clipPlane)
        {
            var w = PixelToWorld(p);
            var dir = Camera.Direction;
            float denom = clipPlane.Normal.Dot(dir);
            if (Math.Abs(denom) < 1e-9f)
                return w;
            float t = -(clipPlane.Normal.Dot(w.ToVector3()) + clipPlane.Constant) / denom;
            return w + dir * t;
        }

        /// <summary>The world point under a pixel, on a clip ray (its point nearest the view line through the pixel).</summary>
        public Point3 PixelToWorld(Point3 p, Ray clipRay)
        {
            var w = PixelToWorld(p);
            var d = clipRay.Direction;
            if (d.LengthSquared < 1e-12f)
                return clipRay.Origin;
            d.Normalize();
            return clipRay.Origin + d * d.Dot(w - clipRay.Origin);
        }

        /// <summary>Copies the segment's attributes, geometries and sub-segments into <paramref name="target"/>.</summary>
        public void Copy(Segment target)
        {
            var src = KeyDatabase.Get(KeyId);
            var dst = KeyDatabase.Get(target.KeyId);
            if (src == null || dst == null)
                return;
            foreach (var a in src.Attrs)
                dst.Attrs[a.Key] = a.Value;
            foreach (var c in KeyDatabase.ChildrenOf(KeyId))
            {
                if (c.Kind == "segment")
                    new Segment(c.Id).Copy(new Segment(KeyDatabase.Add("segment", c.Name, target.KeyId, null)));
                else
                    KeyDatabase.Add(c.Kind, c.Name, target.KeyId, c.Data);
            }
        }

        /// <summary>Keeps the segment's size on screen whatever the camera and model scale.</summary>
        public void MakeNonScalable() => RenderingOptions = "mask transform = (camera = scale, model = scale)";

        /// <summary>A shell in place of a geometry: its points (the stand-in keeps no faces of other kinds).</summary>
        public Shell InsertShell(Geometry geometry) => InsertShell(geometry, null);

        public Shell InsertShell(Geometry geometry, string options)
        {
            var pts = geometry.GetVertexBuffer();
            if (pts.Length == 0)
                return null;
            var id = KeyDatabase.Add("shell", "shell", KeyId, new object[] { pts, new int[0], new Vector3[0], new TCoord[0], false });
            return new Shell(id);
        }
    }

    public partial class Geometry
    {
        /// <summary>The geometry of a key, typed by its kind (null for an unknown key).</summary>
        public static Geometry FromKey(long key) => KeyDatabase.Get(key) == null ? null : Wrap(key);

        /// <summary>An image of the given pixels (BGRA rows) in the open segment.</summary>
        public static Image InsertImage(string name, Point3 position, int width, int height, byte[] data)
        {
            var img = new Segment(KeyDatabase.Open).InsertImage(name, position, width, height);
            KeyDatabase.Get(img.KeyId).Attrs["pixels"] = data;
            return img;
        }

        /// <summary>A level of detail of this geometry: a shell kept with it.</summary>
        public void InsertShell(int level, Point3[] points, int[] faces, Vector3[] normals, TCoord[] tcoords, bool merge)
        {
            var e = KeyDatabase.Get(KeyId);
            if (e != null)
                e.Attrs["lod " + level] = new object[] { points, faces, normals, tcoords, merge };
        }

        /// <summary>The points the geometry was inserted with.</summary>
        public Point3[] GetVertexBuffer() => PointsOf(KeyDatabase.Get(KeyId)?.Data).ToArray();

        /// <summary>Moves the geometry's points by a matrix.</summary>
        public void TransformBy(Matrix4 m)
        {
            var e = KeyDatabase.Get(KeyId);
            if (e == null)
                return;
            switch (e.Data)
            {
                case Point3[] pts:
                    e.Data = pts.Select(p => m * p).ToArray();
                    break;
                case Point3 p:
                    e.Data = m * p;
                    break;
                case object[] arr:
                    e.Data = arr.Select(o => o is Point3 q ? (object)(m * q) : o is Point3[] qs ? qs.Select(x => m * x).ToArray() : o).ToArray();
                    break;
            }
        }

        internal static IEnumerable<Point3> PointsOf(object data)
        {
            switch (data)
            {
                case Point3[] pts:
                    return pts;
                case Point3 p:
                    return new[] { p };
                case object[] arr:
                    return arr.SelectMany(PointsOf);
                case GeometryHandlerImpl.ShellData s:
                    return s.Points;
                default:
                    return Enumerable.Empty<Point3>();
            }
        }
    }

    public partial class Shell
    {
        private object[] Parts
        {
            get
            {
                var d = KeyDatabase.Get(KeyId)?.Data;
                if (d is GeometryHandlerImpl.ShellData s)
                    return new object[] { s.Points, s.Faces, s.NormalVectors, s.TCoords };
                return d as object[] ?? new object[] { new Point3[0], new int[0], new Vector3[0], new TCoord[0] };
            }
        }

        public Point3[] VertexArray => (Point3[])Parts[0] ?? new Point3[0];

        /// <summary>The face list: for each face its point count, then its point indices.</summary>
        public int[] FaceArray => (int[])Parts[1] ?? new int[0];

        public Vector3[] NormalArray => (Vector3[])Parts[2] ?? new Vector3[0];

        public TCoord[] TexCoordArray => (TCoord[])Parts[3] ?? new TCoord[0];

        public Point3[] get_VertexArray(int index, int count) => Slice(VertexArray, index, count);

        public int[] get_FaceArray(int index, int count) => Slice(FaceArray, index, count);

        public Vector3[] get_NormalArray(int index, int count) => Slice(NormalArray, index, count);

        public TCoord[] get_TexCoordArray(int index, int count) => Slice(TexCoordArray, index, count);

        private static T[] Slice<T>(T[] a, int index, int count) => a.Skip(index).Take(count).ToArray();

        private Dictionary<string, FlexColor> Colors
        {
            get
            {
                var e = KeyDatabase.Get(KeyId);
                if (e == null)
                    return new Dictionary<string, FlexColor>();
                if (!(e.Attrs.TryGetValue("colors", out var c) && c is Dictionary<string, FlexColor> d))
                    e.Attrs["colors"] = d = new Dictionary<string, FlexColor>();
                return d;
            }
        }

        public void SetFaceColors(int[] faceIndices, FlexColor color)
        {
            foreach (var i in faceIndices)
                set_FaceColor(i, color);
        }

        public void set_FaceColor(int index, FlexColor color) => Colors["face " + index] = color;

        public void set_VertexColor(int index, FlexColor color) => Colors["vertex " + index] = color;
    }

    public partial class Image
    {
        private byte[] Pixels => KeyDatabase.Get(KeyId)?.Attrs.TryGetValue("pixels", out var p) == true ? p as byte[] : null;

        /// <summary>The image's pixels (BGRA rows; blank where it was given none).</summary>
        public BitmapData GetBitmapData()
        {
            var res = new BitmapData(Math.Max(1, Width), Math.Max(1, Height));
            var px = Pixels;
            if (px != null)
                Array.Copy(px, res.Data, Math.Min(px.Length, res.Data.Length));
            return res;
        }

        public System.Drawing.Image GetImage()
        {
            using (var d = GetBitmapData())
                return d.GetBitmap();
        }
    }

    /// <summary>A texture defined on an image; its name is what colours name to use it.</summary>
    public class Texture
    {
        public Texture(string imageName)
        {
            Name = "texture_" + imageName;
        }

        public Texture(Image image, string options) : this(image.Name)
        {
            Options = options;
        }

        public string Name { get; }

        public string Options { get; }
    }

    /// <summary>The kernel's mesh algorithms.</summary>
    public static class Algorithm
    {
        /// <summary>Triangles (index triples) of a face list (each face: point count, then indices), fanned from each face's first point.</summary>
        public static int[] Triangulate(Point3[] points, int[] faces)
        {
            var tris = new List<int>();
            for (int i = 0; i < faces.Length;)
            {
                int n = Math.Abs(faces[i]);
                for (int k = 1; k + 1 < n; k++)
                {
                    tris.Add(faces[i + 1]);
                    tris.Add(faces[i + 1 + k]);
                    tris.Add(faces[i + 2 + k]);
                }
                i += n + 1;
            }
            return tris.ToArray();
        }

        public static Plane TransformPlane(Plane plane, Matrix4 m) => m * plane;

        /// <summary>
        /// Where two shells cross: a segment (two points) for each pair of their triangles that
        /// cut each other.
        /// </summary>
        public static Point3[][] ComputeIntersection(Point3[] points1, int[] faces1, Point3[] points2, int[] faces2)
        {
            var t1 = Triangles(points1, faces1).ToList();
            var t2 = Triangles(points2, faces2).ToList();
            var result = new List<Point3[]>();
            foreach (var a in t1)
                foreach (var b in t2)
                {
                    var pa = CutsOf(a, b).Concat(CutsOf(b, a)).ToList();
                    if (pa.Count >= 2)
                        result.Add(new[] { pa[0], pa[pa.Count - 1] });
                }
            return result.ToArray();
        }

        private static IEnumerable<Point3[]> Triangles(Point3[] pts, int[] faces)
        {
            var idx = Triangulate(pts, faces);
            for (int i = 0; i + 2 < idx.Length; i += 3)
                yield return new[] { pts[idx[i]], pts[idx[i + 1]], pts[idx[i + 2]] };
        }

        /// <summary>The points where the edges of triangle <paramref name="a"/> pass through triangle <paramref name="b"/>.</summary>
        private static IEnumerable<Point3> CutsOf(Point3[] a, Point3[] b)
        {
            var n = Vector3.Cross(b[1] - b[0], b[2] - b[0]);
            if (n.LengthSquared < 1e-12f)
                yield break;
            for (int i = 0; i < 3; i++)
            {
                var p = a[i];
                var q = a[(i + 1) % 3];
                float dp = n.Dot(p - b[0]), dq = n.Dot(q - b[0]);
                if (dp * dq > 0 || Math.Abs(dp - dq) < 1e-12f)
                    continue;
                var x = p + (q - p) * (dp / (dp - dq));
                if (Inside(x, b, n))
                    yield return x;
            }
        }

        private static bool Inside(Point3 x, Point3[] t, Vector3 n)
        {
            for (int i = 0; i < 3; i++)
                if (n.Dot(Vector3.Cross(t[(i + 1) % 3] - t[i], x - t[i])) < -1e-6f)
                    return false;
            return true;
        }
    }

    /// <summary>The kernel's matrix calls, on MathLib's matrices.</summary>
    public static class HMatrix
    {
        public static Matrix4 FromTranslation(Vector3 t) => Matrix4.FromTranslation(t);

        public static Matrix4 FromRotation(Vector3 r) => Matrix4.FromRotation(r);

        /// <summary>A rotation by angles <paramref name="r"/> about the point <paramref name="c"/>.</summary>
        public static Matrix4 FromRotation(Vector3 r, Point3 c) => Matrix4.FromTranslation(c.ToVector3()) * Matrix4.FromRotation(r) * Matrix4.FromTranslation(-c.ToVector3());

        public static Matrix4 FromRotation(Vector3 v1, Vector3 v2) => Matrix4.FromRotation(v1, v2);

        public static Matrix4 FromRotation(float angle, Vector3 axis) => Matrix4.FromRotation(angle, axis);

        public static Matrix4 FromScale(Vector3 s) => Matrix4.FromScale(s);

        public static double Determinant(Matrix4 m) => m.Determinant();

        /// <summary>The adjugate: the inverse times the determinant.</summary>
        public static Matrix4 Adjoint(Matrix4 m) => Scale(m.Inverse(), m.Determinant());

        private static Matrix4 Scale(Matrix4 m, float f)
        {
            var r = m;
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    r[i, j] = m[i, j] * f;
            return r;
        }

        public static Matrix4 Inverse(Matrix4 m) => m.Inverse();

        public static Matrix4 Multiply(Matrix4 m1, Matrix4 m2) => Matrix4.Multiply(m1, m2);
    }

    /// <summary>The kernel's quaternion calls.</summary>
    public static class HQuaternion
    {
        public static Matrix4 ToMatrix(Quaternion q) => q.ToMatrix();

        public static Quaternion FromMatrix(Matrix4 m) => Quaternion.FromMatrix(m);
    }

    public partial class Hoops3d
    {
        /// <summary>Fits the view's camera round a sphere.</summary>
        public void Fit(Sphere sphere)
        {
            if (!(sphere.Radius > 0))
                return;
            var c = View.Camera;
            var dir = c.Direction;
            float size = sphere.Radius * 2f;
            c.Target = sphere.Center;
            c.Position = sphere.Center - dir * (size * 2f);
            c.Width = c.Height = size;
            OnCameraChanged();
        }

        /// <summary>Zooms the view to a window area (-1..1 both ways).</summary>
        public void Fit(Rect window)
        {
            float w = Math.Abs(window.right - window.left), h = Math.Abs(window.top - window.bottom);
            if (w <= 0 || h <= 0)
                return;
            var c = View.Camera;
            var centre = View.WindowToWorld(new Point3((window.left + window.right) / 2f, (window.top + window.bottom) / 2f, 0f));
            var shift = centre - c.Target;
            c.Target = centre;
            c.Position = c.Position + shift;
            c.Width *= w / 2f;
            c.Height *= h / 2f;
            OnCameraChanged();
        }

        /// <summary>A copy of <paramref name="cam"/> looking at what the key holds from the same direction, with a field that holds it.</summary>
        public CameraBase GetFittedCamera(long key, CameraBase cam)
        {
            var res = cam.Clone();
            var box = new NodeHandlerImpl().ComputeBoundingBox(key);
            if (!box.IsValid())
                return res;
            var dir = res.Target - res.Position;
            if (dir.Length < 1e-6f)
                dir = new Vector3(0f, 0f, -1f);
            dir.Normalize();
            float size = Math.Max(box.Min.DistanceTo(box.Max), 1e-3f);
            res.Target = box.Center;
            res.Position = box.Center - dir * (size * 2f);
            res.Width = res.Height = size;
            return res;
        }

        /// <summary>Renders a driver segment (off-screen): the stand-in only counts it.</summary>
        public void Update(Segment driverSegment) => UpdateCount++;

        /// <summary>Picks along a ray: nothing is drawn, so nothing is hit.</summary>
        public List<Selection> ComputeSelection(Segment segment, Ray ray) => new List<Selection>();

        /// <summary>The segments a shell touches: nothing is drawn, so none.</summary>
        public List<Selection> ComputeSelection(Segment segment, Point3[] vertices, int[] faces) => new List<Selection>();
    }

    /// <summary>A text geometry: its place and string.</summary>
    public class Text : Geometry
    {
        public Text(long keyId) : base(keyId) { }

        private object[] Data => KeyDatabase.Get(KeyId)?.Data as object[];

        public Point3 Position
        {
            get => Data != null && Data[0] is Point3 p ? p : Point3.Invalid;
            set { var d = Data; if (d != null) d[0] = value; }
        }

        public string String => Data != null ? Data[1] as string : null;
    }

    public partial class GeometryHandlerImpl
    {
        /// <summary>A shell of points, face list (count, indices per face), normals and texture coordinates.</summary>
        public long InsertShellGeometry(Point3[] points, int[] faces, Vector3[] normals, TCoord[] tcoords) => Insert("shell", new object[] { points, faces, normals ?? new Vector3[0], tcoords ?? new TCoord[0], false });

        /// <summary>A shell read from streams of vertices (3 floats each), face list (ints), normals and texture coordinates (floats).</summary>
        public long InsertShellGeometry(System.IO.BinaryReader vertices, System.IO.BinaryReader faces, System.IO.BinaryReader normals, System.IO.BinaryReader texCoords)
            => InsertShellGeometry(ReadFloats(vertices), ReadInts(faces), ReadFloats(normals), ReadFloats(texCoords));

        private static float[] ReadFloats(System.IO.BinaryReader r)
        {
            var res = new List<float>();
            if (r != null)
                while (r.BaseStream.Position + 4 <= r.BaseStream.Length)
                    res.Add(r.ReadSingle());
            return res.ToArray();
        }

        private static int[] ReadInts(System.IO.BinaryReader r)
        {
            var res = new List<int>();
            if (r != null)
                while (r.BaseStream.Position + 4 <= r.BaseStream.Length)
                    res.Add(r.ReadInt32());
            return res.ToArray();
        }

        public long InsertLinearDimension(string text, Point3 textCenter, Vector3 textDirection, Point3[] points, string id) => Insert("dimension", new object[] { text, textCenter, textDirection, points, id });

        public long InsertLWPolyline(string id, Point3[][] points, float[] widths) => Insert("lw polyline", new object[] { id, points.SelectMany(p => p).ToArray(), widths });

        public long InsertNurbsCurve(int degree, Point3[] controlPoints, float[] weights, float[] knots, float start, float end) => Insert("nurbs curve", new object[] { degree, controlPoints, weights, knots, start, end });

        public long InsertText(string text, Point3 position) => Insert("text", new object[] { position, text });

        public long InsertAnnotation(string text, Point3 position, Point3 target, Hoops3d hoops) => Insert("annotation", new object[] { text, position, target });

        /// <summary>A circular arc about <paramref name="center"/> from and to fractions of a full turn.</summary>
        public long InsertArc(Point3 center, float radius, float start, float end) => Insert("arc", new object[] { center, radius, start, end });

        public long InsertCircularWedge(Point3 start, Point3 middle, Point3 end) => Insert("circular wedge", new[] { start, middle, end });

        public long InsertMeasure(string text, Point3 start, Point3 end, float offset, Hoops3d hoops, string id) => Insert("measure", new object[] { text, start, end, offset, id });

        public long InsertRadialGrid(Point3 origin, Point3 ref1, Point3 ref2, int count1, int count2) => Insert("grid", new object[] { "radial", origin, ref1, ref2, count1, count2 });

        public long InsertRectangularGrid(Point3 origin, Point3 ref1, Point3 ref2, int count1, int count2) => Insert("grid", new object[] { "rectangular", origin, ref1, ref2, count1, count2 });

        /// <summary>Text at a window position pointing at a target; <paramref name="bbox"/> gets the box it takes (its two points).</summary>
        public long InsertWindowAnnotation(string text, Point3 position, Point3 target, Hoops3d hoops, out Box bbox)
        {
            bbox = new Box(new[] { position, target });
            return Insert("window annotation", new object[] { text, position, target });
        }

        /// <summary>An image of a bitmap for textures, in the open segment.</summary>
        public long InsertTextureImage(float x, float y, float z, string name, Bitmap bitmap)
        {
            int w = bitmap?.Width ?? 0, h = bitmap?.Height ?? 0;
            var img = new Segment(KeyDatabase.Open).InsertImage(name, new Point3(x, y, z), w, h);
            return img.KeyId;
        }

        /// <summary>Defines a named texture (its option string) in the open segment.</summary>
        public void DefineTexture(string name, string options)
        {
            var e = KeyDatabase.Get(KeyDatabase.Open);
            if (e != null)
                e.Attrs["texture " + name] = options;
        }
    }
}
