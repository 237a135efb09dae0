using System;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.MathLib
{
    /// <summary>
    /// A plane given by its unit normal and constant: the points p with <c>Normal·p + Constant = 0</c>.
    /// </summary>
    [Serializable]
    public struct Plane
    {
        public Vector3 Normal;
        public float Constant;

        public static readonly Plane Invalid = new Plane(Vector3.Invalid, float.NaN);
        public static readonly Plane PlaneXY = new Plane(Vector3.UnitZ, 0);
        public static readonly Plane PlaneXZ = new Plane(Vector3.UnitY, 0);
        public static readonly Plane PlaneYZ = new Plane(Vector3.UnitX, 0);

        public Plane(Vector3 normal, float constant)
        {
            Normal = normal;
            Constant = constant;
        }

        /// <summary>The plane through <paramref name="point"/> with normal <paramref name="normal"/>.</summary>
        public Plane(Point3 point, Vector3 normal)
        {
            Normal = normal.Normalized();
            Constant = -Normal.Dot(point.ToVector3());
        }

        /// <summary>The plane through three points (normal by the right hand rule of a→b→c).</summary>
        public Plane(Point3 a, Point3 b, Point3 c) : this(a, Vector3.Cross(b - a, c - a))
        {
        }

        public static bool operator ==(Plane a, Plane b) => a.Normal == b.Normal && a.Constant.Equals(b.Constant);
        public static bool operator !=(Plane a, Plane b) => !(a == b);
        public override bool Equals(object obj) => obj is Plane p && this == p;
        public override int GetHashCode() => Normal.GetHashCode() ^ Constant.GetHashCode();

        /// <summary>The same plane with the normal pointing the other way.</summary>
        public Plane Flip() => new Plane(-Normal, -Constant);

        public Plane ToFlipped() => Flip();

        /// <summary>Coefficients of A x + B y + C z + D = 0.</summary>
        public float A => Normal.X;
        public float B => Normal.Y;
        public float C => Normal.Z;
        public float D => Constant;

        /// <summary>The plane moved and turned by a transformation.</summary>
        public static Plane operator *(Matrix4 m, Plane p) => new Plane(m * p.Point, m.TransformVector(p.Normal));

        public bool IsValid() => Normal.IsValid() && MathUtils.IsFinite(Constant) && Normal.LengthSquared > 0;

        /// <summary>The point of the plane nearest to the origin.</summary>
        public Point3 Point => (Normal * -Constant).ToPoint3();

        /// <summary>Signed distance of a point (positive on the normal's side).</summary>
        public float GetDistance(Point3 p) => Normal.Dot(p.ToVector3()) + Constant;

        /// <summary>The foot of the perpendicular from a point onto the plane.</summary>
        public Point3 Project(Point3 p) => p - Normal * GetDistance(p);

        /// <summary>Where the ray meets the plane; false when it runs parallel to it or the plane is behind it.</summary>
        public bool Intersect(Ray ray, out Point3 intersection)
        {
            intersection = Point3.Invalid;
            float denom = Normal.Dot(ray.Direction);
            if (Math.Abs(denom) < 1e-8f)
                return false;
            float t = -(Normal.Dot(ray.Origin.ToVector3()) + Constant) / denom;
            if (t < 0)
                return false;
            intersection = ray.GetPoint(t);
            return true;
        }
    }

    /// <summary>
    /// A half line from <see cref="Origin"/> along <see cref="Direction"/>.
    /// </summary>
    [Serializable]
    public struct Ray
    {
        public Point3 Origin;
        public Vector3 Direction;

        public static readonly Ray Invalid = new Ray(Point3.Invalid, Vector3.Invalid);

        public Ray(Point3 origin, Vector3 direction)
        {
            Origin = origin;
            Direction = direction;
        }

        public bool IsValid() => Origin.IsValid() && Direction.IsValid() && Direction.LengthSquared > 0;

        /// <summary>The point at parameter <paramref name="t"/>: Origin + t * Direction.</summary>
        public Point3 GetPoint(float t) => Origin + Direction * t;

        public bool Intersect(Plane plane, out Point3 intersection) => plane.Intersect(this, out intersection);
    }
}
