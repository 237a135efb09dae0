using System;

namespace QUADATO.Harness.MathLib.DataHolders
{
    /// <summary>
    /// A transformation built up step by step (moves and rotations about a point); <see cref="Matrix"/> holds the
    /// result, each step applied after the earlier ones.
    /// </summary>
    [Serializable]
    public class Transform
    {
        public Transform()
        {
            Matrix = Matrix4.Identity;
        }

        public Transform(Matrix4 matrix)
        {
            Matrix = matrix;
        }

        public Matrix4 Matrix { get; set; }

        /// <summary>The transformation as the matrix form the renderables hold (017 assigns a Transform to them).</summary>
        public static implicit operator Matrix4Transform(Transform t) => new Matrix4Transform(t.Matrix);

        public Vector3 Translation => Matrix.Translation;

        public Vector3 Rotation => Matrix.Rotation;

        public Vector3 Scale => Matrix.Scale;

        /// <summary>Starts over from no transformation.</summary>
        public void Init()
        {
            Matrix = Matrix4.Identity;
        }

        /// <summary>Starts over from <paramref name="matrix"/>.</summary>
        public void Init(Matrix4 matrix)
        {
            Matrix = matrix;
        }

        /// <summary>Applies <paramref name="delta"/> after the steps so far.</summary>
        public void TransformBy(Matrix4 delta)
        {
            Matrix = delta * Matrix;
        }

        /// <summary>Moves by <paramref name="offset"/>.</summary>
        public void TranslateBy(Vector3 offset)
        {
            Matrix = Matrix4.FromTranslation(offset) * Matrix;
        }

        /// <summary>Turns by the Euler angles <paramref name="rotation"/> about <paramref name="center"/>.</summary>
        public void RotateBy(Vector3 rotation, Point3 center)
        {
            Vector3 c = center.ToVector3();
            Matrix = Matrix4.FromTranslation(c) * Matrix4.FromRotation(rotation) * Matrix4.FromTranslation(-c) * Matrix;
        }

        /// <summary>Turns by the Euler angles <paramref name="rotation"/> about the origin.</summary>
        public void RotateBy(Vector3 rotation)
        {
            Matrix = Matrix4.FromRotation(rotation) * Matrix;
        }
    }

    /// <summary>
    /// A texture coordinate (U along the image width, V along its height, both 0..1 over the image).
    /// </summary>
    [Serializable]
    public struct TCoord
    {
        public float U;
        public float V;

        public TCoord(float u, float v)
        {
            U = u;
            V = v;
        }

        public override string ToString() => U + ";" + V;
    }
}
