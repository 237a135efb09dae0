using System;
using System.Collections.Generic;

namespace QUADATO.Harness.MathLib.Utils
{
    /// <summary>
    /// Geometry helpers in 3D space.
    /// </summary>
    public static class Math3D
    {
        public static float Distance(Point3 a, Point3 b) => a.DistanceTo(b);

        /// <summary>The distance between the positions of two things in space.</summary>
        public static float Distance(IPoint3 a, IPoint3 b) => a.Coordinates.DistanceTo(b.Coordinates);

        public static double DistanceD(IPoint3 a, IPoint3 b) => DistanceD(a.Coordinates, b.Coordinates);

        public static double DistanceD(Point3 a, Point3 b)
        {
            double dx = (double) a.X - b.X, dy = (double) a.Y - b.Y, dz = (double) a.Z - b.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public static float DistanceSquared(Point3 a, Point3 b) => a.DistanceSquaredTo(b);

        public static bool PointEqual(Point3 a, Point3 b, float eps = MathUtils.Epsilon) => a.EqualsWithEps(b, eps);

        public static bool VectorEqual(Vector3 a, Vector3 b, float eps = MathUtils.Epsilon) => a.EqualsWithEps(b, eps);

        /// <summary>The point at distance <paramref name="distance"/> from <paramref name="origin"/> along <paramref name="direction"/>.</summary>
        public static Point3 GetRelativePoint(Point3 origin, Vector3 direction, float distance)
        {
            return origin + direction.Normalized() * distance;
        }

        /// <summary>The point at distance <paramref name="distance"/> from <paramref name="from"/> towards <paramref name="to"/>.</summary>
        public static Point3 GetRelativePoint(Point3 from, Point3 to, float distance)
        {
            return GetRelativePoint(from, to - from, distance);
        }

        /// <summary>The part of <paramref name="v"/> lying in the plane with normal <paramref name="normal"/>.</summary>
        public static Vector3 ProjectVectorToPlane(Vector3 v, Vector3 normal)
        {
            Vector3 n = normal.Normalized();
            return v - n * v.Dot(n);
        }

        public static Point3 ProjectPointToPlane(Point3 p, Plane plane) => plane.Project(p);

        /// <summary>The foot of the perpendicular from <paramref name="p"/> onto the line of the ray.</summary>
        public static Point3 ProjectPointToRay(Point3 p, Ray ray)
        {
            Vector3 d = ray.Direction.Normalized();
            return ray.Origin + d * (p - ray.Origin).Dot(d);
        }

        /// <summary>
        /// Where the ray meets the plane; <see cref="Point3.Invalid"/> when it runs parallel to it, or when the plane lies
        /// behind the ray's origin and <paramref name="bothDirections"/> is false.
        /// </summary>
        public static Point3 IntersectRayAndPlane(Ray ray, Plane plane, bool bothDirections = true)
        {
            float denom = plane.Normal.Dot(ray.Direction);
            if (Math.Abs(denom) < 1e-8f)
                return Point3.Invalid;
            float t = -(plane.Normal.Dot(ray.Origin.ToVector3()) + plane.Constant) / denom;
            if (t < 0 && !bothDirections)
                return Point3.Invalid;
            return ray.GetPoint(t);
        }

        /// <summary>True when the vectors are parallel or anti-parallel.</summary>
        public static bool VectorsColinear(Vector3 a, Vector3 b, float eps = MathUtils.Epsilon)
        {
            return Vector3.Cross(a.Normalized(), b.Normalized()).Length <= eps;
        }

        /// <summary>The point snapped to the nearest node of a cubic grid of spacing <paramref name="gridSize"/>.</summary>
        public static Point3 AlignToGrid(Point3 p, float gridSize)
        {
            if (gridSize <= 0)
                return p;
            return new Point3(Math.Round(p.X / gridSize) * gridSize, Math.Round(p.Y / gridSize) * gridSize, Math.Round(p.Z / gridSize) * gridSize);
        }

        /// <summary>The point snapped to the nearest node of a grid with its own spacing per axis (0 leaves an axis free).</summary>
        public static Point3 AlignToGrid(Point3 p, Point3 gridSize)
        {
            return new Point3(Snap(p.X, gridSize.X), Snap(p.Y, gridSize.Y), Snap(p.Z, gridSize.Z));
        }

        private static float Snap(float v, float grid) => grid > 0 ? (float) (Math.Round(v / grid) * grid) : v;

        /// <summary>Each point moved by <paramref name="offset"/>, in place.</summary>
        public static void TranslatePoints(IList<Point3> points, Vector3 offset)
        {
            for (int i = 0; i < points.Count; i++)
                points[i] = points[i] + offset;
        }

        /// <summary>Each point moved by (dx, dy, dz), in place.</summary>
        public static void TranslatePoints(IList<Point3> points, float dx, float dy, float dz)
        {
            TranslatePoints(points, new Vector3(dx, dy, dz));
        }

        /// <summary>Each point scaled about the origin, in place.</summary>
        public static void ScalePoints(IList<Point3> points, float scale)
        {
            for (int i = 0; i < points.Count; i++)
                points[i] = points[i] * scale;
        }

        /// <summary>Each point scaled about the origin by sx, sy, sz along the axes, in place.</summary>
        public static void ScalePoints(IList<Point3> points, float sx, float sy, float sz)
        {
            for (int i = 0; i < points.Count; i++)
                points[i] = new Point3(points[i].X * sx, points[i].Y * sy, points[i].Z * sz);
        }

        /// <summary>True when <paramref name="p"/> lies on the segment from <paramref name="a"/> to <paramref name="b"/>.</summary>
        public static bool PointOnLine(Point3 p, Point3 a, Point3 b, float eps = MathUtils.Epsilon)
        {
            Vector3 ab = b - a;
            float len = ab.Length;
            if (len <= eps)
                return p.EqualsWithEps(a, eps);
            float t = (p - a).Dot(ab) / (len * len);
            if (t < -eps / len || t > 1 + eps / len)
                return false;
            return Distance(p, a + ab * t) <= eps;
        }

        /// <summary>True when <paramref name="p"/> lies in the triangle a, b, c (barycentric test, p taken in its plane).</summary>
        public static bool IsPointInTriangle(Point3 p, Point3 a, Point3 b, Point3 c)
        {
            Vector3 v0 = c - a, v1 = b - a, v2 = p - a;
            float d00 = v0.Dot(v0), d01 = v0.Dot(v1), d02 = v0.Dot(v2), d11 = v1.Dot(v1), d12 = v1.Dot(v2);
            float denom = d00 * d11 - d01 * d01;
            if (Math.Abs(denom) < 1e-12f)
                return false;
            float u = (d11 * d02 - d01 * d12) / denom;
            float v = (d00 * d12 - d01 * d02) / denom;
            return u >= -MathUtils.Epsilon && v >= -MathUtils.Epsilon && u + v <= 1 + MathUtils.Epsilon;
        }

        /// <summary>
        /// True when <paramref name="p"/> lies in the triangle <paramref name="a"/>, <paramref name="b"/>,
        /// <paramref name="c"/>: no farther than <paramref name="planeTolerance"/> from its plane, and inside it with its
        /// barycentric coordinates allowed <paramref name="tolerance"/> below 0 (or above 1 in sum).
        /// </summary>
        public static bool IsPointInTriangle(Point3 a, Point3 b, Point3 c, Point3 p, float tolerance, float planeTolerance)
        {
            Vector3 n = Vector3.Cross(b - a, c - a);
            if (n.Length < 1e-12f)
                return false;
            if (Math.Abs((p - a).Dot(n.Normalized())) > planeTolerance)
                return false;
            Vector3 v0 = c - a, v1 = b - a, v2 = p - a;
            float d00 = v0.Dot(v0), d01 = v0.Dot(v1), d02 = v0.Dot(v2), d11 = v1.Dot(v1), d12 = v1.Dot(v2);
            float denom = d00 * d11 - d01 * d01;
            float u = (d11 * d02 - d01 * d12) / denom;
            float v = (d00 * d12 - d01 * d02) / denom;
            return u >= -tolerance && v >= -tolerance && u + v <= 1 + tolerance;
        }

        /// <summary>Angle (radians, [0, π]) between two vectors.</summary>
        public static float GetAngleFrom2Vectors(Vector3 a, Vector3 b)
        {
            float la = a.Length, lb = b.Length;
            if (la == 0 || lb == 0)
                return 0;
            return (float) Math.Acos(Math.Max(-1.0, Math.Min(1.0, a.Dot(b) / (la * lb))));
        }

        /// <summary>
        /// Signed angle (radians, in (-π, π]) turning <paramref name="a"/> into <paramref name="b"/>, positive when the
        /// turn is counter-clockwise seen from the tip of <paramref name="axis"/> (017 sums these to a revolve angle).
        /// </summary>
        public static float GetAngleFrom2Vectors(Vector3 a, Vector3 b, Vector3 axis) => AngleUtils.CalculateSignedAngle(a, b, axis);

        /// <summary>Angle at <paramref name="vertex"/> between the legs to <paramref name="a"/> and <paramref name="b"/>.</summary>
        public static float GetAngleFrom3Points(Point3 a, Point3 vertex, Point3 b) => GetAngleFrom2Vectors(a - vertex, b - vertex);

        /// <summary>The angle that turns from onto to (the axis it turns about goes to axis).</summary>
        public static float GetAngleAndAxis(Vector3 from, Vector3 to, out Vector3 axis)
        {
            GetAngleAndAxis(from, to, out float angle, out axis);
            return angle;
        }

        public static void GetAngleAndAxis(Vector3 from, Vector3 to, out float angle, out Vector3 axis)
        {
            angle = GetAngleFrom2Vectors(from, to);
            axis = Vector3.Cross(from, to).Normalized();
        }

        /// <summary>
        /// The angle (unsigned, radians) that turns from onto to and the unit axis it turns about; where the two are
        /// parallel or opposite, so that no axis follows from them, the axis is <paramref name="defaultAxis"/>.
        /// </summary>
        public static double GetAngleAndAxis(Vector3 from, Vector3 to, out Vector3 axis, Vector3 defaultAxis)
        {
            double angle = GetAngleFrom2Vectors(from, to);
            axis = Vector3.Cross(from.Normalized(), to.Normalized());
            axis = axis.Length < MathUtils.Epsilon ? defaultAxis.Normalized() : axis.Normalized();
            return angle;
        }
    
        /// <summary>True when (px, py) lies in the triangle (x1, y1), (x2, y2), (x3, y3) of the XY plane.</summary>
        public static bool PointInTri2D(float px, float py, float x1, float y1, float x2, float y2, float x3, float y3)
        {
            float d1 = (px - x2) * (y1 - y2) - (x1 - x2) * (py - y2);
            float d2 = (px - x3) * (y2 - y3) - (x2 - x3) * (py - y3);
            float d3 = (px - x1) * (y3 - y1) - (x3 - x1) * (py - y1);
            bool neg = d1 < 0 || d2 < 0 || d3 < 0;
            bool pos = d1 > 0 || d2 > 0 || d3 > 0;
            return !(neg && pos);
        }

        /// <summary>
        /// The point where the line through a, b comes nearest to the line through c, d (their intersection when they
        /// meet); <see cref="Point3.Invalid"/> for parallel lines.
        /// </summary>
        public static Point3 IntersectTwoLines(Point3 a, Point3 b, Point3 c, Point3 d)
        {
            Vector3 u = b - a, v = d - c, w = a - c;
            float uu = u.Dot(u), uv = u.Dot(v), vv = v.Dot(v), uw = u.Dot(w), vw = v.Dot(w);
            float denom = uu * vv - uv * uv;
            if (Math.Abs(denom) < 1e-12f)
                return Point3.Invalid;
            float s = (uv * vw - vv * uw) / denom;
            return a + u * s;
        }

        /// <summary>
        /// Points where the line through p1, p2 meets the circle (center, radius) lying in a plane with the line: zero,
        /// one or two points.
        /// </summary>
        public static Point3[] IntersectLineAndCircle(Point3 p1, Point3 p2, Point3 center, float radius)
        {
            Vector3 d = p2 - p1, f = p1 - center;
            float a = d.Dot(d), b = 2 * f.Dot(d), c = f.Dot(f) - radius * radius;
            if (a == 0)
                return new Point3[0];
            float disc = b * b - 4 * a * c;
            if (disc < 0)
                return new Point3[0];
            if (disc == 0)
                return new[] {p1 + d * (-b / (2 * a))};
            float sq = (float) Math.Sqrt(disc);
            return new[] {p1 + d * ((-b - sq) / (2 * a)), p1 + d * ((-b + sq) / (2 * a))};
        }

        /// <summary>The radius a circle of <paramref name="radius"/> gets under a transformation (largest axis scale).</summary>
        public static float ComputeTransformedRadius(float radius, Matrix4 m)
        {
            Vector3 s = m.Scale;
            return radius * Math.Max(s.X, Math.Max(s.Y, s.Z));
        }

        /// <summary>The point of largest X + Y (upper right in the XY plane); <see cref="Point3.Invalid"/> for none.</summary>
        public static Point3 GetUpperRightPoint(IEnumerable<Point3> points)
        {
            Point3 best = Point3.Invalid;
            foreach (Point3 p in points)
                if (!best.IsValid() || p.X + p.Y > best.X + best.Y)
                    best = p;
            return best;
        }

        /// <summary>
        /// The corner after <paramref name="p2"/> of the rectangle with the edge p1-p2 whose opposite edge passes through
        /// <paramref name="pX"/>: p2 moved by the part of (pX - p1) perpendicular to the edge.
        /// </summary>
        public static Point3 Get3rdSquarePoint(Point3 p1, Point3 p2, Point3 pX)
        {
            Vector3 edge = (p2 - p1).Normalized();
            Vector3 off = pX - p1;
            return p2 + (off - edge * off.Dot(edge));
        }
    }
}
