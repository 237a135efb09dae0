using System.Collections.Generic;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// A computed corner of a band drawn along a path (channel, shrink, pattern fill): where the
    /// band's side lines cross, the points on either side, the turn there, and whether it is valid.
    /// </summary>
    public class ComputesPts
    {
        public ComputesPts(Point3 crossPt, Point3 sidePt1, Point3 sidePt2, float angle, bool valid)
        {
            CrossPt = crossPt;
            SidePt1 = sidePt1;
            SidePt2 = sidePt2;
            Angle = angle;
            Valid = valid;
        }

        public Point3 CrossPt { get; }

        public Point3 SidePt1 { get; }

        public Point3 SidePt2 { get; }

        public float Angle { get; }

        public bool Valid { get; }
    }

    /// <summary>
    /// A band filled with a fill pattern (a material's hatch shown in a drawing or a pattern
    /// preview): the quadrilateral of four computed corners, and its centre line.
    /// </summary>
    public class R2DPatternFill : Lib2D.BaseTransform2DVHSyncRenderable
    {
        private Point3[] _corners = new Point3[0];
        private Point3 _start, _end;

        public R2DPatternFill(Pattern pattern) : base(null)
        {
            Pattern = pattern;
        }

        /// <summary>The fill pattern (hatch) drawn in the band.</summary>
        public new Pattern Pattern { get; set; }

        /// <summary>
        /// Sets the band: corners <paramref name="p0"/>, <paramref name="p1"/> at its start and
        /// <paramref name="p2"/>, <paramref name="p3"/> at its end, and its centre line from
        /// <paramref name="start"/> to <paramref name="end"/>.
        /// </summary>
        public void SetComputedPts(ComputesPts p0, ComputesPts p1, ComputesPts p2, ComputesPts p3, Point3 start, Point3 end)
        {
            _corners = new[] { p0.CrossPt, p1.CrossPt, p3.CrossPt, p2.CrossPt };
            _start = start;
            _end = end;
            Update();
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            if (_corners.Length == 4)
                Node.Add(new PolygonGeometryZoomable(_corners));
            if (_start.IsValid() && _end.IsValid() && !_start.Equals(_end))
                Node.Add(new Line3DGeometry(_start, _end));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds() => _corners;
    }
}
