using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    /// <summary>
    /// What of a renderable a pick hit: the plane of the face hit, the point hit, the points of
    /// the hit face (with the offsets of its loops), the edge hit and the geometry.
    /// </summary>
    public class RenderableSubEntity
    {
        public RenderableSubEntity(Plane plane, Point3 position, Point3[] points, int[] offsets)
        {
            Plane = plane;
            Position = position;
            Points = points ?? new Point3[0];
            Offsets = offsets ?? new int[0];
        }

        public Plane Plane { get; }

        public Point3 Position { get; }

        public Point3[] Points { get; }

        public int[] Offsets { get; }

        /// <summary>The end points of the edge hit (empty when none).</summary>
        public SubEntityEdge Edge { get; set; } = new SubEntityEdge(new Point3[0]);

        public Geometry1 Geometry { get; set; }

        /// <summary>The centre of the hit face's points (the point hit when there are none).</summary>
        public Point3 Center => Points.Length == 0 ? Position : new Point3(Points.Average(p => p.X), Points.Average(p => p.Y), Points.Average(p => p.Z));
    }

    /// <summary>
    /// The points of a picked edge as the graphics plug-in reports them (a list); it stands for the straight
    /// edge between its first and last point.
    /// </summary>
    public sealed class SubEntityEdge : IEnumerable<Point3>
    {
        private readonly IList<Point3> _points;

        public SubEntityEdge(IList<Point3> points)
        {
            _points = points ?? new Point3[0];
        }

        public int Count => _points.Count;

        public Point3 this[int index] => _points[index];

        /// <summary>The straight edge from the first to the last point (invalid with fewer than two points).</summary>
        public MathLib.Geometries.Edge ToEdge() => _points.Count < 2 ? MathLib.Geometries.Edge.Invalid : new MathLib.Geometries.Edge(_points[0], _points[_points.Count - 1]);

        public bool IsValid() => ToEdge().IsValid();

        public static implicit operator SubEntityEdge(List<Point3> points) => new SubEntityEdge(points);

        public static implicit operator SubEntityEdge(Point3[] points) => new SubEntityEdge(points);

        public static implicit operator MathLib.Geometries.Edge(SubEntityEdge edge) => edge?.ToEdge() ?? MathLib.Geometries.Edge.Invalid;

        public IEnumerator<Point3> GetEnumerator() => _points.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _points.GetEnumerator();
    }
}
