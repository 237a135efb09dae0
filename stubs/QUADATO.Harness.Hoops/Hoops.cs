// Stand-in for QUADATO.Harness.Hoops, the program's wrapper of the 3D kernel (a renderer that is
// not rebuilt). It keeps the kernel's database of keys in memory: segments by path, their
// sub-segments, includes and geometries, with the data each geometry was inserted with, so the
// plug-in can insert, edit, read back and delete what it draws. Nothing is drawn on screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Hoops
{
    /// <summary>The in-memory key database of the stand-in kernel.</summary>
    internal static class KeyDatabase
    {
        internal class Entry
        {
            public long Id;
            public string Kind;
            public string Name;
            public long Parent;
            public object Data;
            public readonly Dictionary<string, object> Attrs = new Dictionary<string, object>();
            public readonly List<long> Children = new List<long>();

            /// <summary>Sets an attribute (null removes it).</summary>
            public void SetAttr(string name, object value)
            {
                if (value == null)
                    Attrs.Remove(name);
                else
                    Attrs[name] = value;
            }
        }

        private static long _next = 1;
        private static readonly Dictionary<long, Entry> _entries = new Dictionary<long, Entry>();
        private static readonly Dictionary<string, long> _paths = new Dictionary<string, long>();
        internal static long Open = 0;

        public static IEnumerable<Entry> ChildrenOf(long id)
        {
            lock (_entries)
                return _entries.TryGetValue(id, out var e) ? e.Children.Select(c => _entries[c]).ToList() : new List<Entry>();
        }

        public static void Reparent(long id, long newParent)
        {
            lock (_entries)
            {
                if (!_entries.TryGetValue(id, out var e))
                    return;
                if (e.Parent != 0 && _entries.TryGetValue(e.Parent, out var old))
                    old.Children.Remove(id);
                e.Parent = newParent;
                if (newParent != 0 && _entries.TryGetValue(newParent, out var p))
                    p.Children.Add(id);
            }
        }

        public static long Add(string kind, string name, long parent, object data)
        {
            lock (_entries)
            {
                var e = new Entry { Id = _next++, Kind = kind, Name = name, Parent = parent, Data = data };
                _entries[e.Id] = e;
                if (parent != 0 && _entries.TryGetValue(parent, out var p))
                    p.Children.Add(e.Id);
                return e.Id;
            }
        }

        public static long SegmentByPath(string path)
        {
            lock (_entries)
            {
                var full = path.StartsWith("/") || path.StartsWith("?") ? path : "/" + path;
                if (_paths.TryGetValue(full, out var id) && _entries.ContainsKey(id))
                    return id;
                id = Add("segment", full, 0, null);
                _paths[full] = id;
                return id;
            }
        }

        public static Entry Get(long id)
        {
            lock (_entries)
                return _entries.TryGetValue(id, out var e) ? e : null;
        }

        public static void Delete(long id)
        {
            lock (_entries)
            {
                if (!_entries.TryGetValue(id, out var e))
                    return;
                foreach (var c in e.Children.ToList())
                    Delete(c);
                _entries.Remove(id);
                if (e.Parent != 0 && _entries.TryGetValue(e.Parent, out var p))
                    p.Children.Remove(id);
            }
        }

        public static int Count
        {
            get { lock (_entries) return _entries.Count; }
        }
    }

    /// <summary>A key of the kernel database.</summary>
    public class Key
    {
        public Key(long keyId)
        {
            KeyId = keyId;
        }

        public long KeyId { get; }

        public bool IsValid() => KeyDatabase.Get(KeyId) != null;

        public bool IsSegment() => KeyDatabase.Get(KeyId)?.Kind == "segment";

        public bool IsShell() => KeyDatabase.Get(KeyId)?.Kind == "shell";

        public string Type => KeyDatabase.Get(KeyId)?.Kind;

        public Key Parent
        {
            get
            {
                var e = KeyDatabase.Get(KeyId);
                return e == null || e.Parent == 0 ? null : new Key(e.Parent);
            }
        }

        public void Delete() => KeyDatabase.Delete(KeyId);
    }

    /// <summary>A segment: a node of the kernel's scene holding geometries and sub-segments.</summary>
    public partial class Segment : Key
    {
        public Segment(string path) : base(KeyDatabase.SegmentByPath(path)) { }

        public Segment(long keyId) : base(keyId) { }

        public string Name => KeyDatabase.Get(KeyId)?.Name;

        public List<Geometry> Geometries => ChildKeys(e => e.Kind != "segment").Select(k => Geometry.Wrap(k.KeyId)).ToList();

        public IEnumerable<Segment> SubSegments => ChildKeys(e => e.Kind == "segment").Select(k => new Segment(k.KeyId));

        private IEnumerable<Key> ChildKeys(Func<KeyDatabase.Entry, bool> which)
        {
            var e = KeyDatabase.Get(KeyId);
            if (e == null)
                return Enumerable.Empty<Key>();
            return e.Children.Select(KeyDatabase.Get).Where(c => c != null && which(c)).Select(c => new Key(c.Id)).ToList();
        }

        /// <summary>Makes this the segment geometries are inserted into.</summary>
        public Segment Open()
        {
            KeyDatabase.Open = KeyId;
            return this;
        }

        public void Close()
        {
            if (KeyDatabase.Open == KeyId)
                KeyDatabase.Open = 0;
        }

        public Segment CreateSubSegment(string name) => new Segment(KeyDatabase.Add("segment", name, KeyId, null));

        public long InsertInclude(Segment included) => KeyDatabase.Add("include", included.Name, KeyId, included.KeyId);

        /// <summary>Reads a kernel stream file into the segment; the stand-in reads none.</summary>
        public bool Read(string file) => false;
    }

    /// <summary>The geometry calls of the kernel (the plug-in holds them through this interface).</summary>
    public interface IGeometryHandlerImpl
    {
    }

    /// <summary>Inserts, edits, reads back and deletes geometries in the open segment.</summary>
    public partial class GeometryHandlerImpl : IGeometryHandlerImpl
    {
        private static long Insert(string kind, object data) => KeyDatabase.Add(kind, kind, KeyDatabase.Open, data);

        public long InsertPolycylinder(Point3[] points, float radius) => Insert("polycylinder", new PolycylinderData(points, radius));

        public void EditPolycylinder(long key, Point3[] points, float radius)
        {
            var e = KeyDatabase.Get(key);
            if (e != null)
                e.Data = new PolycylinderData(points, radius);
        }

        public long InsertShellGeometry(float[] vertices, int[] faces, float[] normals, float[] textureCoords) => Insert("shell", new ShellData(vertices, faces, normals, textureCoords));

        /// <summary>A shell copied from another key's shell.</summary>
        public long InsertShellGeometry(long fromKey, string options)
        {
            var src = KeyDatabase.Get(fromKey)?.Data as ShellData;
            return Insert("shell", src ?? new ShellData(new float[0], new int[0], new float[0], new float[0]));
        }

        /// <summary>A shell's points and face list.</summary>
        public void GetShellVertices(long key, out MathLib.Lists.Point3List vertices, out List<int> indices)
        {
            var shell = new Shell(key);
            vertices = new MathLib.Lists.Point3List();
            vertices.AddRange(shell.VertexArray);
            indices = shell.FaceArray.ToList();
        }

        /// <summary>Writes a shell's vertices, face list, normals and texture coordinates to the writers.</summary>
        public void ExtractShellGeometry(long key, BinaryWriter vertices, BinaryWriter indices, BinaryWriter normals, BinaryWriter texCoords)
        {
            var s = KeyDatabase.Get(key)?.Data as ShellData;
            if (s == null)
                return;
            foreach (var v in s.Vertices) vertices.Write(v);
            foreach (var i in s.Faces) indices.Write(i);
            foreach (var n in s.Normals) normals.Write(n);
            foreach (var t in s.TexCoords) texCoords.Write(t);
            vertices.Flush(); indices.Flush(); normals.Flush(); texCoords.Flush();
        }

        public long InsertLine(Point3 start, Point3 end) => Insert("line", new[] { start, end });

        public long InsertPolyline(Point3[] points) => Insert("polyline", points);

        public long InsertPolygon(Point3[] points) => Insert("polygon", points);

        public long InsertMarker(Point3 position) => Insert("marker", position);

        public long InsertEllipticalArc(Point3 center, Point3 major, Point3 minor, float start, float end) => Insert("elliptical arc", new object[] { center, major, minor, start, end });

        public long IncludeGeomPrimitive(long includedSegment) => Insert("include", includedSegment);

        public void Delete(long key) => KeyDatabase.Delete(key);

        private class PolycylinderData
        {
            public PolycylinderData(Point3[] points, float radius)
            {
                Points = (Point3[])points.Clone();
                Radius = radius;
            }

            public Point3[] Points { get; }
            public float Radius { get; }
        }

        internal class ShellData
        {
            public ShellData(float[] v, int[] f, float[] n, float[] t)
            {
                Vertices = v ?? new float[0];
                Faces = f ?? new int[0];
                Normals = n ?? new float[0];
                TexCoords = t ?? new float[0];
            }

            public float[] Vertices { get; }
            public int[] Faces { get; }
            public float[] Normals { get; }
            public float[] TexCoords { get; }

            public Point3[] Points => Enumerable.Range(0, Vertices.Length / 3).Select(i => new Point3(Vertices[3 * i], Vertices[3 * i + 1], Vertices[3 * i + 2])).ToArray();

            public Vector3[] NormalVectors => Enumerable.Range(0, Normals.Length / 3).Select(i => new Vector3(Normals[3 * i], Normals[3 * i + 1], Normals[3 * i + 2])).ToArray();

            public MathLib.DataHolders.TCoord[] TCoords => Enumerable.Range(0, TexCoords.Length / 2).Select(i => new MathLib.DataHolders.TCoord(TexCoords[2 * i], TexCoords[2 * i + 1])).ToArray();
        }
    }

    /// <summary>Deletes nodes (segments) of the kernel scene.</summary>
    public partial class NodeHandlerImpl
    {
        public void Delete(long key) => KeyDatabase.Delete(key);
    }

    /// <summary>The kernel's memory figures: the stand-in counts its keys.</summary>
    public static class SystemManager
    {
        public static long MemUsed => KeyDatabase.Count;

        public static long MemAllocated => KeyDatabase.Count;

        public static bool ShowErrorDialog { get; set; }
    }

    /// <summary>
    /// A kernel window. The stand-in has no display: it keeps the driver name, size and the
    /// settings the plug-in makes, and counts updates.
    /// </summary>
    public partial class Hoops3d : IDisposable
    {
        /// <summary>An off-screen (image) window.</summary>
        public Hoops3d(string driver, int width, int height)
        {
            Driver = driver;
            Width = width;
            Height = height;
            View = new Segment("?driver/" + driver + "/view" + GetHashCode());
        }

        /// <summary>A window bound to a window handle.</summary>
        public Hoops3d(IntPtr windowHandle, string driver, int antialias)
        {
            WindowHandle = windowHandle;
            Driver = driver;
            Antialias = antialias;
            View = new Segment("?driver/" + driver + "/window" + windowHandle.ToInt64() + "_" + GetHashCode());
        }

        public string Driver { get; }
        public IntPtr WindowHandle { get; }
        public int Antialias { get; }
        public int Width { get; }
        public int Height { get; }
        public Segment View { get; }
        public bool AnimateCamera { get; set; }
        public bool AxisVisible { get; set; }
        public bool CubeVisible { get; set; }
        public int UpdateCount { get; private set; }

        public void Update() => UpdateCount++;

        public void FullUpdate() => UpdateCount++;

        public void Dispose() => View.Delete();
    }
}
