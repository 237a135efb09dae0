using System;
using QUADATO.Harness.MathLib.Geometries;

namespace QUADATO.Harness.MathLib.Utils
{
    /// <summary>
    /// A rectangle by its four corners (counter-clockwise from the lowest x, y corner), so that it stays
    /// exact when turned: e.g. the plan (x, y at the lowest z) of a box moved by a transform.
    /// </summary>
    [Serializable]
    public struct Rectangle
    {
        private readonly Point3[] _corners;

        public Rectangle(Point3 p0, Point3 p1, Point3 p2, Point3 p3)
        {
            _corners = new[] { p0, p1, p2, p3 };
        }

        /// <summary>Corner 0..3.</summary>
        public Point3 this[int index] => _corners[index];

        /// <summary>The middle of the corners.</summary>
        public Point3 Center => Point3.GetMidpoint(_corners[0], _corners[2]);

        /// <summary>The plan of the box: its corners at Min.Z.</summary>
        public static explicit operator Rectangle(Box b)
        {
            return new Rectangle(new Point3(b.Min.X, b.Min.Y, b.Min.Z), new Point3(b.Max.X, b.Min.Y, b.Min.Z),
                                 new Point3(b.Max.X, b.Max.Y, b.Min.Z), new Point3(b.Min.X, b.Max.Y, b.Min.Z));
        }

        public static Rectangle operator *(Matrix4 m, Rectangle r)
        {
            return new Rectangle(m * r[0], m * r[1], m * r[2], m * r[3]);
        }
    }
}
