using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;

namespace QUADATO.Harness.Graphics.Hoops
{
    /// <summary>
    /// Shells of the volumetric shapes the shell handlers draw (torus, tube, prism, protrusions),
    /// as point arrays and kernel face lists (each face: its point count, then its point indices).
    /// Used by the handlers in GeometryHandlers/Volumetric: round shapes are built about the Z axis, heights run along Z.
    /// </summary>
    internal static class Primitives
    {
        /// <summary>A torus about Z: <paramref name="sides"/> steps round the ring and round the tube, with normals and texture coordinates.</summary>
        public static void CreateTorus(float majorRadius, float minorRadius, int sides, out Point3[] vertices, out int[] faceIndices, out Vector3[] normals, out TCoord[] textureCoords)
        {
            sides = Math.Max(3, sides);
            var v = new List<Point3>();
            var n = new List<Vector3>();
            var t = new List<TCoord>();
            for (int i = 0; i < sides; i++)
            {
                double u = 2 * Math.PI * i / sides;
                for (int j = 0; j < sides; j++)
                {
                    double w = 2 * Math.PI * j / sides;
                    var normal = new Vector3((float)(Math.Cos(w) * Math.Cos(u)), (float)(Math.Cos(w) * Math.Sin(u)), (float)Math.Sin(w));
                    float r = majorRadius + minorRadius * (float)Math.Cos(w);
                    v.Add(new Point3(r * (float)Math.Cos(u), r * (float)Math.Sin(u), minorRadius * (float)Math.Sin(w)));
                    n.Add(normal);
                    t.Add(new TCoord((float)i / sides, (float)j / sides));
                }
            }
            var f = new List<int>();
            for (int i = 0; i < sides; i++)
                for (int j = 0; j < sides; j++)
                    Quad(f, i * sides + j, ((i + 1) % sides) * sides + j, ((i + 1) % sides) * sides + (j + 1) % sides, i * sides + (j + 1) % sides);
            vertices = v.ToArray();
            faceIndices = f.ToArray();
            normals = n.ToArray();
            textureCoords = t.ToArray();
        }

        /// <summary>A tube about Z from 0 to <paramref name="height"/>: outer and inner walls and the two ring ends.</summary>
        public static void CreateTube(float innerRadius, float outerRadius, float height, int sides, out Point3[] vertices, out int[] faceIndices)
        {
            sides = Math.Max(3, sides);
            var v = new List<Point3>();
            // rings: 0 outer bottom, 1 outer top, 2 inner bottom, 3 inner top
            foreach (var (r, z) in new[] { (outerRadius, 0f), (outerRadius, height), (innerRadius, 0f), (innerRadius, height) })
                for (int i = 0; i < sides; i++)
                {
                    double a = 2 * Math.PI * i / sides;
                    v.Add(new Point3(r * (float)Math.Cos(a), r * (float)Math.Sin(a), z));
                }
            int Ring(int ring, int i) => ring * sides + (i % sides);
            var f = new List<int>();
            for (int i = 0; i < sides; i++)
            {
                Quad(f, Ring(0, i), Ring(0, i + 1), Ring(1, i + 1), Ring(1, i));
                Quad(f, Ring(2, i + 1), Ring(2, i), Ring(3, i), Ring(3, i + 1));
                Quad(f, Ring(1, i), Ring(1, i + 1), Ring(3, i + 1), Ring(3, i));
                Quad(f, Ring(0, i + 1), Ring(0, i), Ring(2, i), Ring(2, i + 1));
            }
            vertices = v.ToArray();
            faceIndices = f.ToArray();
        }

        /// <summary>A flat face of the outline points, laid into <paramref name="plane"/> (the points projected onto it).</summary>
        public static void CreateFacePrism(IEnumerable<Point3> points, Plane plane, out Point3[] vertices, out int[] faceIndices)
        {
            var pts = points?.ToList() ?? new List<Point3>();
            if (pts.Count < 3)
            {
                vertices = null;
                faceIndices = null;
                return;
            }
            if (plane.IsValid())
            {
                var nn = plane.Normal;
                nn.Normalize();
                pts = pts.Select(p => p - nn * (nn.Dot(p.ToVector3()) + plane.Constant)).ToList();
            }
            vertices = pts.ToArray();
            faceIndices = new[] { pts.Count }.Concat(Enumerable.Range(0, pts.Count)).ToArray();
        }

        /// <summary>A cross section (in XY) pushed along Z by <paramref name="height"/>: bottom, top and side faces.</summary>
        public static void CreateProtrusion(Point3[] crossSection, float height, out Point3[] vertices, out int[] faceIndices)
        {
            int k = crossSection.Length;
            var v = crossSection.Concat(crossSection.Select(p => new Point3(p.X, p.Y, p.Z + height))).ToArray();
            var f = new List<int> { k };
            for (int i = k - 1; i >= 0; i--)
                f.Add(i);
            f.Add(k);
            for (int i = 0; i < k; i++)
                f.Add(k + i);
            for (int i = 0; i < k; i++)
                Quad(f, i, (i + 1) % k, k + (i + 1) % k, k + i);
            vertices = v;
            faceIndices = f.ToArray();
        }

        /// <summary>
        /// A cross section (in XZ: X the distance from the axis) turned about Z from
        /// <paramref name="startAngle"/> to <paramref name="endAngle"/> (radians) in
        /// <paramref name="sides"/> steps; an open turn is closed at both ends with the section,
        /// triangulated by <paramref name="triangulate"/>.
        /// </summary>
        public static void CreateRevolvedProtrusion(IList<Point3> crossSection, float startAngle, float endAngle, int sides, out Point3[] vertices, out int[] faceIndices, Func<Point3[], int[], int[]> triangulate)
        {
            int k = crossSection.Count;
            sides = Math.Max(1, sides);
            bool closed = Math.Abs(Math.Abs(endAngle - startAngle) - 2 * Math.PI) < 1e-4;
            int steps = closed ? sides : sides + 1;
            var v = new List<Point3>();
            for (int s = 0; s < steps; s++)
            {
                double a = startAngle + (endAngle - startAngle) * s / sides;
                foreach (var p in crossSection)
                    v.Add(new Point3(p.X * (float)Math.Cos(a), p.X * (float)Math.Sin(a), p.Z));
            }
            var f = new List<int>();
            for (int s = 0; s < sides; s++)
            {
                int s0 = s * k, s1 = ((s + 1) % steps) * k;
                for (int i = 0; i < k; i++)
                    Quad(f, s0 + i, s0 + (i + 1) % k, s1 + (i + 1) % k, s1 + i);
            }
            if (!closed)
            {
                var section = Enumerable.Range(0, k).ToArray();
                var capFaces = new[] { k }.Concat(section).ToArray();
                var tris = triangulate?.Invoke(crossSection.ToArray(), capFaces) ?? new int[0];
                for (int i = 0; i + 2 < tris.Length; i += 3)
                {
                    f.AddRange(new[] { 3, tris[i + 2], tris[i + 1], tris[i] });
                    int last = (steps - 1) * k;
                    f.AddRange(new[] { 3, last + tris[i], last + tris[i + 1], last + tris[i + 2] });
                }
            }
            vertices = v.ToArray();
            faceIndices = f.ToArray();
        }

        private static void Quad(List<int> f, int a, int b, int c, int d) => f.AddRange(new[] { 4, a, b, c, d });
    }
}
