using System;
using System.Collections.Generic;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.MathLib.Geometries
{
    /// <summary>
    /// An axis aligned box from <see cref="Min"/> to <see cref="Max"/>. <see cref="Invalid"/> is the empty box:
    /// its union with any box is that box.
    /// </summary>
    [Serializable]
    public struct Box
    {
        public Point3 min;
        public Point3 max;

        public Point3 Min
        {
            get => min;
            set => min = value;
        }

        public Point3 Max
        {
            get => max;
            set => max = value;
        }

        public static readonly Box Invalid = new Box(Point3.Invalid, Point3.Invalid);
        public static readonly Box Zero = new Box(Point3.Zero, Point3.Zero);

        public Box(Point3 min, Point3 max)
        {
            Min = min;
            Max = max;
        }

        /// <summary>The smallest box holding all the points.</summary>
        public Box(IEnumerable<Point3> points)
        {
            Min = Point3.Invalid;
            Max = Point3.Invalid;
            foreach (Point3 p in points)
                Add(p);
        }

        public bool IsValid() => Min.IsValid() && Max.IsValid();

        public Point3 Center => Point3.GetMidpoint(Min, Max);

        public Vector3 Size => Max - Min;

        public float Width => Max.X - Min.X;
        public float Height => Max.Y - Min.Y;
        public float Depth => Max.Z - Min.Z;

        /// <summary>Grows the box to hold the point.</summary>
        public void Add(Point3 p)
        {
            if (!p.IsValid())
                return;
            if (!IsValid())
            {
                Min = p;
                Max = p;
                return;
            }
            Min = new Point3(Math.Min(Min.X, p.X), Math.Min(Min.Y, p.Y), Math.Min(Min.Z, p.Z));
            Max = new Point3(Math.Max(Max.X, p.X), Math.Max(Max.Y, p.Y), Math.Max(Max.Z, p.Z));
        }

        /// <summary>Grows the box to hold another box.</summary>
        public void Add(Box b)
        {
            if (!b.IsValid())
                return;
            Add(b.Min);
            Add(b.Max);
        }

        /// <summary>The smallest box holding both boxes; an invalid box adds nothing.</summary>
        public static Box Union(Box a, Box b)
        {
            Box r = a;
            r.Add(b);
            return r;
        }

        public bool Contains(Point3 p, float eps = 0)
        {
            return IsValid() && p.IsValid() &&
                   p.X >= Min.X - eps && p.X <= Max.X + eps &&
                   p.Y >= Min.Y - eps && p.Y <= Max.Y + eps &&
                   p.Z >= Min.Z - eps && p.Z <= Max.Z + eps;
        }

        public bool Contains(Box b) => b.IsValid() && Contains(b.Min) && Contains(b.Max);

        public bool Intersects(Box b)
        {
            return IsValid() && b.IsValid() &&
                   Min.X <= b.Max.X && Max.X >= b.Min.X &&
                   Min.Y <= b.Max.Y && Max.Y >= b.Min.Y &&
                   Min.Z <= b.Max.Z && Max.Z >= b.Min.Z;
        }

        /// <summary>The eight corners.</summary>
        public Point3[] GetCorners()
        {
            return new[]
            {
                new Point3(Min.X, Min.Y, Min.Z), new Point3(Max.X, Min.Y, Min.Z),
                new Point3(Max.X, Max.Y, Min.Z), new Point3(Min.X, Max.Y, Min.Z),
                new Point3(Min.X, Min.Y, Max.Z), new Point3(Max.X, Min.Y, Max.Z),
                new Point3(Max.X, Max.Y, Max.Z), new Point3(Min.X, Max.Y, Max.Z)
            };
        }

        /// <summary>The box holding this box's corners transformed by <paramref name="m"/>.</summary>
        public Box Transform(Matrix4 m)
        {
            if (!IsValid())
                return this;
            var r = Invalid;
            foreach (Point3 c in GetCorners())
                r.Add(m * c);
            return r;
        }

        /// <summary>The corner with the smallest coordinates.</summary>
        public Point3 LeftBottomFront => Min;

        /// <summary>Middle of the top edge of the front (smallest Z) face.</summary>
        public Point3 CenterTopFront => new Point3((Min.X + Max.X) / 2, Max.Y, Min.Z);

        /// <summary>Middle of the bottom edge of the front (smallest Z) face.</summary>
        public Point3 CenterBottomFront => new Point3((Min.X + Max.X) / 2, Min.Y, Min.Z);

        /// <summary>Half the diagonal: radius of the sphere around the box.</summary>
        public float Radius => IsValid() ? (Max - Min).Length / 2 : float.NaN;

        /// <summary>True when the box has no extent (invalid, or all sizes zero).</summary>
        public bool IsEmpty() => !IsValid() || (Width == 0 && Height == 0 && Depth == 0);

        /// <summary>True when the box has no extent in the XY plane (width and height zero within Epsilon).</summary>
        public bool IsZero2D() => MathUtils.IsZero(Width) && MathUtils.IsZero(Height);

        /// <summary>The sphere through the corners.</summary>
        public Sphere ToSphere() => IsValid() ? new Sphere(Center, Radius) : Sphere.Invalid;

        /// <summary>The circle (as a sphere in the XY plane) through the corners of the box's XY rectangle.</summary>
        public Sphere ToCircle()
        {
            if (!IsValid())
                return Sphere.Invalid;
            return new Sphere(Center, new Vector2(Width, Height).Length / 2);
        }

        /// <summary>The four corners of the XY rectangle (at Min.Z), counter-clockwise from Min.</summary>
        public List<Point3> ToPointList2D()
        {
            return new List<Point3>
            {
                new Point3(Min.X, Min.Y, Min.Z), new Point3(Max.X, Min.Y, Min.Z),
                new Point3(Max.X, Max.Y, Min.Z), new Point3(Min.X, Max.Y, Min.Z)
            };
        }

        /// <summary>
        /// True when the box's XY rectangle and the polygon of the corners (in the XY plane, in order) meet: a corner
        /// lies in the rectangle, a rectangle corner lies in the polygon, or their edges cross.
        /// </summary>
        public bool Intersects(IEnumerable<Point3> corners)
        {
            if (!IsValid() || corners == null) return false;
            var poly = new List<Point3>(corners);
            if (poly.Count == 0) return false;
            foreach (Point3 c in poly)
                if (c.X >= Min.X && c.X <= Max.X && c.Y >= Min.Y && c.Y <= Max.Y) return true;
            var rect = new[] { new Point3(Min.X, Min.Y, 0f), new Point3(Max.X, Min.Y, 0f), new Point3(Max.X, Max.Y, 0f), new Point3(Min.X, Max.Y, 0f) };
            if (poly.Count >= 3)
                foreach (Point3 r in rect)
                    if (InPolygon(poly, r)) return true;
            for (int i = 0; i < poly.Count; i++)
            {
                Point3 a = poly[i], b = poly[(i + 1) % poly.Count];
                for (int j = 0; j < 4; j++)
                    if (SegmentsCross(a, b, rect[j], rect[(j + 1) % 4])) return true;
            }
            return false;
        }

        private static bool InPolygon(List<Point3> poly, Point3 p)
        {
            bool inside = false;
            for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
            {
                if ((poly[i].Y > p.Y) != (poly[j].Y > p.Y) &&
                    p.X < (poly[j].X - poly[i].X) * (p.Y - poly[i].Y) / (poly[j].Y - poly[i].Y) + poly[i].X)
                    inside = !inside;
            }
            return inside;
        }

        private static bool SegmentsCross(Point3 p1, Point3 p2, Point3 q1, Point3 q2)
        {
            double d1 = Cross(q1, q2, p1), d2 = Cross(q1, q2, p2), d3 = Cross(p1, p2, q1), d4 = Cross(p1, p2, q2);
            return ((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0));
        }

        private static double Cross(Point3 a, Point3 b, Point3 c) => (double)(b.X - a.X) * (c.Y - a.Y) - (double)(b.Y - a.Y) * (c.X - a.X);

        /// <summary>True when the XY rectangles of the boxes overlap.</summary>
        public bool Intersects2D(Box b)
        {
            return IsValid() && b.IsValid() && Min.X <= b.Max.X && Max.X >= b.Min.X && Min.Y <= b.Max.Y && Max.Y >= b.Min.Y;
        }

        public static bool operator ==(Box a, Box b) => a.min == b.min && a.max == b.max;
        public static bool operator !=(Box a, Box b) => !(a == b);
        public override bool Equals(object obj) => obj is Box b && this == b;
        public override int GetHashCode() => min.GetHashCode() * 397 ^ max.GetHashCode();

        public static Box operator *(Matrix4 m, Box b) => b.Transform(m);

        public override string ToString() => Min + " - " + Max;
    }

    /// <summary>
    /// A sphere by its center and radius.
    /// </summary>
    [Serializable]
    public struct Sphere
    {
        public Point3 center;
        public float radius;

        public Point3 Center
        {
            get => center;
            set => center = value;
        }

        public float Radius
        {
            get => radius;
            set => radius = value;
        }

        public static readonly Sphere Invalid = new Sphere(Point3.Invalid, float.NaN);

        public Sphere(Point3 center, float radius)
        {
            Center = center;
            Radius = radius;
        }

        public bool IsValid() => Center.IsValid() && MathUtils.IsFinite(Radius) && Radius >= 0;

        public bool Contains(Point3 p) => Center.DistanceTo(p) <= Radius;

        /// <summary>Grows the sphere to enclose another sphere; an invalid sphere adds nothing.</summary>
        public void Add(Sphere s)
        {
            if (!s.IsValid())
                return;
            if (!IsValid())
            {
                this = s;
                return;
            }
            Vector3 d = s.Center - Center;
            float dist = d.Length;
            if (dist + s.Radius <= Radius)
                return;
            if (dist + Radius <= s.Radius)
            {
                this = s;
                return;
            }
            float r = (dist + Radius + s.Radius) / 2;
            Center = Center + d * ((r - Radius) / dist);
            Radius = r;
        }
    }

    public static class BoxExtension
    {
        /// <summary>The box enclosing all valid boxes of the sequence; Invalid when there is none.</summary>
        public static Box Sum(this IEnumerable<Box> boxes)
        {
            Box r = Box.Invalid;
            foreach (Box b in boxes)
                r.Add(b);
            return r;
        }
    }
}
