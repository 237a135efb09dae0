using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.MathLib.Lists
{
    /// <summary>
    /// A polyline or point set in 3D.
    /// </summary>
    [Serializable]
    public class Point3List : List<Point3>
    {
        public Point3List()
        {
        }

        public Point3List(IEnumerable<Point3> points)
            : base(points)
        {
        }

        public Point3List(params Point3[] points)
            : base(points)
        {
        }

        /// <summary>The points of an array as a list (017 takes a sub-entity's points so).</summary>
        public static implicit operator Point3List(Point3[] points) => points == null ? null : new Point3List(points);

        /// <summary>Sum of the distances between consecutive points.</summary>
        public float Length
        {
            get
            {
                float l = 0;
                for (int i = 1; i < Count; i++)
                    l += this[i - 1].DistanceTo(this[i]);
                return l;
            }
        }

        /// <summary>The mean of the points; <see cref="Point3.Invalid"/> for an empty list.</summary>
        public Point3 Average()
        {
            if (Count == 0)
                return Point3.Invalid;
            double x = 0, y = 0, z = 0;
            foreach (Point3 p in this)
            {
                x += p.X;
                y += p.Y;
                z += p.Z;
            }
            return new Point3(x / Count, y / Count, z / Count);
        }

        /// <summary>The last point; <see cref="Point3.Invalid"/> for an empty list.</summary>
        public Point3 GetLast() => Count > 0 ? this[Count - 1] : Point3.Invalid;

        /// <summary>The last <paramref name="count"/> points in order (all of them when there are fewer), as a new list.</summary>
        public Point3List GetLast(int count) => new Point3List(this.Skip(Math.Max(0, Count - Math.Max(0, count))));

        /// <summary>The points transformed by a matrix, as a new list.</summary>
        public Point3List ToTransformed(Matrix4 m) => new Point3List(this.Select(p => m * p));
    }

    /// <summary>
    /// A list of polylines (e.g. the outlines of a shape).
    /// </summary>
    [Serializable]
    public class Point3ListList : List<Point3List>
    {
        public Point3ListList()
        {
        }

        /// <summary>The lists as arrays (022's polyline handler hands them to the kernel).</summary>
        public Point3[][] ToPoint3ArrayArray() => ConvertAll(l => l.ToArray()).ToArray();

        public Point3ListList(IEnumerable<Point3List> lists)
            : base(lists)
        {
        }

        /// <summary>All points of all lists, in order.</summary>
        public Point3List Flatten() => new Point3List(this.SelectMany(l => l));
    }

    /// <summary>
    /// A polyline or point set in the plane.
    /// </summary>
    [Serializable]
    public class Point2List : List<Point2>
    {
        public Point2List()
        {
        }

        public Point2List(IEnumerable<Point2> points)
            : base(points)
        {
        }

        public Point2List Clone() => new Point2List(this);
    }
}
