using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.NonInclude
{
    /// <summary>A renderable made of control points (polylines, splines of the older drawing system).</summary>
    public interface IControlPointsRenderable
    {
        /// <summary>The control points, in the renderable's own space (a <see cref="List{Point3}"/>).</summary>
        IEnumerable<Point3> ControlPoints { get; }
    }

    /// <summary>
    /// A NURBS curve of a 2D drawing: control points with weights, a knot vector and a degree,
    /// drawn over the parameter range from <see cref="StartParametrization"/> to
    /// <see cref="EndParametrization"/>.
    /// </summary>
    public class R2DNurbs : BaseTransformRenderable_NI, IControlPointsRenderable
    {
        public R2DNurbs(IEnumerable<Point3> points, IEnumerable<float> weights, IEnumerable<float> knots, int degree)
        {
            PointsRaw = points.ToList();
            Weights = weights.ToList();
            Knots = knots.ToList();
            Degree = degree;
            StartParametrization = Knots.Count > 0 ? Knots[0] : 0f;
            EndParametrization = Knots.Count > 0 ? Knots[Knots.Count - 1] : 1f;
            Update();
        }

        public List<Point3> PointsRaw { get; }

        public List<float> Weights { get; }

        public List<float> Knots { get; }

        public int Degree { get; }

        public float StartParametrization { get; set; }

        public float EndParametrization { get; set; }

        public IEnumerable<Point3> ControlPoints => PointsRaw;

        /// <summary>The control polygon (the curve itself is evaluated by callers through MathLib).</summary>
        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            for (int i = 0; i + 1 < PointsRaw.Count; i++)
                Node.Add(new Line3DGeometry(PointsRaw[i], PointsRaw[i + 1]));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds() => PointsRaw;
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>An ellipse of a 2D drawing: its centre and the ends of its major and minor half-axes.</summary>
    public class R2DEllipse : NonInclude.BaseTransformRenderable_NI
    {
        public R2DEllipse(Point3 center, Point3 major, Point3 minor)
        {
            Center = center;
            Major = major;
            Minor = minor;
        }

        public Point3 Center { get; set; }

        public Point3 Major { get; set; }

        public Point3 Minor { get; set; }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            var a = Major - Center;
            var b = Minor - Center;
            var ext = new Vector3(System.Math.Abs(a.X) + System.Math.Abs(b.X), System.Math.Abs(a.Y) + System.Math.Abs(b.Y), 0f);
            yield return Center - ext;
            yield return Center + ext;
        }
    }

    /// <summary>An arc of a circle from <see cref="StartAngle"/> to <see cref="EndAngle"/> (radians, counter-clockwise from X).</summary>
    public class R2DCircularArc : NonInclude.BaseTransformRenderable_NI
    {
        public R2DCircularArc(Point3 center, float radius, float startAngle, float endAngle)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public Point3 Center { get; set; }

        public float Radius { get; set; }

        public float StartAngle { get; set; }

        public float EndAngle { get; set; }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            var r = new Vector3(Radius, Radius, 0f);
            yield return Center - r;
            yield return Center + r;
        }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>A polycylinder drawn over a path to highlight a part of it, in <see cref="TrueColor"/>.</summary>
    public class R3DPolycylinderHighlight : R3DPolycylinderInterpolated
    {
        public R3DPolycylinderHighlight(float radius, IRenderableParams prms) : base(radius, prms) { }

        public MathLib.Styling.FlexColor TrueColor
        {
            get => Color;
            set => Color = value;
        }
    }
}
