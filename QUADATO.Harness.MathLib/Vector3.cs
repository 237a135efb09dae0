using System;
using System.Globalization;

using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.MathLib
{
    /// <summary>
    /// A direction or displacement in 3D space. <see cref="Invalid"/> (all components NaN) marks "no vector".
    /// </summary>
    [Serializable]
    public struct Vector3 : IEquatable<Vector3>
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


        public static readonly Vector3 Invalid = new Vector3(float.NaN, float.NaN, float.NaN);
        public static readonly Vector3 Zero = new Vector3(0, 0, 0);
        public static readonly Vector3 Ones = new Vector3(1, 1, 1);
        public static readonly Vector3 UnitX = new Vector3(1, 0, 0);
        public static readonly Vector3 UnitY = new Vector3(0, 1, 0);
        public static readonly Vector3 UnitZ = new Vector3(0, 0, 1);
        public static readonly Vector3 NegativeUnitX = new Vector3(-1, 0, 0);
        public static readonly Vector3 NegativeUnitY = new Vector3(0, -1, 0);
        public static readonly Vector3 NegativeUnitZ = new Vector3(0, 0, -1);

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Vector3(double x, double y, double z) : this((float) x, (float) y, (float) z)
        {
        }

        public Vector3(Vector3 v) : this(v.X, v.Y, v.Z)
        {
        }

        /// <summary>A vector in the XY plane (Z = 0).</summary>
        public Vector3(float x, float y) : this(x, y, 0f)
        {
        }

        /// <summary>All three components set to <paramref name="s"/>.</summary>
        public Vector3(float s) : this(s, s, s)
        {
        }

        /// <summary>The vector from <paramref name="from"/> to <paramref name="to"/> in the XY plane.</summary>
        public Vector3(Point2 from, Point2 to) : this(to.X - from.X, to.Y - from.Y, 0f)
        {
        }

        /// <summary>The vector from <paramref name="from"/> to <paramref name="to"/>.</summary>
        public Vector3(Point3 from, Point3 to) : this(to.X - from.X, to.Y - from.Y, to.Z - from.Z)
        {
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

        public float Length => (float) Math.Sqrt(X * X + Y * Y + Z * Z);

        public float LengthSquared => X * X + Y * Y + Z * Z;

        public bool IsValid()
        {
            return MathUtils.IsFinite(X) && MathUtils.IsFinite(Y) && MathUtils.IsFinite(Z);
        }

        /// <summary>Unit vector of the same direction; the zero vector stays zero.</summary>
        public Vector3 Normalized()
        {
            float l = Length;
            return l > 0 ? new Vector3(X / l, Y / l, Z / l) : this;
        }

        public void Normalize()
        {
            this = Normalized();
        }

        public float Dot(Vector3 v)
        {
            return X * v.X + Y * v.Y + Z * v.Z;
        }

        public Vector3 Cross(Vector3 v)
        {
            return Cross(this, v);
        }

        public float DotProduct(Vector3 v) => Dot(v);

        public Vector3 CrossProduct(Vector3 v) => Cross(this, v);

        public Vector3 ToNormalized() => Normalized();

        public Point2 ToPoint2() => new Point2(X, Y);

        public Vector2 ToVector2() => new Vector2(X, Y);

        public Vector3 ToVector3() => this;

        public bool IsZero(float eps = MathUtils.Epsilon) => Math.Abs(X) <= eps && Math.Abs(Y) <= eps && Math.Abs(Z) <= eps;

        /// <summary>True when every component is within <paramref name="eps"/> of zero.</summary>
        public bool AllCloseToZero(float eps = MathUtils.Epsilon) => IsZero(eps);

        public bool IsNaN() => float.IsNaN(X) || float.IsNaN(Y) || float.IsNaN(Z);

        /// <summary>The vector turned by <paramref name="angle"/> radians about the Z axis.</summary>
        /// <summary>As Rotate2D(float), for an angle given as double.</summary>
        public Vector3 Rotate2D(double angle) => Rotate2D((float) angle);

        public Vector3 Rotate2D(float angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            return new Vector3(X * c - Y * s, X * s + Y * c, Z);
        }

        /// <summary>The vector turned a quarter counter-clockwise in the XY plane: (-Y, X, 0).</summary>
        public Vector3 GetUpright2DV() => new Vector3(-Y, X, 0f);

        /// <summary>The direction transformed by a matrix (translation does not apply).</summary>
        public Vector3 GetTransformed(Matrix4 m) => m.TransformVector(this);

        /// <summary>The vector of the same direction with length <paramref name="length"/>.</summary>
        public Vector3 ScaleTo(float length) => Normalized() * length;

        /// <summary>
        /// Each component rounded to the nearest multiple of the grid spacing of its axis in <paramref name="gridSize"/>
        /// (a spacing of 0 leaves the axis free), as <see cref="Math3D.AlignToGrid(Point3, Point3)"/>.
        /// </summary>
        public Vector3 AlignToGrid(Point3 gridSize) => Math3D.AlignToGrid(this, gridSize);

        public bool VectorsColinear(Vector3 v, float eps = MathUtils.Epsilon) => Math3D.VectorsColinear(this, v, eps);

        public bool VectorEqual(Vector3 v, float eps = MathUtils.Epsilon) => EqualsWithEps(v, eps);

        public Point3 ToPoint3()
        {
            return new Point3(X, Y, Z);
        }

        public bool EqualsWithEps(Vector3 v, float eps = MathUtils.Epsilon)
        {
            return Math.Abs(X - v.X) <= eps && Math.Abs(Y - v.Y) <= eps && Math.Abs(Z - v.Z) <= eps;
        }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        /// <summary>Rotates a vector by a quaternion.</summary>
        public static Vector3 Transform(Vector3 v, Quaternion q)
        {
            return q.Rotate(v);
        }

        /// <summary>Transforms a vector (direction, no translation) by a matrix.</summary>
        public static Vector3 Transform(Vector3 v, Matrix4 m)
        {
            return m.TransformVector(v);
        }

        /// <summary>Parses "x;y;z" (also "x,y,z" or blanks between the numbers) in invariant culture.</summary>
        public static Vector3 Parse(string s)
        {
            if (s == null)
                throw new ArgumentNullException(nameof(s));
            var parts = s.Trim().Trim('(', ')', '[', ']').Split(new[] {';', ' ', '\t', '|'}, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 3)
                parts = s.Trim().Trim('(', ')', '[', ']').Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 3)
                throw new FormatException("Not a 3D vector: " + s);
            return new Vector3(float.Parse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture),
                               float.Parse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture),
                               float.Parse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture));
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.X, -a.Y, -a.Z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.X * f, a.Y * f, a.Z * f);
        public static Vector3 operator *(float f, Vector3 a) => new Vector3(a.X * f, a.Y * f, a.Z * f);
        /// <summary>Component-wise product (e.g. per-axis signs or scales).</summary>
        /// <summary>The point <paramref name="b"/> moved by <paramref name="a"/>.</summary>
        public static Point3 operator +(Vector3 a, Point3 b) => new Point3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        /// <summary>A vector with all three components <paramref name="s"/> (e.g. a uniform scale).</summary>
        public static explicit operator Vector3(float s) => new Vector3(s);

        /// <summary>The vector of the first three numbers (missing ones 0).</summary>
        public static explicit operator Vector3(float[] a) => new Vector3(a.Length > 0 ? a[0] : 0f, a.Length > 1 ? a[1] : 0f, a.Length > 2 ? a[2] : 0f);

        public static Vector3 operator *(Vector3 a, Vector3 b) => new Vector3(a.X * b.X, a.Y * b.Y, a.Z * b.Z);
        public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.X / f, a.Y / f, a.Z / f);

        public static bool operator ==(Vector3 a, Vector3 b) => a.Equals(b);
        public static bool operator !=(Vector3 a, Vector3 b) => !a.Equals(b);

        public bool Equals(Vector3 other)
        {
            return X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z);
        }

        public override bool Equals(object obj)
        {
            return obj is Vector3 v && Equals(v);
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

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0};{1};{2}", X, Y, Z);
        }

        /// <summary>
        /// "x;y;z" with the components rounded to <paramref name="decimals"/> places, written in the invariant culture
        /// when <paramref name="invariant"/>, else in the current one.
        /// </summary>
        public string ToString(int decimals, bool invariant)
        {
            string f = "{0:F" + decimals + "};{1:F" + decimals + "};{2:F" + decimals + "}";
            return string.Format(invariant ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture, f, X, Y, Z);
        }
    }
}
