using System.Collections.Generic;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>A sphere in space (also used as an invisible pick helper of tiny radius).</summary>
    /// <summary>A round renderable of a centre and radius (a sphere, or a control point drawn as one).</summary>
    public interface IRSphere : IRenderable
    {
        Point3 Center { get; set; }

        float Radius { get; set; }
    }

    public class R3DSphere : BaseRenderable_New, IRSphere
    {
        private readonly SphereGeometry _sphere;

        public R3DSphere(Point3 center, float radius, bool register, IRenderableParams prms) : base(prms)
        {
            _sphere = new SphereGeometry(center, radius);
            Node.Add(_sphere);
            if (register)
                Register();
        }

        public Point3 Center
        {
            get => _sphere.Center;
            set => _sphere.Center = value;
        }

        public float Radius
        {
            get => _sphere.Radius;
            set => _sphere.Radius = value;
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            var r = new Vector3(Radius, Radius, Radius);
            yield return Center - r;
            yield return Center + r;
        }
    }

    /// <summary>A line in space with a width.</summary>
    public class R3DLine : BaseRenderable_New
    {
        private readonly Line3DGeometry _line;

        public R3DLine(Point3 start, Point3 end, IRenderableParams prms) : this(start, end, 0f, prms) { }

        public R3DLine(Point3 start, Point3 end, float width, IRenderableParams prms) : base(prms)
        {
            _line = new Line3DGeometry(start, end);
            Width = width;
            Node.Add(_line);
        }

        public float Width { get; set; }

        public Point3 StartPoint
        {
            get => _line.Start;
            set => _line.Start = value;
        }

        public Point3 EndPoint
        {
            get => _line.End;
            set => _line.End = value;
        }

        public float Length => _line.Length;

        /// <summary>The line as a vector from its start to its end point.</summary>
        public Vector3 AsVector() => EndPoint - StartPoint;

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return StartPoint;
            yield return EndPoint;
        }
    }

    /// <summary>An empty renderable: a node other renderables or loaded nodes hang under.</summary>
    public class R3DEmpty : R3DBaseTransformRenderable
    {
        public R3DEmpty(bool register, IRenderableParams prms) : base(prms)
        {
            if (register)
                Register();
        }

        public R3DEmpty(bool register, IGraphicsControl view, IRenderableParams prms) : this(register, prms ?? view)
        {
            View = view;
        }

        public IGraphicsControl View { get; private set; }

        /// <summary>The view the renderable belongs to (the same as <see cref="View"/>).</summary>
        public IGraphicsControl Owner
        {
            get => View;
            set => View = value;
        }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>A plane of four corners in space (a support plane of the designer).</summary>
    public class R3DFreePlane : R3DBaseTransformRenderable
    {
        private readonly Point3[] _corners;

        public R3DFreePlane(Point3 p0, Point3 p1, Point3 p2, Point3 p3, IRenderableParams prms) : base(prms)
        {
            _corners = new[] { p0, p1, p2, p3 };
            Update();
        }

        public Point3 GetCorner(int index) => _corners[index];

        public void SetCorner(int index, Point3 p)
        {
            _corners[index] = p;
            Update();
        }

        /// <summary>The corners in order (A, B, C, D).</summary>
        public Point3[] Points => (Point3[])_corners.Clone();

        /// <summary>The centre of the corners, where the plane is drawn (in the renderable's transform).</summary>
        public Point3 PlaneCenter
        {
            get
            {
                var c = new Point3((_corners[0].X + _corners[1].X + _corners[2].X + _corners[3].X) / 4f,
                    (_corners[0].Y + _corners[1].Y + _corners[2].Y + _corners[3].Y) / 4f, (_corners[0].Z + _corners[1].Z + _corners[2].Z + _corners[3].Z) / 4f);
                return GetNetTransform().TransformPoint(c);
            }
        }

        /// <summary>The unit normal of the plane as drawn: side A-B crossed with side A-D, in the renderable's transform.</summary>
        public Vector3 PlaneNormal
        {
            get
            {
                var m = GetNetTransform();
                Point3 a = m.TransformPoint(_corners[0]), b = m.TransformPoint(_corners[1]), d = m.TransformPoint(_corners[3]);
                var n = Vector3.Cross(b - a, d - a);
                n.Normalize();
                return n;
            }
        }

        /// <summary>
        /// Moves corner A and/or the opposite corner C (null: it stays); B and D follow so that the
        /// plane stays a rectangle with the directions of its sides.
        /// </summary>
        public void ChangePlanePoints(Point3? a, Point3? c)
        {
            var u = (_corners[1] - _corners[0]).Normalized();
            var v = (_corners[3] - _corners[0]).Normalized();
            var na = a ?? _corners[0];
            var nc = c ?? _corners[2];
            var d = nc - na;
            _corners[0] = na;
            _corners[1] = na + u * d.DotProduct(u);
            _corners[2] = nc;
            _corners[3] = na + v * d.DotProduct(v);
            Update();
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            for (int i = 0; i < 4; i++)
                Node.Add(new Line3DGeometry(_corners[i], _corners[(i + 1) % 4]));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds() => _corners;
    }
}
