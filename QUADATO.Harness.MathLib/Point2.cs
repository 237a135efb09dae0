/*
 * Point2 is a plane point and Vector2 a plane displacement, both float value types. Subtracting
 * two points gives a vector, and adding a vector to a point moves it. Implicit conversions copy
 * coordinates between the two types unchanged, and a Point2 also converts to a Point3 with Z = 0.
 * The NaN Invalid value marks "no value" and fails IsValid. Equality is exact, and text uses "x;y"
 * with an invariant-culture default.
 */
using System;
using System.Globalization;

using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.MathLib
{
    /// <summary>
    /// A point in the plane. <see cref="Invalid"/> (both coordinates NaN) marks "no point".
    /// </summary>
    [Serializable]
    public struct Point2 : IEquatable<Point2>
    {
        /// <summary>
        /// These public fields are the storage behind X and Y, so writing a field or its property
        /// changes the same value.
        /// </summary>
        public float x;
        public float y;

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


        /// <summary>
        /// Equals compares with float.Equals, which treats NaN as equal to NaN, so Invalid ==
        /// Invalid is true even though the raw coordinate comparison NaN == NaN is false.
        /// </summary>
        public static readonly Point2 Invalid = new Point2(float.NaN, float.NaN);
        public static readonly Point2 Zero = new Point2(0, 0);
        public static readonly Point2 Ones = new Point2(1, 1);

        public Point2(float x, float y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// The double values are narrowed to float, which keeps only about seven significant
        /// digits.
        /// </summary>
        public Point2(double x, double y) : this((float) x, (float) y)
        {
        }

        /// <summary>
        /// Both coordinates must pass MathUtils.IsFinite. IsInvalid below is simply the negation.
        /// </summary>
        public bool IsValid()
        {
            return MathUtils.IsFinite(X) && MathUtils.IsFinite(Y);
        }

        public Point3 ToPoint3()
        {
            return new Point3(X, Y, 0);
        }

        public Vector3 ToVector3() => new Vector3(X, Y, 0f);

        public bool IsInvalid() => !IsValid();

        /// <summary>The point in polar coordinates about the origin.</summary>
        public Geometries.Point2Polar ToPoint2Polar() => new Geometries.Point2Polar(this);

        /// <summary>
        /// This matches ToPoint3 and lets a Point2 go where a Point3 is expected, as in the Math2D
        /// calls below.
        /// </summary>
        public static implicit operator Point3(Point2 p) => new Point3(p.X, p.Y, 0f);

        public Vector2 ToVector2()
        {
            return new Vector2(X, Y);
        }

        /// <summary>The point half way to p (in the plane of the two; p's Z is halved with this point's 0).</summary>
        public Point3 GetCenterPoint(Point3 p) => Math2D.GetCenterPoint(this, p);

        /// <summary>The squared distance to p, as Math2D measures it.</summary>
        public float GetPointPointDistanceSquared(Point3 p) => Math2D.GetPointPointDistanceSquared(this, p);

        /// <summary>
        /// This is the Euclidean distance: (0,0) to (3,4) gives sqrt(9 + 16) = 5.
        /// </summary>
        public float DistanceTo(Point2 p)
        {
            float dx = X - p.X, dy = Y - p.Y;
            return (float) Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// The tolerance applies to each axis separately, so the test is a square box, not a
        /// circle. (0,0) and (eps,eps) count as equal although they are eps·√2 apart.
        /// </summary>
        public bool EqualsWithEps(Point2 p, float eps = MathUtils.Epsilon)
        {
            return Math.Abs(X - p.X) <= eps && Math.Abs(Y - p.Y) <= eps;
        }

        /// <summary>
        /// The Point2 + Point2, scaling and division operators treat coordinates as plain numbers,
        /// so (a + b) / 2 gives the midpoint of a and b.
        /// </summary>
        public static Vector2 operator -(Point2 a, Point2 b) => new Vector2(a.X - b.X, a.Y - b.Y);
        public static Point2 operator +(Point2 a, Vector2 b) => new Point2(a.X + b.X, a.Y + b.Y);
        public static Point2 operator -(Point2 a, Vector2 b) => new Point2(a.X - b.X, a.Y - b.Y);
        public static Point2 operator +(Point2 a, Point2 b) => new Point2(a.X + b.X, a.Y + b.Y);
        public static Point2 operator -(Point2 a) => new Point2(-a.X, -a.Y);
        public static Point2 operator *(Point2 a, float f) => new Point2(a.X * f, a.Y * f);
        public static Point2 operator *(float f, Point2 a) => new Point2(a.X * f, a.Y * f);
        public static Point2 operator /(Point2 a, float f) => new Point2(a.X / f, a.Y / f);
        public static bool operator ==(Point2 a, Point2 b) => a.Equals(b);
        public static bool operator !=(Point2 a, Point2 b) => !a.Equals(b);

        public static implicit operator Vector2(Point2 p) => new Vector2(p.X, p.Y);
        public static implicit operator Point2(Vector2 v) => new Point2(v.X, v.Y);

        public bool Equals(Point2 other) => X.Equals(other.X) && Y.Equals(other.Y);
        public override bool Equals(object obj) => obj is Point2 p && Equals(p);
        /// <summary>
        /// The value is unchecked so that overflow in the multiplication wraps instead of throwing.
        /// It is built from the same float hashes that Equals compares, so equal points hash alike.
        /// </summary>
        public override int GetHashCode() => unchecked(X.GetHashCode() * 397 ^ Y.GetHashCode());

        public override string ToString()
        {
            // The invariant culture keeps the decimal point a dot on every machine, so (1.5, 2)
            // always prints "1.5;2".
            return string.Format(CultureInfo.InvariantCulture, "{0};{1}", X, Y);
        }

        /// <summary>
        /// "x;y" with the components rounded to <paramref name="decimals"/> places, written in the invariant culture
        /// when <paramref name="invariant"/>, else in the current one.
        /// </summary>
        public string ToString(int decimals, bool invariant)
        {
            // The format string is built at run time: 2 decimals gives "{0:F2};{1:F2}", so (1.234,
            // 5) prints "1.23;5.00".
            string f = "{0:F" + decimals + "};{1:F" + decimals + "}";
            return string.Format(invariant ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture, f, X, Y);
        }
    }

    /// <summary>
    /// A direction or displacement in the plane.
    /// </summary>
    [Serializable]
    public struct Vector2 : IEquatable<Vector2>
    {
        public float x;
        public float y;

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


        public static readonly Vector2 Invalid = new Vector2(float.NaN, float.NaN);
        public static readonly Vector2 Zeros = new Vector2(0, 0);
        public static readonly Vector2 UnitX = new Vector2(1, 0);
        public static readonly Vector2 UnitY = new Vector2(0, 1);
        public static readonly Vector2 NegativeUnitX = new Vector2(-1, 0);
        public static readonly Vector2 NegativeUnitY = new Vector2(0, -1);

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public Vector2(double x, double y) : this((float) x, (float) y)
        {
        }

        /// <summary>The vector from <paramref name="from"/> to <paramref name="to"/>.</summary>
        public Vector2(Point2 from, Point2 to) : this(to.X - from.X, to.Y - from.Y)
        {
        }

        /// <summary>The XY part of the vector from <paramref name="from"/> to <paramref name="to"/>.</summary>
        public Vector2(Point3 from, Point3 to) : this(to.X - from.X, to.Y - from.Y)
        {
        }

        public Vector3 ToVector3() => new Vector3(X, Y, 0f);

        public Vector2 ToNormalized() => Normalized();

        /// <summary>
        /// As with Point2.EqualsWithEps, each component is compared to eps on its own.
        /// </summary>
        public bool IsZero(float eps = MathUtils.Epsilon) => Math.Abs(X) <= eps && Math.Abs(Y) <= eps;

        /// <summary>The vector turned counter-clockwise by <paramref name="angle"/> radians.</summary>
        public Vector2 GetRotated(float angle)
        {
            // The standard rotation is computed in double and narrowed by the double constructor.
            // For example, (1,0) turned by π/2 gives about (0,1), with X left at a tiny rounding
            // value instead of exactly 0.
            double c = Math.Cos(angle), s = Math.Sin(angle);
            return new Vector2(X * c - Y * s, X * s + Y * c);
        }

        /// <summary>The unsigned angle (radians, [0, π]) between the two vectors.</summary>
        public float GetMinimalAngleTo(Vector2 v)
        {
            float l = Length * v.Length;
            // A zero-length vector has no direction, so 0 is returned instead of dividing by zero.
            if (l == 0)
                return 0;
            // Rounding can push Dot/l slightly past ±1, where Acos returns NaN, so the value is
            // clamped first. For example, (1,0) and (0,2) give 0 / 2 = 0 and an angle of π/2.
            return (float) Math.Acos(Math.Max(-1.0, Math.Min(1.0, Dot(v) / l)));
        }

        /// <summary>The vector mirrored left to right: (-X, Y).</summary>
        public Vector2 MirrorHorizontally() => new Vector2(-X, Y);

        public Point3 ToPoint3() => new Point3(X, Y, 0f);

        /// <summary>The vector pointing the other way.</summary>
        public Vector2 ToOpposite() => new Vector2(-X, -Y);

        public float Length => (float) Math.Sqrt(X * X + Y * Y);

        public bool IsValid()
        {
            return MathUtils.IsFinite(X) && MathUtils.IsFinite(Y);
        }

        public Vector2 Normalized()
        {
            float l = Length;
            // A zero vector is returned unchanged rather than turned into NaN. For example, (3,4)
            // has length 5 and becomes (0.6, 0.8).
            return l > 0 ? new Vector2(X / l, Y / l) : this;
        }

        public float Dot(Vector2 v) => X * v.X + Y * v.Y;

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.X + b.X, a.Y + b.Y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.X - b.X, a.Y - b.Y);
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.X, -a.Y);
        public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.X * f, a.Y * f);
        public static Vector2 operator *(float f, Vector2 a) => new Vector2(a.X * f, a.Y * f);
        public static Vector2 operator /(Vector2 a, float f) => new Vector2(a.X / f, a.Y / f);
        public static bool operator ==(Vector2 a, Vector2 b) => a.Equals(b);
        public static bool operator !=(Vector2 a, Vector2 b) => !a.Equals(b);

        public bool Equals(Vector2 other) => X.Equals(other.X) && Y.Equals(other.Y);
        public override bool Equals(object obj) => obj is Vector2 v && Equals(v);
        public override int GetHashCode() => unchecked(X.GetHashCode() * 397 ^ Y.GetHashCode());

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0};{1}", X, Y);
        }

        /// <summary>
        /// "x;y" with the components rounded to <paramref name="decimals"/> places, written in the invariant culture
        /// when <paramref name="invariant"/>, else in the current one.
        /// </summary>
        public string ToString(int decimals, bool invariant)
        {
            string f = "{0:F" + decimals + "};{1:F" + decimals + "}";
            return string.Format(invariant ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture, f, X, Y);
        }
    }
}
