// Plain stand-in for the OpenCASCADE geometry kernel (a native core that is not here): the native
// shape value type and the native calls part 023 makes on it (allocate, copy, destroy, free, fmodf,
// read and write a STEP file, project a shape). A shape here is only a set of straight edges (in
// millimetres); STEP is read and written only as CARTESIAN_POINT/POLYLINE and EDGE_CURVE over LINE;
// the projection does no hidden-line removal (every edge comes back visible).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Stand-in for the kernel's native shape value (24 bytes in the kernel: a shape handle, a location
/// and an orientation). Carries no geometry here.
/// </summary>
/// Here TShape is the key of the shape's edges in <see cref="NativeMethods"/>'s table (0 = null shape).
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct TopoDS_Shape
{
    public IntPtr TShape;
    public IntPtr Location;
    public int Orientation;
}

/// <summary>
/// One projected edge as the kernel's hidden-line step returns it: a straight segment in the
/// projection plane (kernel units) and whether it is seen.
/// </summary>
public struct HLREdge
{
    public double X1;
    public double Y1;
    public double X2;
    public double Y2;
    public bool Visible;
}

/// <summary>
/// Stand-in for the native runtime and kernel calls 023 makes: memory from the unmanaged heap,
/// a value copy of a shape (sharing its edges, counted), the C library's fmodf, STEP read/write
/// and the projection of a shape onto a plane.
/// </summary>
public static unsafe class NativeMethods
{
    /// <summary>Allocates <paramref name="size"/> bytes of unmanaged memory (native operator new).</summary>
    public static void* New(ulong size)
    {
        return (void*)Marshal.AllocHGlobal(new IntPtr((long)size));
    }

    /// <summary>Frees memory got from <see cref="New"/> (native operator delete); null is ignored.</summary>
    public static void Delete(void* memory)
    {
        if (memory != null)
        {
            Marshal.FreeHGlobal((IntPtr)memory);
        }
    }

    /// <summary>Copy-constructs a shape into <paramref name="memory"/> and returns it.</summary>
    public static TopoDS_Shape* CopyShape(TopoDS_Shape* memory, TopoDS_Shape* shape)
    {
        *memory = shape != null ? *shape : default(TopoDS_Shape);
        lock (Shapes)
        {
            long key = memory->TShape.ToInt64();
            if (key != 0 && Shapes.ContainsKey(key))
            {
                Shapes[key].Refs++;
            }
        }
        return memory;
    }

    /// <summary>Runs the shape's destructor in place (the memory stays; Delete frees it).</summary>
    public static void DestroyShape(TopoDS_Shape* shape)
    {
        lock (Shapes)
        {
            long key = shape->TShape.ToInt64();
            if (key != 0 && Shapes.ContainsKey(key) && --Shapes[key].Refs == 0)
            {
                Shapes.Remove(key);
            }
        }
        *shape = default(TopoDS_Shape);
    }

    private sealed class ShapeData
    {
        public List<double[]> Edges = new List<double[]>();
        public int Refs = 1;
    }

    private static readonly Dictionary<long, ShapeData> Shapes = new Dictionary<long, ShapeData>();
    private static long _nextKey;

    /// <summary>The shape's straight edges (x1, y1, z1, x2, y2, z2 each; none for a null shape).</summary>
    public static double[][] ShapeEdges(TopoDS_Shape* shape)
    {
        lock (Shapes)
        {
            ShapeData data;
            return shape != null && Shapes.TryGetValue(shape->TShape.ToInt64(), out data) ? data.Edges.ToArray() : new double[0][];
        }
    }

    /// <summary>
    /// Reads the straight edges of a STEP file into <paramref name="shape"/> (constructed in place).
    /// False when the file is missing, is no STEP file or holds no edge this stand-in reads.
    /// </summary>
    public static bool ReadSTEP(string path, TopoDS_Shape* shape)
    {
        *shape = default(TopoDS_Shape);
        if (!File.Exists(path))
        {
            return false;
        }
        string text = File.ReadAllText(path);
        int data = text.IndexOf("DATA;", StringComparison.Ordinal);
        if (!text.StartsWith("ISO-10303-21;", StringComparison.Ordinal) || data < 0)
        {
            return false;
        }
        var entities = new Dictionary<int, KeyValuePair<string, string>>();
        foreach (Match m in Regex.Matches(text.Substring(data + 5), @"#(\d+)\s*=\s*([A-Z_0-9]+)\s*\(((?:'[^']*'|[^;'])*)\)\s*;"))
        {
            entities[int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)] = new KeyValuePair<string, string>(m.Groups[2].Value, m.Groups[3].Value);
        }
        var edges = new List<double[]>();
        foreach (KeyValuePair<string, string> e in entities.Values)
        {
            if (e.Key == "POLYLINE")
            {
                List<double[]> points = new List<double[]>();
                foreach (int r in Refs(e.Value))
                {
                    double[] p = Point(entities, r);
                    if (p != null)
                    {
                        points.Add(p);
                    }
                }
                for (int i = 0; i + 1 < points.Count; i++)
                {
                    edges.Add(new[] { points[i][0], points[i][1], points[i][2], points[i + 1][0], points[i + 1][1], points[i + 1][2] });
                }
            }
            else if (e.Key == "EDGE_CURVE")
            {
                List<int> r = Refs(e.Value);
                KeyValuePair<string, string> curve;
                if (r.Count >= 3 && entities.TryGetValue(r[2], out curve) && curve.Key == "LINE")
                {
                    double[] a = Vertex(entities, r[0]);
                    double[] b = Vertex(entities, r[1]);
                    if (a != null && b != null)
                    {
                        edges.Add(new[] { a[0], a[1], a[2], b[0], b[1], b[2] });
                    }
                }
            }
        }
        if (edges.Count == 0)
        {
            return false;
        }
        lock (Shapes)
        {
            long key = ++_nextKey;
            Shapes[key] = new ShapeData { Edges = edges };
            shape->TShape = new IntPtr(key);
        }
        return true;
    }

    /// <summary>
    /// Writes straight edges (x1, y1, z1, x2, y2, z2 in millimetres) as a STEP file of points and
    /// two-point polylines.
    /// </summary>
    public static void WriteSTEP(string path, string name, IEnumerable<double[]> edges)
    {
        var sb = new StringBuilder();
        sb.Append("ISO-10303-21;\nHEADER;\nFILE_DESCRIPTION((''),'2;1');\n");
        sb.AppendFormat("FILE_NAME('{0}','',(''),(''),'','','');\n", (name ?? string.Empty).Replace("'", "''"));
        sb.Append("FILE_SCHEMA(('AUTOMOTIVE_DESIGN'));\nENDSEC;\nDATA;\n");
        int n = 0;
        foreach (double[] e in edges)
        {
            sb.AppendFormat(CultureInfo.InvariantCulture, "#{0}=CARTESIAN_POINT('',({1:R},{2:R},{3:R}));\n", ++n, e[0], e[1], e[2]);
            sb.AppendFormat(CultureInfo.InvariantCulture, "#{0}=CARTESIAN_POINT('',({1:R},{2:R},{3:R}));\n", ++n, e[3], e[4], e[5]);
            sb.AppendFormat(CultureInfo.InvariantCulture, "#{0}=POLYLINE('',(#{1},#{2}));\n", n + 1, n - 1, n);
            n++;
        }
        sb.Append("ENDSEC;\nEND-ISO-10303-21;\n");
        File.WriteAllText(path, sb.ToString());
    }

    /// <summary>
    /// Projects the shape's edges onto the plane through <paramref name="origin"/> normal to
    /// <paramref name="direction"/>, with <paramref name="xDirection"/> as the plane's X axis.
    /// No hidden-line removal: every edge is returned visible; edges seen end-on are dropped.
    /// </summary>
    public static HLREdge[] ProjectHLR(TopoDS_Shape* shape, double[] origin, double[] direction, double[] xDirection)
    {
        double[] z = Unit(direction);
        double[] x = Unit(xDirection);
        double[] y = Unit(new[] { z[1] * x[2] - z[2] * x[1], z[2] * x[0] - z[0] * x[2], z[0] * x[1] - z[1] * x[0] });
        var result = new List<HLREdge>();
        ShapeData data;
        lock (Shapes)
        {
            if (shape == null || !Shapes.TryGetValue(shape->TShape.ToInt64(), out data))
            {
                return result.ToArray();
            }
        }
        foreach (double[] e in data.Edges)
        {
            var h = new HLREdge
            {
                X1 = Dot(e, 0, origin, x), Y1 = Dot(e, 0, origin, y),
                X2 = Dot(e, 3, origin, x), Y2 = Dot(e, 3, origin, y),
                Visible = true
            };
            if (Math.Abs(h.X1 - h.X2) > 1e-9 || Math.Abs(h.Y1 - h.Y2) > 1e-9)
            {
                result.Add(h);
            }
        }
        return result.ToArray();
    }

    private static double Dot(double[] e, int at, double[] origin, double[] axis)
    {
        return (e[at] - origin[0]) * axis[0] + (e[at + 1] - origin[1]) * axis[1] + (e[at + 2] - origin[2]) * axis[2];
    }

    private static double[] Unit(double[] v)
    {
        double l = Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);
        return l == 0 ? new double[3] : new[] { v[0] / l, v[1] / l, v[2] / l };
    }

    private static List<int> Refs(string args)
    {
        var list = new List<int>();
        foreach (Match m in Regex.Matches(args, @"#(\d+)"))
        {
            list.Add(int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture));
        }
        return list;
    }

    private static double[] Point(Dictionary<int, KeyValuePair<string, string>> entities, int id)
    {
        KeyValuePair<string, string> e;
        if (!entities.TryGetValue(id, out e) || e.Key != "CARTESIAN_POINT")
        {
            return null;
        }
        Match m = Regex.Match(e.Value, @"\(\s*([^,()]+)\s*,\s*([^,()]+)\s*(?:,\s*([^,()]+)\s*)?\)");
        if (!m.Success)
        {
            return null;
        }
        return new[]
        {
            double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture),
            double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture),
            m.Groups[3].Success ? double.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture) : 0.0
        };
    }

    private static double[] Vertex(Dictionary<int, KeyValuePair<string, string>> entities, int id)
    {
        KeyValuePair<string, string> e;
        if (!entities.TryGetValue(id, out e) || e.Key != "VERTEX_POINT")
        {
            return null;
        }
        List<int> r = Refs(e.Value);
        return r.Count == 1 ? Point(entities, r[0]) : null;
    }

    /// <summary>C library fmodf: remainder of x / y with the sign of x.</summary>
    public static float fmodf(float x, float y)
    {
        return x % y;
    }
}
