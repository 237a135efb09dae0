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

        /// <summary>The edge hit (invalid when none).</summary>
        public MathLib.Geometries.Edge Edge { get; set; } = MathLib.Geometries.Edge.Invalid;

        public Geometry1 Geometry { get; set; }

        /// <summary>The centre of the hit face's points (the point hit when there are none).</summary>
        public Point3 Center => Points.Length == 0 ? Position : new Point3(Points.Average(p => p.X), Points.Average(p => p.Y), Points.Average(p => p.Z));
    }
}
