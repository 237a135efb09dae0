// Used by GeometryHandlers/Volumetric/FlatPathHandler.cs alone, which draws a flat cable path as the
// shell made here.
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib.Interpolation.Flat;

namespace QUADATO.Harness.Graphics.Hoops
{
    /// <summary>Turns geometries without a kernel shape of their own into shells.</summary>
    internal static class GeometryTesselator
    {
        /// <summary>
        /// The shell of a flat path: along each branch a band of the points' width and height
        /// (a rectangle across the path, its sides along the point's direction and normal),
        /// joined point to point by four side faces. An interpolated path uses its interpolated
        /// points where they exist. Normals and texture coordinates are not made.
        /// </summary>
        public static void Tesselate(FlatPathBase path, QUADATO.Harness.Core.Quality quality, out Point3[] vertices, out int[] faceIndices, out Vector3[] normals, out TCoord[] textureCoords)
        {
            normals = null;
            textureCoords = null;
            var v = new List<Point3>();
            var f = new List<int>();
            if (path is FlatPathGeometry geometry)
            {
                bool interpolated = geometry is FlatPathGeometryInterpolated;
                foreach (var branch in geometry.GetBranches())
                {
                    var points = new List<FlatPoint>();
                    foreach (var cp in geometry.GetBranchPoints(branch))
                    {
                        if (interpolated && cp.Interpolated != null && cp.Interpolated.Count > 0)
                            points.AddRange(cp.Interpolated);
                        else
                            points.Add(cp);
                    }
                    AddBand(points, v, f);
                }
            }
            path.ClearPointsDirty();
            vertices = v.ToArray();
            faceIndices = f.ToArray();
        }

        private static void AddBand(List<FlatPoint> points, List<Point3> v, List<int> f)
        {
            if (points.Count < 2)
                return;
            int first = v.Count;
            foreach (var p in points)
            {
                var dir = p.Orientation.Direction;
                var up = p.Orientation.Normal;
                dir.Normalize();
                up.Normalize();
                var side = Vector3.Cross(dir, up);
                side.Normalize();
                var w = side * (p.Width / 2f);
                var h = up * (p.Height / 2f);
                v.Add(p.Center - w - h);
                v.Add(p.Center + w - h);
                v.Add(p.Center + w + h);
                v.Add(p.Center - w + h);
            }
            for (int i = 0; i + 1 < points.Count; i++)
            {
                int a = first + 4 * i, b = a + 4;
                for (int k = 0; k < 4; k++)
                    f.AddRange(new[] { 4, a + k, a + (k + 1) % 4, b + (k + 1) % 4, b + k });
            }
        }
    }
}
