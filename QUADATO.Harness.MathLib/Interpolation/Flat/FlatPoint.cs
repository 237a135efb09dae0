using System;

namespace QUADATO.Harness.MathLib.Interpolation.Flat
{
    /// <summary>
    /// A cross section of a flat (ribbon) cable: an oriented point (direction along the cable, normal of the flat
    /// side) with the width and height of the section.
    /// </summary>
    [Serializable]
    public class FlatPoint : OrientedPoint
    {
        public FlatPoint(Point3 center, Vector3Pair orientation, float width, float height)
            : base(center, orientation)
        {
            Width = width;
            Height = height;
        }

        /// <summary>Middle of the section (the same as <see cref="OrientedPoint.Coordinates"/>).</summary>
        public Point3 Center
        {
            get => Coordinates;
            set => Coordinates = value;
        }

        public float Width { get; set; }

        public float Height { get; set; }

        /// <summary>The same section with width and height grown by <paramref name="ratio"/> (1.1 = 10 % larger).</summary>
        public FlatPoint GetMagnifiedPoint(float ratio) => GetMagnifiedPoint(ratio, ratio);

        /// <summary>The same section with its width grown by <paramref name="widthRatio"/> and its height by <paramref name="heightRatio"/>.</summary>
        public FlatPoint GetMagnifiedPoint(float widthRatio, float heightRatio) => new FlatPoint(Center, Orientation, Width * widthRatio, Height * heightRatio);

        /// <summary>The section moved and turned by a transformation.</summary>
        public static FlatPoint operator *(Matrix4 m, FlatPoint p)
        {
            return new FlatPoint(m * p.Center, Transform(m, p.Orientation), p.Width, p.Height);
        }
    }
}
