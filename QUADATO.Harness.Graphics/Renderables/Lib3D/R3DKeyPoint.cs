/*
 * Marks a snap point by rebuilding its scene node with a single zero-radius sphere whenever the
 * centre is set. The constructor goes through that setter, so the marker exists from the start.
 * Plane and ray projections are taken from the centre point, and bounds come from the centre
 * alone.
 */
using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>A snap point in space, drawn as a marker.</summary>
    public class R3DKeyPoint : BaseRenderable_New, IKeyPoint
    {
        private Point3 _center;

        public R3DKeyPoint(Point3 center, IRenderableParams prms) : base(prms)
        {
            Center = center;
        }

        public Point3 Center
        {
            get => _center;
            set
            {
                _center = value;
                // Clearing first keeps the node at one sphere; without it, each move would add
                // another marker.
                Node.ClearGeometries();
                Node.Add(new SphereGeometry(_center, 0f));
            }
        }

        public IRenderable Link { get; set; }

        /// <summary>
        /// Starts at -1 until a caller sets it, and Link starts null.
        /// </summary>
        public int LinkIndex { get; set; } = -1;

        public Point3 ProjectPointToPlane(Plane plane) => _center.ProjectPointToPlane(plane);

        public Point3 ProjectPointToRay(Ray ray) => _center.ProjectPointToRay(ray);

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return _center;
        }
    }
}
