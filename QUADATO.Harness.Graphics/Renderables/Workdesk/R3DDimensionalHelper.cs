using System.Collections.Generic;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Workdesk
{
    /// <summary>
    /// The dimension helper of a workdesk view: while a point is placed it shows the dimension from
    /// <see cref="DimensionStart"/> to <see cref="DimensionEnd"/> in the chosen
    /// <see cref="DimensionStyle"/> (cartesian: the legs along X, Y and Z; otherwise the straight line).
    /// </summary>
    public class R3DDimensionalHelper : R3DBaseTransformRenderable
    {
        /// <summary>How a dimension is given: by coordinates, by angle and distance, ...</summary>
        public enum DisplayStyle
        {
            Invalid,
            Cartesian,
            Polar,
            Radial,
            Normal,
            Global
        }

        private Point3 _end = Point3.Invalid;
        private DisplayStyle _style = DisplayStyle.Cartesian;

        public R3DDimensionalHelper(IGraphicsControl3D view) : base(null)
        {
            View = view;
            Selectable = false;
            Highlightable = false;
            Init();
        }

        /// <summary>The view the helper is shown in.</summary>
        public IGraphicsControl3D View { get; }

        public Point3 DimensionStart { get; private set; } = Point3.Invalid;

        public Point3 DimensionEnd
        {
            get => _end;
            set { _end = value; Update(); }
        }

        /// <summary>Direction of the dimension's first axis, and the normal of its plane.</summary>
        public Vector3 Direction { get; private set; } = Vector3.UnitX;

        public Vector3 Normal { get; private set; } = Vector3.UnitZ;

        public DisplayStyle DimensionStyle
        {
            get => _style;
            set { _style = value; Update(); }
        }

        /// <summary>Forgets the dimension (nothing is drawn until the next <see cref="Init(Point3, Point3, Vector3, Vector3, DisplayStyle)"/>).</summary>
        public void Init()
        {
            DimensionStart = Point3.Invalid;
            _end = Point3.Invalid;
            Update();
        }

        public void Init(Point3 start, Point3 end, Vector3 direction, Vector3 normal, DisplayStyle style)
        {
            DimensionStart = start;
            _end = end;
            Direction = direction;
            Normal = normal;
            _style = style;
            Update();
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            if (!DimensionStart.IsValid() || !_end.IsValid())
                return;
            if (_style == DisplayStyle.Cartesian)
            {
                var a = DimensionStart;
                var b = new Point3(_end.X, a.Y, a.Z);
                var c = new Point3(_end.X, _end.Y, a.Z);
                Node.Add(new Line3DGeometry(a, b));
                Node.Add(new Line3DGeometry(b, c));
                Node.Add(new Line3DGeometry(c, _end));
            }
            else
                Node.Add(new Line3DGeometry(DimensionStart, _end));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            if (DimensionStart.IsValid())
                yield return DimensionStart;
            if (_end.IsValid())
                yield return _end;
        }
    }
}

namespace QUADATO.Harness.Graphics.GraphicsControls
{
    /// <summary>The 3D view of a workdesk: its dimension helper and helper grids.</summary>
    public interface IGraphicsControl3DWorkdesk : IGraphicsControl3D
    {
        Renderables.Workdesk.R3DDimensionalHelper DimensionalHelper { get; set; }

        Renderables.Workdesk.R3DGridRadial LocalRadialGrid { get; set; }

        Renderables.Workdesk.R3DGridGlobal GlobalGrid { get; set; }
    }
}
