using System;
using System.Collections.Generic;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.MathLib.Geometries
{
    /// <summary>
    /// A rectangle in the plane (e.g. in window coordinates) by its left, top, right and bottom edges.
    /// </summary>
    [Serializable]
    public struct Rect
    {
        public float left;
        public float top;
        public float right;
        public float bottom;

        public Rect(float left, float top, float right, float bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        public Rect(Point2 leftTop, Point2 rightBottom)
            : this(leftTop.X, leftTop.Y, rightBottom.X, rightBottom.Y)
        {
        }

        public Point2 LeftTop
        {
            get => new Point2(left, top);
            set
            {
                left = value.X;
                top = value.Y;
            }
        }

        public Point2 RightBottom
        {
            get => new Point2(right, bottom);
            set
            {
                right = value.X;
                bottom = value.Y;
            }
        }

        public float Width => Math.Abs(right - left);
        public float Height => Math.Abs(top - bottom);
        public Point2 Center => new Point2((left + right) / 2, (top + bottom) / 2);

        /// <summary>True when the rectangle has no area.</summary>
        public bool IsEmpty() => Width == 0 || Height == 0;

        /// <summary>True when the width or the height is within eps of zero.</summary>
        public bool IsEmpty(float eps) => Math.Abs(Width) <= eps || Math.Abs(Height) <= eps;

        public bool Contains(Point2 p)
        {
            return p.X >= Math.Min(left, right) && p.X <= Math.Max(left, right) && p.Y >= Math.Min(top, bottom) && p.Y <= Math.Max(top, bottom);
        }
    }

    /// <summary>
    /// An axis aligned box in the plane.
    /// </summary>
    [Serializable]
    public struct AABB2
    {
        public Point2 Min;
        public Point2 Max;

        public AABB2(Point2 min, Point2 max)
        {
            Min = min;
            Max = max;
        }

        public static AABB2 CreateFromCenterHalfDimensions(Point2 center, float halfWidth, float halfHeight)
        {
            return new AABB2(new Point2(center.X - halfWidth, center.Y - halfHeight), new Point2(center.X + halfWidth, center.Y + halfHeight));
        }

        public float Width => Max.X - Min.X;
        public float Height => Max.Y - Min.Y;
        public Point2 Center => new Point2((Min.X + Max.X) / 2, (Min.Y + Max.Y) / 2);

        public bool Contains(Point2 p) => p.X >= Min.X && p.X <= Max.X && p.Y >= Min.Y && p.Y <= Max.Y;

        public bool Intersects(AABB2 b) => Min.X <= b.Max.X && Max.X >= b.Min.X && Min.Y <= b.Max.Y && Max.Y >= b.Min.Y;
    }

    /// <summary>
    /// A circle in the plane.
    /// </summary>
    [Serializable]
    public struct Circle2
    {
        public static readonly Circle2 Invalid = new Circle2(Point2.Invalid, float.NaN);

        public Point2 Center;
        public float Radius;

        public Circle2(Point2 center, float radius)
        {
            Center = center;
            Radius = radius;
        }

        /// <summary>A circle about the XY position of a 3D point.</summary>
        public Circle2(Point3 center, float radius)
            : this(new Point2(center.X, center.Y), radius)
        {
        }

        public bool IsValid() => Center.IsValid() && MathUtils.IsFinite(Radius) && Radius >= 0;

        public bool Contains(Point2 p) => Center.DistanceTo(p) <= Radius;
    }

    /// <summary>
    /// An endless line in the plane through <see cref="Origin"/> along <see cref="Direction"/>.
    /// </summary>
    [Serializable]
    public struct Line2
    {
        public Point2 Origin;
        public Vector2 Direction;

        public Line2(Point2 origin, Vector2 direction)
        {
            Origin = origin;
            Direction = direction;
        }

        public Point2 GetPoint(float t) => Origin + Direction * t;

        /// <summary>The meeting point with the circle nearest to <see cref="Origin"/>; <see cref="Point2.Invalid"/> when none.</summary>
        public Point2 Intersect(Circle2 circle)
        {
            float[] ts = CircleParameters(Origin, Direction, circle);
            if (ts.Length == 0)
                return Point2.Invalid;
            return GetPoint(Math.Abs(ts[0]) <= Math.Abs(ts[ts.Length - 1]) ? ts[0] : ts[ts.Length - 1]);
        }

        /// <summary>Line parameters (ascending) where origin + t * direction lies on the circle.</summary>
        internal static float[] CircleParameters(Point2 origin, Vector2 direction, Circle2 circle)
        {
            float dx = origin.X - circle.Center.X, dy = origin.Y - circle.Center.Y;
            float a = direction.Dot(direction), b = 2 * (dx * direction.X + dy * direction.Y), c = dx * dx + dy * dy - circle.Radius * circle.Radius;
            if (a == 0)
                return new float[0];
            float disc = b * b - 4 * a * c;
            if (disc < 0)
                return new float[0];
            float sq = (float) Math.Sqrt(disc);
            return disc == 0 ? new[] {-b / (2 * a)} : new[] {(-b - sq) / (2 * a), (-b + sq) / (2 * a)};
        }
    }

    /// <summary>
    /// A half line in the plane from <see cref="Origin"/> along <see cref="Direction"/>.
    /// </summary>
    [Serializable]
    public struct Ray2
    {
        public Point2 Origin;
        public Vector2 Direction;

        public Ray2(Point2 origin, Vector2 direction)
        {
            Origin = origin;
            Direction = direction;
        }

        public Point2 GetPoint(float t) => Origin + Direction * t;

        /// <summary>Points where the ray meets the circle, nearest first.</summary>
        public IEnumerable<Point2> Intersect(Circle2 circle)
        {
            foreach (float t in Line2.CircleParameters(Origin, Direction, circle))
                if (t >= 0)
                    yield return GetPoint(t);
        }
    }

    /// <summary>
    /// A point of the plane in polar coordinates about the origin: distance and angle (radians from the X axis).
    /// </summary>
    [Serializable]
    public struct Point2Polar
    {
        public float Radius;
        public float Angle;

        public Point2Polar(float radius, float angle)
        {
            Radius = radius;
            Angle = angle;
        }

        public Point2Polar(Point2 p)
            : this((float) Math.Sqrt(p.X * p.X + p.Y * p.Y), (float) Math.Atan2(p.Y, p.X))
        {
        }

        public Point2 ToPoint2() => new Point2(Radius * Math.Cos(Angle), Radius * Math.Sin(Angle));

        /// <summary>The turn (radians, in (-π, π]) from this point's direction to the other's, the short way round.</summary>
        public float GetMinimalAngleTo(Point2Polar other) => Angle.GetMinimalAngleDifference(other.Angle);

        public override string ToString() => Radius + "@" + Angle;
    }
}
