using System;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.MathLib
{
    /// <summary>
    /// An orientation: a <see cref="Direction"/> (e.g. along a cable) and a <see cref="Normal"/> perpendicular to it
    /// (which way is "up", the twist).
    /// </summary>
    [Serializable]
    public struct Vector3Pair : IEquatable<Vector3Pair>
    {
        public Vector3 Direction;
        public Vector3 Normal;

        public static readonly Vector3Pair Invalid = new Vector3Pair(Vector3.Invalid, Vector3.Invalid);
        public static readonly Vector3Pair Zero = new Vector3Pair(Vector3.Zero, Vector3.Zero);
        public static readonly Vector3Pair UnitXZ = new Vector3Pair(Vector3.UnitX, Vector3.UnitZ);
        public static readonly Vector3Pair UnitYZ = new Vector3Pair(Vector3.UnitY, Vector3.UnitZ);
        public static readonly Vector3Pair UnitZNegY = new Vector3Pair(Vector3.UnitZ, Vector3.NegativeUnitY);
        public static readonly Vector3Pair UnitNegYNegZ = new Vector3Pair(Vector3.NegativeUnitY, Vector3.NegativeUnitZ);

        public Vector3Pair(Vector3 direction, Vector3 normal)
        {
            Direction = direction;
            Normal = normal;
        }

        public bool IsValid() => Direction.IsValid() && Normal.IsValid();

        /// <summary>The direction of the orientation.</summary>
        public static implicit operator Vector3(Vector3Pair p) => p.Direction;

        /// <summary>Both vectors made unit length, in place.</summary>
        public void Normalize()
        {
            Direction = Direction.Normalized();
            Normal = Normal.Normalized();
        }

        /// <summary>Both vectors turned (and scaled) by the matrix; translation does not apply.</summary>
        public static Vector3Pair operator *(Matrix4 m, Vector3Pair p) => new Vector3Pair(m.TransformVector(p.Direction), m.TransformVector(p.Normal));

        /// <summary>Both vectors scaled (e.g. by -1 to turn the orientation round).</summary>
        public static Vector3Pair operator *(Vector3Pair p, float f) => new Vector3Pair(p.Direction * f, p.Normal * f);

        public static Vector3Pair operator *(float f, Vector3Pair p) => p * f;

        public static bool operator ==(Vector3Pair a, Vector3Pair b) => a.Equals(b);
        public static bool operator !=(Vector3Pair a, Vector3Pair b) => !a.Equals(b);
        public bool Equals(Vector3Pair other) => Direction.Equals(other.Direction) && Normal.Equals(other.Normal);
        public override bool Equals(object obj) => obj is Vector3Pair p && Equals(p);
        public override int GetHashCode() => Direction.GetHashCode() * 397 ^ Normal.GetHashCode();
        public override string ToString() => Direction + " | " + Normal;
    }

    /// <summary>
    /// A point with an orientation (<see cref="Vector3Pair"/>), e.g. a point of a cable path.
    /// </summary>
    [Serializable]
    public class OrientedPoint : IPoint3
    {
        public OrientedPoint(Point3 coordinates, Vector3Pair orientation)
        {
            Coordinates = coordinates;
            Orientation = orientation;
        }

        /// <summary>A new point marking "no point" (invalid position and orientation).</summary>
        public static OrientedPoint Invalid => new OrientedPoint(Point3.Invalid, Vector3Pair.Invalid);

        public Point3 Coordinates { get; set; }

        public Vector3Pair Orientation { get; set; }

        public bool IsValid() => Coordinates.IsValid();

        /// <summary>
        /// The point at parameter <paramref name="t"/> (0 at <paramref name="a"/>, 1 at <paramref name="b"/>): the
        /// position linearly, the direction linearly (normalized) and the normal turned about the direction by the
        /// share t of the twist between the two normals. <paramref name="twist"/> gets the turned angle (radians).
        /// </summary>
        public static OrientedPoint InterpolateOP(OrientedPoint a, OrientedPoint b, float t, ref float twist)
        {
            Point3 pos = a.Coordinates + (b.Coordinates - a.Coordinates) * t;
            if (!a.Orientation.IsValid() || !b.Orientation.IsValid())
                return new OrientedPoint(pos, a.Orientation.IsValid() ? a.Orientation : b.Orientation);
            Vector3 dir = (a.Orientation.Direction * (1 - t) + b.Orientation.Direction * t).Normalized();
            if (dir.LengthSquared == 0)
                dir = a.Orientation.Direction.Normalized();
            // bring both normals into the plane perpendicular to the interpolated direction
            Vector3 na = Math3D.ProjectVectorToPlane(a.Orientation.Normal, dir).Normalized();
            Vector3 nb = Math3D.ProjectVectorToPlane(b.Orientation.Normal, dir).Normalized();
            float angle = AngleUtils.CalculateSignedAngle(na, nb, dir);
            twist = angle * t;
            Vector3 normal = Matrix4.FromRotation(twist, dir) * na;
            return new OrientedPoint(pos, new Vector3Pair(dir, normal));
        }

        /// <summary>The orientation moved and turned by a transformation (valid orientations only).</summary>
        protected static Vector3Pair Transform(Matrix4 m, Vector3Pair o)
        {
            return o.IsValid()
                ? new Vector3Pair(m.TransformVector(o.Direction).Normalized(), m.TransformVector(o.Normal).Normalized())
                : o;
        }

        /// <summary>The point moved and turned by a transformation.</summary>
        public static OrientedPoint operator *(Matrix4 m, OrientedPoint p)
        {
            return new OrientedPoint(m * p.Coordinates, Transform(m, p.Orientation));
        }

        public override string ToString() => Coordinates + " (" + Orientation + ")";
    }

    /// <summary>
    /// A transformation matrix together with the translation, rotation (Euler angles) and scale it was built from.
    /// </summary>
    [Serializable]
    public struct Matrix4Transform
    {
        public Matrix4 Matrix;
        public Vector3 Translation;
        public Vector3 Rotation;
        public Vector3 Scale;

        public static readonly Matrix4Transform Identity = new Matrix4Transform(Matrix4.Identity, Vector3.Zero, Vector3.Zero, Vector3.Ones);
        public static readonly Matrix4Transform Invalid = new Matrix4Transform(Matrix4.Invalid, Vector3.Invalid, Vector3.Invalid, Vector3.Invalid);

        public Matrix4Transform(Matrix4 matrix, Vector3 translation, Vector3 rotation, Vector3 scale)
        {
            Matrix = matrix;
            Translation = translation;
            Rotation = rotation;
            Scale = scale;
        }

        /// <summary>Splits a matrix into its translation, rotation and scale.</summary>
        public Matrix4Transform(Matrix4 matrix)
            : this(matrix, matrix.Translation, matrix.Rotation, matrix.Scale)
        {
        }

        /// <summary>Builds the matrix: translation * rotation * scale.</summary>
        public Matrix4Transform(Vector3 translation, Vector3 rotation, Vector3 scale)
            : this(Matrix4.FromTransform(translation, rotation, scale), translation, rotation, scale)
        {
        }

        public bool IsValid() => Matrix.IsValid();

        /// <summary>This transformation followed by <paramref name="delta"/>.</summary>
        public Matrix4Transform TransformBy(Matrix4 delta) => new Matrix4Transform(delta * Matrix);

        public static implicit operator Matrix4(Matrix4Transform t) => t.Matrix;
    }
}
