using System;
using System.Collections.Generic;
using System.Globalization;

using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.MathLib
{
    /// <summary>
    /// A point in 3D space. <see cref="Invalid"/> (all coordinates NaN) marks "no point".
    /// </summary>
    [Serializable]
    public struct Point3 : IPoint3, IEquatable<Point3>
    {
        public float x;
        public float y;
        public float z;

        public float X
        {
            get => x;
            set => x = value;
        }

        public float Y
        {
            get => y;
            set => y = value;
        }

        public float Z
        {
            get => z;
            set => z = value;
        }


        public static readonly Point3 Invalid = new Point3(float.NaN, float.NaN, float.NaN);
        public static readonly Point3 Zero = new Point3(0, 0, 0);
        public static readonly Point3 UnitX = new Point3(1, 0, 0);
        public static readonly Point3 UnitY = new Point3(0, 1, 0);
        public static readonly Point3 UnitZ = new Point3(0, 0, 1);

        public Point3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Point3(double x, double y, double z) : this((float) x, (float) y, (float) z)
        {
        }

        public Point3(Point3 p) : this(p.X, p.Y, p.Z)
        {
        }

        public Point3(Vector3 v) : this(v.X, v.Y, v.Z)
        {
        }

        /// <summary>The point itself (as <see cref="IPoint3"/>).</summary>
        /// <summary>The point itself; setting it replaces all three coordinates (017 aligns an IPoint3 to the grid through it).</summary>
        public Point3 Coordinates
        {
            get => this;
            set => this = value;
        }

        public float this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return X;
                    case 1: return Y;
                    case 2: return Z;
                    default: throw new IndexOutOfRangeException();
                }
            }
            set
            {
                switch (index)
                {
                    case 0: X = value; break;
                    case 1: Y = value; break;
                    case 2: Z = value; break;
                    default: throw new IndexOutOfRangeException();
                }
            }
        }

        /// <summary>True when no coordinate is NaN or infinite.</summary>
        public bool IsValid()
        {
            return MathUtils.IsFinite(X) && MathUtils.IsFinite(Y) && MathUtils.IsFinite(Z);
        }

        public bool IsZero(float eps = MathUtils.Epsilon) => Math.Abs(X) <= eps && Math.Abs(Y) <= eps && Math.Abs(Z) <= eps;

        public void Set(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>Takes over the coordinates of <paramref name="p"/>.</summary>
        public void Set(Point3 p)
        {
            Set(p.X, p.Y, p.Z);
        }

        public float DistanceSquared(Point3 p) => DistanceSquaredTo(p);

        public float Distance(Point3 p) => DistanceTo(p);

        public Point3 ToPoint3() => this;

        public bool PointEqual(Point3 p, float eps = MathUtils.Epsilon) => EqualsWithEps(p, eps);

        public Point3 ProjectPointToPlane(Plane plane) => plane.Project(this);

        public Point3 ProjectPointToRay(Ray ray) => Math3D.ProjectPointToRay(this, ray);

        public Point3 GetRelativePoint(Vector3 direction, float distance) => Math3D.GetRelativePoint(this, direction, distance);

        /// <summary>The point at <paramref name="distance"/> in the XY direction <paramref name="angle"/> (radians).</summary>
        public Point3 GetRelativePoint(float distance, float angle) => Math2D.GetRelativePoint(this, distance, angle);

        public Point3 AlignToGrid(float gridSize) => Math3D.AlignToGrid(this, gridSize);

        public Point3 AlignToGrid(Point3 gridSize) => Math3D.AlignToGrid(this, gridSize);

        public Vector3 ToVector3()
        {
            return new Vector3(X, Y, Z);
        }

        public Point2 ToPoint2()
        {
            return new Point2(X, Y);
        }

        public static explicit operator Point2(Point3 p) => new Point2(p.X, p.Y);

        public float DistanceTo(Point3 p)
        {
            return (float) Math.Sqrt(DistanceSquaredTo(p));
        }

        public float DistanceSquaredTo(Point3 p)
        {
            float dx = X - p.X, dy = Y - p.Y, dz = Z - p.Z;
            return dx * dx + dy * dy + dz * dz;
        }

        public bool EqualsWithEps(Point3 p, float eps = MathUtils.Epsilon)
        {
            return Math.Abs(X - p.X) <= eps && Math.Abs(Y - p.Y) <= eps && Math.Abs(Z - p.Z) <= eps;
        }

        /// <summary>Point given in spherical coordinates (radius, azimuth in the XY plane, elevation from it; without an elevation, in the XY plane).</summary>
        public static Point3 FromPolarCoordinates(float radius, float azimuth, float elevation = 0f)
        {
            return new Point3(radius * Math.Cos(elevation) * Math.Cos(azimuth),
                              radius * Math.Cos(elevation) * Math.Sin(azimuth),
                              radius * Math.Sin(elevation));
        }

        public static Point3 GetMidpoint(Point3 a, Point3 b)
        {
            return new Point3((a.X + b.X) / 2, (a.Y + b.Y) / 2, (a.Z + b.Z) / 2);
        }

        public static Point3 Parse(string s)
        {
            var v = Vector3.Parse(s);
            return new Point3(v.X, v.Y, v.Z);
        }

        public static Vector3 operator -(Point3 a, Point3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3 operator +(Point3 a, Vector3 b) => new Point3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Point3 operator -(Point3 a, Vector3 b) => new Point3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3 operator +(Point3 a, Point3 b) => new Point3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Point3 operator -(Point3 a) => new Point3(-a.X, -a.Y, -a.Z);
        public static Point3 operator *(Point3 a, float f) => new Point3(a.X * f, a.Y * f, a.Z * f);
        public static Point3 operator *(float f, Point3 a) => new Point3(a.X * f, a.Y * f, a.Z * f);
        public static Point3 operator /(Point3 a, float f) => new Point3(a.X / f, a.Y / f, a.Z / f);

        public static bool operator ==(Point3 a, Point3 b) => a.Equals(b);
        public static bool operator !=(Point3 a, Point3 b) => !a.Equals(b);

        public static implicit operator Vector3(Point3 p) => new Vector3(p.X, p.Y, p.Z);
        public static implicit operator Point3(Vector3 v) => new Point3(v.X, v.Y, v.Z);

        /// <summary>Exact equality; two invalid points are equal.</summary>
        public bool Equals(Point3 other)
        {
            return X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z);
        }

        public override bool Equals(object obj)
        {
            return obj is Point3 p && Equals(p);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int h = X.GetHashCode();
                h = (h * 397) ^ Y.GetHashCode();
                return (h * 397) ^ Z.GetHashCode();
            }
        }

        /// <summary>"x;y;z" in the invariant culture, as <see cref="Vector3.ToString()"/>.</summary>
        public override string ToString() => ((Vector3)this).ToString();

        /// <summary>As <see cref="Vector3.ToString(int, bool)"/>.</summary>
        public string ToString(int decimals, bool invariant) => ((Vector3)this).ToString(decimals, invariant);
    }

    /// <summary>Something with a position in 3D space.</summary>
    public interface IPoint3
    {
        Point3 Coordinates { get; set; }
    }

    /// <summary>
    /// Operations on any <see cref="IPoint3"/>.
    /// </summary>
    public static class Point3Extensions
    {
        /// <summary>True for a point whose coordinates are valid; false for null.</summary>
        public static bool IsValid(this IPoint3 p) => p != null && p.Coordinates.IsValid();

        /// <summary>The point at distance <paramref name="distance"/> from <paramref name="from"/> towards <paramref name="to"/>.</summary>
        public static Point3 ComputeRelative(this IPoint3 from, IPoint3 to, float distance)
        {
            return Math3D.GetRelativePoint(from.Coordinates, to.Coordinates, distance);
        }

        /// <summary>
        /// The start of the polyline up to <paramref name="distance"/> measured along it: the points lying within
        /// it, then (where the distance ends inside a segment) the point at exactly that distance. The whole
        /// polyline when it is shorter.
        /// </summary>
        public static IEnumerable<IPoint3> GetPointsByDistance(this IEnumerable<IPoint3> points, float distance)
        {
            IPoint3 prev = null;
            double walked = 0;
            foreach (IPoint3 p in points)
            {
                if (prev != null)
                {
                    double seg = prev.Coordinates.DistanceTo(p.Coordinates);
                    if (walked + seg > distance)
                    {
                        if (distance - walked > MathUtils.Epsilon)
                            yield return Math3D.GetRelativePoint(prev.Coordinates, p.Coordinates, (float) (distance - walked));
                        yield break;
                    }
                    walked += seg;
                }
                yield return p;
                prev = p;
                if (walked >= distance)
                    yield break;
            }
        }
    }
}
