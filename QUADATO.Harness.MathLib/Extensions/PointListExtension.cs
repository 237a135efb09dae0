// List conversions of points that the Harness parts call (017 operators, 022 HoopsLibrary_New, 025 tools).
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.MathLib.Lists;

namespace QUADATO.Harness.MathLib.Extensions
{
    public static class PointListExtension
    {
        /// <summary>The points, in order, as a new Point3List.</summary>
        public static Point3List ToPoint3List(this IEnumerable<Point3> points)
        {
            return new Point3List(points);
        }

        /// <summary>The mean of the points (Point3.Invalid for none).</summary>
        public static Point3 Average(this IEnumerable<Point3> points)
        {
            double x = 0, y = 0, z = 0;
            int n = 0;
            foreach (Point3 p in points)
            {
                x += p.X; y += p.Y; z += p.Z; n++;
            }
            return n == 0 ? Point3.Invalid : new Point3(x / n, y / n, z / n);
        }

        /// <summary>The mean of the vectors (Vector3.Invalid for none).</summary>
        public static Vector3 Average(this IEnumerable<Vector3> vectors) => vectors.Select(v => (Point3)v).Average();
    }
}
