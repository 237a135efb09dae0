using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>
    /// A spline of a 2D drawing given by its control points: the clamped uniform B-spline of
    /// degree 3 (less for fewer points) over them, which starts at the first point and ends at
    /// the last.
    /// </summary>
    public class R2DSpline : R2DPointShape
    {
        private const int Samples = 64;

        public R2DSpline(IEnumerable<Point3> points, bool register) : base(points, 0f, LPattern.Solid, FlexColor.Black, register) { }

        protected override bool Closed => false;

        /// <summary>Points along the curve, from the first control point to the last.</summary>
        public List<Point3> GetCurvePoints()
        {
            var ctrl = Points.ToArray();
            if (ctrl.Length < 3)
                return ctrl.ToList();
            int degree = Math.Min(3, ctrl.Length - 1);
            var knots = new List<float>();
            int inner = ctrl.Length - degree;
            for (int i = 0; i < degree; i++)
                knots.Add(0f);
            for (int i = 0; i <= inner; i++)
                knots.Add((float)i / inner);
            for (int i = 0; i < degree; i++)
                knots.Add(1f);
            var pts2 = ctrl.Select(p => p.ToPoint2()).ToList();
            var weights = Enumerable.Repeat(1f, ctrl.Length).ToList();
            var result = new List<Point3>();
            for (int i = 0; i <= Samples; i++)
            {
                var p = Math2D.GetNurbsValueInU(Math.Min((float)i / Samples, 0.999999f), degree, pts2, weights, knots);
                if (p.IsValid())
                    result.Add(new Point3(p.x, p.y, ctrl[0].Z));
            }
            result[result.Count - 1] = ctrl[ctrl.Length - 1];
            return result;
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            var pts = GetCurvePoints();
            for (int i = 0; i + 1 < pts.Count; i++)
                Node.Add(new Line3DGeometry(pts[i], pts[i + 1]));
        }
    }

    /// <summary>
    /// A measurement of a 2D drawing: a polyline through the picked points whose length goes
    /// into a read-only length property (<see cref="Measured"/>).
    /// </summary>
    public class R2DMeasure : R2DPointShape
    {
        public R2DMeasure(IEnumerable<Point3> points, FlexFont font, QUADATO.Harness.Core.Props.Property measured)
            : base(points ?? Enumerable.Empty<Point3>(), 0f, LPattern.Solid, FlexColor.Black, false)
        {
            Font = font;
            Measured = measured;
            Update();
        }

        public FlexFont Font { get; set; }

        /// <summary>The property the measured length is written to.</summary>
        public QUADATO.Harness.Core.Props.Property Measured { get; }

        protected override bool Closed => false;

        public override void Update()
        {
            base.Update();
            if (Measured != null)
                Measured.ValueHolder = new QUADATO.Harness.Core.Props.ValueHolder(Perimeter);
        }
    }
}
