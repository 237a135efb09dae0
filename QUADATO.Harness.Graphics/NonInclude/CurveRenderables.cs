using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Graphics.NonInclude
{
    /// <summary>A renderable made of control points (polylines, splines of the older drawing system).</summary>
    public interface IControlPointsRenderable : Renderables.Common.ITransformRenderable
    {
        /// <summary>The control points, in the renderable's own space (a <see cref="List{Point3}"/>).</summary>
        IEnumerable<Point3> ControlPoints { get; }
    }

    /// <summary>
    /// A NURBS curve as the 3D kernel holds it: control points with weights, a knot vector, a
    /// degree and the parameter range drawn.
    /// </summary>
    public class NurbsCurveHoops
    {
        public NurbsCurveHoops(Point3[] controlPoints, float[] weights, float[] knots, int degree, float startParametrization, float endParametrization)
        {
            ControlPoints = controlPoints ?? new Point3[0];
            Weights = weights ?? new float[0];
            Knots = knots ?? new float[0];
            Degree = degree;
            StartParametrization = startParametrization;
            EndParametrization = endParametrization;
        }

        public Point3[] ControlPoints { get; }

        public float[] Weights { get; }

        public float[] Knots { get; }

        public int Degree { get; }

        public float StartParametrization { get; }

        public float EndParametrization { get; }
    }

    /// <summary>
    /// A NURBS curve of a 2D drawing: control points with weights, a knot vector and a degree,
    /// drawn over the parameter range from <see cref="StartParametrization"/> to
    /// <see cref="EndParametrization"/> as a polyline through points of the curve.
    /// </summary>
    public class R2DNurbs : BaseTransformRenderable_NI, IControlPointsRenderable
    {
        private const int Samples = 64;

        public R2DNurbs(NurbsCurveHoops curve, float width, LPattern pattern, FlexColor color, bool register)
        {
            PointsRaw = curve.ControlPoints.ToList();
            Weights = curve.Weights.ToList();
            Knots = curve.Knots.ToList();
            Degree = curve.Degree;
            StartParametrization = curve.StartParametrization;
            EndParametrization = curve.EndParametrization;
            Width = width;
            Style = new Style(ID) { LineColor = color, Color = color, LinePattern = pattern };
            if (register)
                Register();
            Update();
        }

        public List<Point3> PointsRaw { get; }

        public List<float> Weights { get; }

        public List<float> Knots { get; }

        public int Degree { get; }

        public float StartParametrization { get; set; }

        public float EndParametrization { get; set; }

        public float Width { get; set; }

        public IEnumerable<Point3> ControlPoints => PointsRaw;

        /// <summary>Points of the curve from the start to the end parameter (in the plane of the first control point).</summary>
        public List<Point3> GetCurvePoints()
        {
            var result = new List<Point3>();
            if (PointsRaw.Count == 0 || Knots.Count < PointsRaw.Count + Degree + 1)
                return result;
            var pts2 = PointsRaw.Select(p => p.ToPoint2()).ToList();
            float z = PointsRaw[0].Z;
            for (int i = 0; i <= Samples; i++)
            {
                float u = StartParametrization + (EndParametrization - StartParametrization) * i / Samples;
                var p = Math2D.GetNurbsValueInU(u, Degree, pts2, Weights, Knots);
                if (p.IsValid())
                    result.Add(new Point3(p.x, p.y, z));
            }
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

        protected override IEnumerable<Point3> GetKeyPointsForBounds() => PointsRaw;
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>A polycylinder drawn over a path to highlight a part of it, in <see cref="TrueColor"/>.</summary>
    public class R3DPolycylinderHighlight : R3DPolycylinderInterpolated
    {
        public R3DPolycylinderHighlight(float radius, IRenderableParams prms) : base(radius, prms) { }

        /// <summary>The colour a path of <paramref name="color"/> is highlighted in: halfway to white.</summary>
        public static MathLib.Styling.FlexColor GetHighlightColor(MathLib.Styling.FlexColor color)
            => new MathLib.Styling.FlexColor((color.R + 1f) / 2f, (color.G + 1f) / 2f, (color.B + 1f) / 2f, color.A);

        public MathLib.Styling.FlexColor TrueColor
        {
            get => Color;
            set => Color = value;
        }

        /// <summary>Puts the tube through the points of the given lines, one after the other (each point on the line, no rounding).</summary>
        public MathLib.Lists.Point3ListList ControlPoints
        {
            set
            {
                while (Count > 0)
                    RemoveControlPointAt(Count - 1);
                foreach (var p in (value ?? new MathLib.Lists.Point3ListList()).Where(l => l != null).SelectMany(l => l))
                    AddControlPoint(p, -1f, true);
                Update();
            }
        }
    }
}
