using System;
using System.Globalization;

using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.MathLib
{
    /// <summary>
    /// A 4x4 transformation matrix acting on column vectors: <c>p' = M * p</c>, so <c>A * B</c> applies B first.
    /// A transform built as <c>FromTranslation(t) * FromRotation(r) * FromScale(s)</c> scales, rotates, then moves.
    /// Euler angles (<see cref="Rotation"/>) are radians about X, then Y, then Z: <c>R = Rz * Ry * Rx</c>.
    /// </summary>
    [Serializable]
    public struct Matrix4 : IEquatable<Matrix4>
    {
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        public static readonly Matrix4 Identity = new Matrix4(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
        public static readonly Matrix4 Zero = new Matrix4();
        public static readonly Matrix4 Invalid = new Matrix4(float.NaN, float.NaN, float.NaN, float.NaN,
                                                             float.NaN, float.NaN, float.NaN, float.NaN,
                                                             float.NaN, float.NaN, float.NaN, float.NaN,
                                                             float.NaN, float.NaN, float.NaN, float.NaN);

        public Matrix4(float m11, float m12, float m13, float m14,
                       float m21, float m22, float m23, float m24,
                       float m31, float m32, float m33, float m34,
                       float m41, float m42, float m43, float m44)
        {
            M11 = m11; M12 = m12; M13 = m13; M14 = m14;
            M21 = m21; M22 = m22; M23 = m23; M24 = m24;
            M31 = m31; M32 = m32; M33 = m33; M34 = m34;
            M41 = m41; M42 = m42; M43 = m43; M44 = m44;
        }

        /// <summary>Element at row <paramref name="row"/>, column <paramref name="col"/> (both 0 based).</summary>
        public float this[int row, int col]
        {
            get
            {
                switch (row * 4 + col)
                {
                    case 0: return M11; case 1: return M12; case 2: return M13; case 3: return M14;
                    case 4: return M21; case 5: return M22; case 6: return M23; case 7: return M24;
                    case 8: return M31; case 9: return M32; case 10: return M33; case 11: return M34;
                    case 12: return M41; case 13: return M42; case 14: return M43; case 15: return M44;
                    default: throw new IndexOutOfRangeException();
                }
            }
            set
            {
                switch (row * 4 + col)
                {
                    case 0: M11 = value; break; case 1: M12 = value; break; case 2: M13 = value; break; case 3: M14 = value; break;
                    case 4: M21 = value; break; case 5: M22 = value; break; case 6: M23 = value; break; case 7: M24 = value; break;
                    case 8: M31 = value; break; case 9: M32 = value; break; case 10: M33 = value; break; case 11: M34 = value; break;
                    case 12: M41 = value; break; case 13: M42 = value; break; case 14: M43 = value; break; case 15: M44 = value; break;
                    default: throw new IndexOutOfRangeException();
                }
            }
        }

        /// <summary>The translation part (last column).</summary>
        public Vector3 Translation
        {
            get => new Vector3(M14, M24, M34);
            set
            {
                M14 = value.X;
                M24 = value.Y;
                M34 = value.Z;
            }
        }

        /// <summary>Scale along the local axes: lengths of the first three columns.</summary>
        public Vector3 Scale
        {
            get => new Vector3(Length(M11, M21, M31), Length(M12, M22, M32), Length(M13, M23, M33));
        }

        /// <summary>Euler angles (radians, X then Y then Z) of the rotation part, scale removed.</summary>
        public Vector3 Rotation
        {
            get
            {
                Vector3 s = Scale;
                float r11 = s.X != 0 ? M11 / s.X : 0, r21 = s.X != 0 ? M21 / s.X : 0, r31 = s.X != 0 ? M31 / s.X : 0;
                float r32 = s.Y != 0 ? M32 / s.Y : 0, r33 = s.Z != 0 ? M33 / s.Z : 0;
                float r12 = s.Y != 0 ? M12 / s.Y : 0, r22 = s.Y != 0 ? M22 / s.Y : 0;
                double ry = Math.Asin(Math.Max(-1.0, Math.Min(1.0, -r31)));
                double rx, rz;
                if (Math.Abs(r31) < 0.999999)
                {
                    rx = Math.Atan2(r32, r33);
                    rz = Math.Atan2(r21, r11);
                }
                else
                {
                    // gimbal lock: only the sum/difference of X and Z is defined; put it all into Z
                    rx = 0;
                    rz = Math.Atan2(-r12, r22);
                }
                return new Vector3(rx, ry, rz);
            }
        }

        /// <summary>The X axis of the transformed frame (first column).</summary>
        public Vector3 XAxis => new Vector3(M11, M21, M31);

        /// <summary>The Y axis of the transformed frame (second column).</summary>
        public Vector3 YAxis => new Vector3(M12, M22, M32);

        /// <summary>The Z axis of the transformed frame (third column).</summary>
        public Vector3 ZAxis => new Vector3(M13, M23, M33);

        public bool IsValid()
        {
            for (int i = 0; i < 16; i++)
                if (!MathUtils.IsFinite(this[i / 4, i % 4]))
                    return false;
            return true;
        }

        public float Determinant()
        {
            float a = M33 * M44 - M34 * M43, b = M32 * M44 - M34 * M42, c = M32 * M43 - M33 * M42;
            float d = M31 * M44 - M34 * M41, e = M31 * M43 - M33 * M41, f = M31 * M42 - M32 * M41;
            return M11 * (M22 * a - M23 * b + M24 * c)
                 - M12 * (M21 * a - M23 * d + M24 * e)
                 + M13 * (M21 * b - M22 * d + M24 * f)
                 - M14 * (M21 * c - M22 * e + M23 * f);
        }

        /// <summary>The inverse matrix; <see cref="Invalid"/> for a singular matrix.</summary>
        public Matrix4 Inverse()
        {
            var a = new double[4, 8];
            for (int r = 0; r < 4; r++)
            {
                for (int c = 0; c < 4; c++)
                    a[r, c] = this[r, c];
                a[r, r + 4] = 1;
            }
            // Gauss-Jordan elimination with partial pivoting
            for (int col = 0; col < 4; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < 4; r++)
                    if (Math.Abs(a[r, col]) > Math.Abs(a[pivot, col]))
                        pivot = r;
                if (Math.Abs(a[pivot, col]) < 1e-12)
                    return Invalid;
                if (pivot != col)
                    for (int c = 0; c < 8; c++)
                    {
                        double t = a[col, c];
                        a[col, c] = a[pivot, c];
                        a[pivot, c] = t;
                    }
                double p = a[col, col];
                for (int c = 0; c < 8; c++)
                    a[col, c] /= p;
                for (int r = 0; r < 4; r++)
                {
                    if (r == col || a[r, col] == 0)
                        continue;
                    double f = a[r, col];
                    for (int c = 0; c < 8; c++)
                        a[r, c] -= f * a[col, c];
                }
            }
            var res = new Matrix4();
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                    res[r, c] = (float) a[r, c + 4];
            return res;
        }

        /// <summary>Splits the matrix into scale, rotation and translation (translation * rotation * scale).</summary>
        public void Decompose(ref Vector3 scale, ref Quaternion rotation, ref Vector3 translation)
        {
            scale = Scale;
            translation = Translation;
            Matrix4 r = this;
            r.Translation = Vector3.Zero;
            rotation = Quaternion.FromMatrix(r * FromScale(new Vector3(scale.X != 0 ? 1 / scale.X : 0, scale.Y != 0 ? 1 / scale.Y : 0, scale.Z != 0 ? 1 / scale.Z : 0)));
        }

        /// <summary>The same rotation and translation with the scale taken out (unit length axes).</summary>
        public Matrix4 WithoutScale()
        {
            Vector3 s = Scale;
            Matrix4 m = this;
            for (int r = 0; r < 3; r++)
            {
                if (s.X != 0) m[r, 0] = this[r, 0] / s.X;
                if (s.Y != 0) m[r, 1] = this[r, 1] / s.Y;
                if (s.Z != 0) m[r, 2] = this[r, 2] / s.Z;
            }
            return m;
        }

        /// <summary>The rotation alone: the axes of the upper left 3x3 part brought to unit length, no translation.</summary>
        public Matrix4 ToRotationMatrix()
        {
            Matrix4 m = WithoutScale();
            m.Translation = Vector3.Zero;
            m.M41 = m.M42 = m.M43 = 0;
            m.M44 = 1;
            return m;
        }

        /// <summary>The upper left 3x3 part (rotation and scale), indexed [row, column].</summary>
        public float[,] ToMatrix3()
        {
            var m = new float[3, 3];
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 3; c++)
                    m[r, c] = this[r, c];
            return m;
        }

        public Matrix4 Transposed()
        {
            var res = new Matrix4();
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                    res[r, c] = this[c, r];
            return res;
        }

        /// <summary>Transforms a point (translation applies).</summary>
        public Point3 TransformPoint(Point3 p)
        {
            float x = M11 * p.X + M12 * p.Y + M13 * p.Z + M14;
            float y = M21 * p.X + M22 * p.Y + M23 * p.Z + M24;
            float z = M31 * p.X + M32 * p.Y + M33 * p.Z + M34;
            float w = M41 * p.X + M42 * p.Y + M43 * p.Z + M44;
            if (w != 1 && w != 0)
                return new Point3(x / w, y / w, z / w);
            return new Point3(x, y, z);
        }

        /// <summary>Transforms a direction (translation does not apply).</summary>
        public Vector3 TransformVector(Vector3 v)
        {
            return new Vector3(M11 * v.X + M12 * v.Y + M13 * v.Z,
                               M21 * v.X + M22 * v.Y + M23 * v.Z,
                               M31 * v.X + M32 * v.Y + M33 * v.Z);
        }

        public static Matrix4 FromTranslation(Vector3 t)
        {
            Matrix4 m = Identity;
            m.Translation = t;
            return m;
        }

        public static Matrix4 FromTranslation(float x, float y, float z)
        {
            return FromTranslation(new Vector3(x, y, z));
        }

        public static Matrix4 FromScale(Vector3 s)
        {
            Matrix4 m = Identity;
            m.M11 = s.X;
            m.M22 = s.Y;
            m.M33 = s.Z;
            return m;
        }

        public static Matrix4 FromScale(float s)
        {
            return FromScale(new Vector3(s, s, s));
        }

        /// <summary>Rotation by <paramref name="angle"/> radians about <paramref name="axis"/> (right hand rule).</summary>
        public static Matrix4 FromRotation(float angle, Vector3 axis)
        {
            Vector3 a = axis.Normalized();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            double x = a.X, y = a.Y, z = a.Z;
            return new Matrix4((float) (t * x * x + c), (float) (t * x * y - s * z), (float) (t * x * z + s * y), 0,
                               (float) (t * x * y + s * z), (float) (t * y * y + c), (float) (t * y * z - s * x), 0,
                               (float) (t * x * z - s * y), (float) (t * y * z + s * x), (float) (t * z * z + c), 0,
                               0, 0, 0, 1);
        }

        public static Matrix4 FromRotation(double angle, Vector3 axis)
        {
            return FromRotation((float) angle, axis);
        }

        /// <summary>Rotation from Euler angles in radians: about X first, then Y, then Z.</summary>
        public static Matrix4 FromRotation(Vector3 euler)
        {
            return FromRotation(euler.Z, Vector3.UnitZ) * FromRotation(euler.Y, Vector3.UnitY) * FromRotation(euler.X, Vector3.UnitX);
        }

        public static Matrix4 FromRotation(float rx, float ry, float rz)
        {
            return FromRotation(new Vector3(rx, ry, rz));
        }

        /// <summary>The shortest rotation turning direction <paramref name="from"/> into direction <paramref name="to"/>.</summary>
        public static Matrix4 FromRotation(Vector3 from, Vector3 to)
        {
            Vector3 f = from.Normalized(), t = to.Normalized();
            float dot = Math.Max(-1f, Math.Min(1f, f.Dot(t)));
            Vector3 axis = Vector3.Cross(f, t);
            if (axis.Length < 1e-6f)
            {
                if (dot > 0)
                    return Identity;
                // opposite directions: half turn about any axis perpendicular to from
                axis = Vector3.Cross(f, Vector3.UnitX);
                if (axis.Length < 1e-6f)
                    axis = Vector3.Cross(f, Vector3.UnitY);
                return FromRotation((float) Math.PI, axis);
            }
            return FromRotation((float) Math.Acos(dot), axis);
        }

        /// <summary>
        /// The rotation about <paramref name="axis"/> turning direction <paramref name="from"/> onto direction
        /// <paramref name="to"/>, both as seen in the plane normal to the axis (017 CmdD3DPlaceSupportBase turns a
        /// support's diagonal about the plane normal). Identity when either lies along the axis.
        /// </summary>
        public static Matrix4 FromRotation(Vector3 from, Vector3 to, Vector3 axis)
        {
            Vector3 n = axis.Normalized();
            Vector3 f = from - n * from.Dot(n), t = to - n * to.Dot(n);
            if (f.Length < 1e-6f || t.Length < 1e-6f)
                return Identity;
            f = f.Normalized();
            t = t.Normalized();
            return FromRotation((float) Math.Atan2(n.Dot(f.Cross(t)), f.Dot(t)), n);
        }

        /// <summary>
        /// The rotation turning the frame <paramref name="from"/> (direction and normal) into the frame
        /// <paramref name="to"/>.
        /// </summary>
        public static Matrix4 FromRotation(Vector3Pair from, Vector3Pair to)
        {
            Matrix4 a = Frame(from), b = Frame(to);
            return b * a.Transposed();
        }

        /// <summary>
        /// The rotation turning the frame of direction <paramref name="fromDirection"/> and normal
        /// <paramref name="fromNormal"/> into the frame of <paramref name="toDirection"/> and <paramref name="toNormal"/>
        /// (each normal taken at right angles to its direction).
        /// </summary>
        public static Matrix4 FromRotation(Vector3 fromDirection, Vector3 fromNormal, Vector3 toDirection, Vector3 toNormal)
        {
            return FromRotation(new Vector3Pair(fromDirection, fromNormal), new Vector3Pair(toDirection, toNormal));
        }

        /// <summary>The rotation whose columns are the orthonormal frame of direction, normal and their cross product.</summary>
        private static Matrix4 Frame(Vector3Pair p)
        {
            Vector3 x = p.Direction.Normalized();
            Vector3 y = (p.Normal - x * p.Normal.Dot(x)).Normalized();
            Vector3 z = Vector3.Cross(x, y);
            return new Matrix4(x.X, y.X, z.X, 0, x.Y, y.Y, z.Y, 0, x.Z, y.Z, z.Z, 0, 0, 0, 0, 1);
        }

        /// <summary>Translation * rotation (Euler angles) * scale.</summary>
        public static Matrix4 FromTransform(Vector3 translation, Vector3 rotation, Vector3 scale)
        {
            return FromTranslation(translation) * FromRotation(rotation) * FromScale(scale);
        }

        /// <summary>Left handed view matrix of a camera at <paramref name="eye"/> looking at <paramref name="target"/>.</summary>
        public static Matrix4 LookAtLH(Point3 eye, Point3 target, Vector3 up)
        {
            Vector3 z = (target - eye).Normalized();
            Vector3 x = Vector3.Cross(up, z).Normalized();
            Vector3 y = Vector3.Cross(z, x);
            Vector3 e = eye.ToVector3();
            return new Matrix4(x.X, x.Y, x.Z, -x.Dot(e),
                               y.X, y.Y, y.Z, -y.Dot(e),
                               z.X, z.Y, z.Z, -z.Dot(e),
                               0, 0, 0, 1);
        }

        public static Matrix4 Multiply(Matrix4 a, Matrix4 b)
        {
            var res = new Matrix4();
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                {
                    float s = 0;
                    for (int k = 0; k < 4; k++)
                        s += a[r, k] * b[k, c];
                    res[r, c] = s;
                }
            return res;
        }

        public static Matrix4 operator *(Matrix4 a, Matrix4 b) => Multiply(a, b);
        public static Point3 operator *(Matrix4 m, Point3 p) => m.TransformPoint(p);
        /// <summary>Each point transformed (a new array).</summary>
        public static Point3[] operator *(Matrix4 m, Point3[] points) => System.Array.ConvertAll(points, m.TransformPoint);
        public static Vector3 operator *(Matrix4 m, Vector3 v) => m.TransformVector(v);

        public static bool operator ==(Matrix4 a, Matrix4 b) => a.Equals(b);
        public static bool operator !=(Matrix4 a, Matrix4 b) => !a.Equals(b);

        public bool EqualsWithEps(Matrix4 m, float eps = MathUtils.Epsilon)
        {
            for (int i = 0; i < 16; i++)
                if (Math.Abs(this[i / 4, i % 4] - m[i / 4, i % 4]) > eps)
                    return false;
            return true;
        }

        public bool Equals(Matrix4 other)
        {
            for (int i = 0; i < 16; i++)
                if (!this[i / 4, i % 4].Equals(other[i / 4, i % 4]))
                    return false;
            return true;
        }

        public override bool Equals(object obj) => obj is Matrix4 m && Equals(m);

        public override int GetHashCode()
        {
            unchecked
            {
                int h = 17;
                for (int i = 0; i < 16; i++)
                    h = h * 31 + this[i / 4, i % 4].GetHashCode();
                return h;
            }
        }

        public override string ToString()
        {
            var parts = new string[16];
            for (int i = 0; i < 16; i++)
                parts[i] = this[i / 4, i % 4].ToString(CultureInfo.InvariantCulture);
            return string.Join(";", parts);
        }

        private static float Length(float a, float b, float c) => (float) Math.Sqrt(a * a + b * b + c * c);
    }
}
