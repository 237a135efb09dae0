/*
 * Stores a rotation as a quaternion and converts it to and from axis-angle form and the rotation
 * part of a Matrix4. ToMatrix and FromMatrix read and write the same matrix elements, so a round
 * trip returns the same rotation (q and -q describe one rotation). Rotate turns a vector without
 * building a matrix, and the product composes two rotations. Rotate, ToMatrix and FromMatrix
 * expect a unit quaternion, while Inverse divides by the squared norm.
 */
using System;

namespace QUADATO.Harness.MathLib
{
    /// <summary>
    /// A rotation quaternion (X, Y, Z vector part, W scalar part).
    /// </summary>
    [Serializable]
    public struct Quaternion
    {
        /// <summary>
        /// For a unit rotation, X, Y and Z hold the axis times sin(angle/2) and W holds
        /// cos(angle/2).
        /// </summary>
        public float X;
        public float Y;
        public float Z;
        public float W;

        /// <summary>
        /// No rotation: ToMatrix gives the identity matrix and Rotate returns its input.
        /// </summary>
        public static readonly Quaternion Identity = new Quaternion(0, 0, 0, 1);

        public Quaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        /// <summary>Rotation by <paramref name="angle"/> radians about <paramref name="axis"/>.</summary>
        public static Quaternion CreateFromAxisAngle(Vector3 axis, float angle)
        {
            // The axis is normalised, so the result has unit length whatever the length of the
            // axis given.
            Vector3 a = axis.Normalized();
            float s = (float) Math.Sin(angle / 2);
            return new Quaternion(a.X * s, a.Y * s, a.Z * s, (float) Math.Cos(angle / 2));
        }

        /// <summary>The rotation part of a matrix (scale-free rotation expected).</summary>
        public static Quaternion FromMatrix(Matrix4 m)
        {
            // The branch is chosen so that s comes from the largest of four candidates and stays
            // away from zero; the identity matrix has trace 3, giving s = 4, W = 1 and X = Y = Z =
            // 0.
            double trace = m.M11 + m.M22 + m.M33;
            double x, y, z, w;
            if (trace > 0)
            {
                double s = Math.Sqrt(trace + 1.0) * 2;
                w = 0.25 * s;
                x = (m.M32 - m.M23) / s;
                y = (m.M13 - m.M31) / s;
                z = (m.M21 - m.M12) / s;
            }
            else if (m.M11 > m.M22 && m.M11 > m.M33)
            {
                // A half turn about X has diagonal 1, -1, -1 and trace -1, so this branch runs: s
                // = 4, X = 1 and W = 0.
                double s = Math.Sqrt(1.0 + m.M11 - m.M22 - m.M33) * 2;
                w = (m.M32 - m.M23) / s;
                x = 0.25 * s;
                y = (m.M12 + m.M21) / s;
                z = (m.M13 + m.M31) / s;
            }
            else if (m.M22 > m.M33)
            {
                double s = Math.Sqrt(1.0 + m.M22 - m.M11 - m.M33) * 2;
                w = (m.M13 - m.M31) / s;
                x = (m.M12 + m.M21) / s;
                y = 0.25 * s;
                z = (m.M23 + m.M32) / s;
            }
            else
            {
                double s = Math.Sqrt(1.0 + m.M33 - m.M11 - m.M22) * 2;
                w = (m.M21 - m.M12) / s;
                x = (m.M13 + m.M31) / s;
                y = (m.M23 + m.M32) / s;
                z = 0.25 * s;
            }
            return new Quaternion((float) x, (float) y, (float) z, (float) w);
        }

        /// <summary>The rotation as a matrix.</summary>
        public Matrix4 ToMatrix()
        {
            // Valid for a unit quaternion; FromMatrix reads these same elements back.
            float xx = X * X, yy = Y * Y, zz = Z * Z, xy = X * Y, xz = X * Z, yz = Y * Z, wx = W * X, wy = W * Y, wz = W * Z;
            return new Matrix4(1 - 2 * (yy + zz), 2 * (xy - wz), 2 * (xz + wy), 0,
                               2 * (xy + wz), 1 - 2 * (xx + zz), 2 * (yz - wx), 0,
                               2 * (xz - wy), 2 * (yz + wx), 1 - 2 * (xx + yy), 0,
                               0, 0, 0, 1);
        }

        /// <summary>Rotates a vector: q v q*.</summary>
        public Vector3 Rotate(Vector3 v)
        {
            var u = new Vector3(X, Y, Z);
            // Uses t = 2 (u × v) and then v + W t + u × t, which equals q v q* for a unit
            // quaternion.
            Vector3 t = 2 * Vector3.Cross(u, v);
            return v + W * t + Vector3.Cross(u, t);
        }

        /// <summary>
        /// The dot product with itself is the squared norm, which Inverse uses.
        /// </summary>
        public float Dot(Quaternion q) => X * q.X + Y * q.Y + Z * q.Z + W * q.W;

        /// <summary>The inverse rotation (conjugate divided by the squared norm).</summary>
        public Quaternion Inverse()
        {
            // For a unit quaternion n is 1, and the inverse is simply the conjugate.
            float n = Dot(this);
            return new Quaternion(-X / n, -Y / n, -Z / n, W / n);
        }

        /// <summary>
        /// Hamilton product, where order matters: (a * b).Rotate(v) rotates by b first and then by
        /// a.
        /// </summary>
        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
                                  a.W * b.Y - a.X * b.Z + a.Y * b.W + a.Z * b.X,
                                  a.W * b.Z + a.X * b.Y - a.Y * b.X + a.Z * b.W,
                                  a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z);
        }
    }
}
