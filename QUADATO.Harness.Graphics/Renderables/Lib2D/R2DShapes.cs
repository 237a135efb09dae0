using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>A 2D drawing shape made of points, drawn with a line width, pattern and colour.</summary>
    /// <summary>A 2D drawing renderable with an inside that may be filled (<see cref="Fill"/>).</summary>
    public abstract class BaseTransform2DFilledRenderable : BaseTransform2DVHSyncRenderable
    {
        private FlexFill _fill = FlexFill.Default;

        protected BaseTransform2DFilledRenderable(IRenderableParams prms) : base(prms) { }

        /// <summary>How a closed shape is filled.</summary>
        public FlexFill Fill
        {
            get => _fill;
            set
            {
                _fill = value;
                Update();
            }
        }

        /// <summary>Whether the fill is drawn (the fill's own switch).</summary>
        public bool FillEnable
        {
            get => _fill.Enable;
            set => Fill = new FlexFill(value, _fill.Pattern, _fill.BackgroundColor, _fill.FillColor);
        }
    }

    public abstract class R2DPointShape : BaseTransform2DFilledRenderable
    {
        private Point3[] _points;

        protected R2DPointShape(IEnumerable<Point3> points, float width, LPattern pattern, FlexColor color, bool register) : base(null)
        {
            _points = points.ToArray();
            Width = width;
            Style = new Style(ID) { LineColor = color, Color = color, LinePattern = pattern };
            if (register)
                Register();
            Update();
        }

        /// <summary>The shape's points (a copy; set them as a whole to change the shape).</summary>
        public Point3List Points
        {
            get => new Point3List(_points);
            set
            {
                _points = value?.ToArray() ?? new Point3[0];
                Update();
            }
        }

        /// <summary>The points as value holder lists (x, y), for property pages; set as a whole.</summary>
        public ValueHolderListList Points_VH
        {
            get => new ValueHolderListList(_points.Select(p => PointToVH(p, new Unit2List())));
            set
            {
                if (value == null)
                    return;
                Points = new Point3List(value.Select((v, i) => PointFromVH(v, new Unit2List(), i < _points.Length ? _points[i] : Point3.Zero)));
            }
        }

        /// <summary>The shape keeps its size on the drawing when the view zooms (is not drawn zoom-independent).</summary>
        public bool DoNotIgnoreZoomable { get; set; }

        /// <summary>The line width is in drawing units and grows with the zoom (not a fixed pixel width).</summary>
        public bool ZoomableLineWidth { get; set; }

        /// <summary>Sets the points without rebuilding (shapes that compute their points).</summary>
        protected void SetPoints(Point3[] points) => _points = points;

        /// <summary>Whether the last point joins the first.</summary>
        protected abstract bool Closed { get; }

        /// <summary>Length of the outline.</summary>
        public float Perimeter
        {
            get
            {
                float len = 0f;
                for (int i = 0; i + 1 < _points.Length; i++)
                    len += _points[i].DistanceTo(_points[i + 1]);
                if (Closed && _points.Length > 2)
                    len += _points[_points.Length - 1].DistanceTo(_points[0]);
                return len;
            }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            if (Closed)
                Node.Add(new PolygonGeometryZoomable(_points));
            else
                for (int i = 0; i + 1 < _points.Length; i++)
                    Node.Add(new Line3DGeometry(_points[i], _points[i + 1]));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds() => _points;
    }

    public class R2DPolyline : R2DPointShape
    {
        public R2DPolyline(IEnumerable<Point3> points, bool register) : base(points, 0f, LPattern.Solid, FlexColor.Black, register) { }

        protected override bool Closed => false;
    }

    public class R2DPolygon : R2DPointShape
    {
        public R2DPolygon(IEnumerable<Point3> points, bool register) : base(points, 0f, LPattern.Solid, FlexColor.Black, register) { }

        public R2DPolygon(IEnumerable<Point3> points, float width, LPattern pattern, FlexColor color) : base(points, width, pattern, color, false) { }

        protected override bool Closed => true;
    }

    /// <summary>A rectangle given by its four corners in order.</summary>
    public class R2DRectangle : R2DPointShape
    {
        public R2DRectangle(Point3 p0, Point3 p1, Point3 p2, Point3 p3, bool register) : this(p0, p1, p2, p3, 0f, LPattern.Solid, FlexColor.Black, register) { }

        public R2DRectangle(Point3 p0, Point3 p1, Point3 p2, Point3 p3, float width, LPattern pattern, FlexColor color, bool register)
            : base(new[] { p0, p1, p2, p3 }, width, pattern, color, register) { }

        private void SetCorner(int i, Point3 p)
        {
            var pts = Points;
            pts[i] = p;
            Points = pts;
        }

        public Point3 ApexPoint1 { get => Points[0]; set => SetCorner(0, value); }

        public Point3 ApexPoint2 { get => Points[1]; set => SetCorner(1, value); }

        public Point3 ApexPoint3 { get => Points[2]; set => SetCorner(2, value); }

        public Point3 ApexPoint4 { get => Points[3]; set => SetCorner(3, value); }

        /// <summary>Units the corners were last given in (property pages).</summary>
        public Unit2List Point1_U { get; } = new Unit2List();

        public Unit2List Point2_U { get; } = new Unit2List();

        public Unit2List Point3_U { get; } = new Unit2List();

        public Unit2List Point4_U { get; } = new Unit2List();

        /// <summary>The corners as value holders in the units last given for each (property pages).</summary>
        public ValueHolderList Point1_VH
        {
            get => PointToVH(ApexPoint1, Point1_U);
            set => ApexPoint1 = PointFromVH(value, Point1_U, ApexPoint1);
        }

        public ValueHolderList Point2_VH
        {
            get => PointToVH(ApexPoint2, Point2_U);
            set => ApexPoint2 = PointFromVH(value, Point2_U, ApexPoint2);
        }

        public ValueHolderList Point3_VH
        {
            get => PointToVH(ApexPoint3, Point3_U);
            set => ApexPoint3 = PointFromVH(value, Point3_U, ApexPoint3);
        }

        public ValueHolderList Point4_VH
        {
            get => PointToVH(ApexPoint4, Point4_U);
            set => ApexPoint4 = PointFromVH(value, Point4_U, ApexPoint4);
        }

        /// <summary>
        /// The corner a grip option stands for: Rect_Point1..4, or LeftBottom, RightBottom,
        /// RightTop, LeftTop in the order the corners were given; -1 for any other.
        /// </summary>
        private static int CornerIndex(QUADATO.Harness.Core.Grip2DOption option)
        {
            var name = option.ToString();
            if (name.StartsWith("Rect_Point") && int.TryParse(name.Substring(10), out int n) && n >= 1 && n <= 4)
                return n - 1;
            switch (option)
            {
                case QUADATO.Harness.Core.Grip2DOption.LeftBottom: return 0;
                case QUADATO.Harness.Core.Grip2DOption.RightBottom: return 1;
                case QUADATO.Harness.Core.Grip2DOption.RightTop: return 2;
                case QUADATO.Harness.Core.Grip2DOption.LeftTop: return 3;
                default: return -1;
            }
        }

        /// <summary>A grip at the corner <paramref name="option"/> names (null for an option that names no corner).</summary>
        public R2DGripPoint GetGripPointRenderable(QUADATO.Harness.Core.Grip2DOption option)
        {
            int i = CornerIndex(option);
            return i < 0 ? null : new R2DGripPoint(Points[i], this, option);
        }

        /// <summary>Moves the corner <paramref name="grip"/> stands for to <paramref name="point"/>.</summary>
        public override void ModifyPoint(R2DGripPoint grip, Point3 point)
        {
            int i = grip == null ? -1 : CornerIndex(grip.Options);
            if (i < 0)
                return;
            SetCorner(i, point);
            grip.Center = point;
        }

        protected override bool Closed => true;
    }

    /// <summary>A circle of a 2D drawing (drawn by chords).</summary>
    public class R2DCircle : R2DPointShape, ICircularRenderable
    {
        private const int Segments = 64;
        private readonly Unit2List _centerUnits = new Unit2List();
        private int _radiusUnit = 1;
        private Point3 _center;
        private float _radius;

        public R2DCircle(Point3 center, float radius, float width, LPattern pattern, FlexColor color) : this(center, radius, width, pattern, color, false) { }

        public R2DCircle(Point3 center, float radius, bool register) : this(center, radius, 0f, LPattern.Solid, FlexColor.Black, register) { }

        /// <summary>The circle through three points (see <see cref="PointC"/>).</summary>
        public R2DCircle(Point3 pointA, Point3 pointB, Point3 pointC, bool register) : this(pointA, 0f, register)
        {
            _pointA = pointA;
            _pointB = pointB;
            PointC = pointC;
        }

        private Point3 _pointA = Point3.Invalid, _pointB = Point3.Invalid;

        /// <summary>
        /// The third point the circle passes through, with the first two given at construction. While the
        /// three points are on a line, the circle is the one over the first two as diameter.
        /// </summary>
        public Point3 PointC
        {
            get => _pointC;
            set
            {
                _pointC = value;
                if (!_pointA.IsValid() || !_pointB.IsValid() || !value.IsValid())
                    return;
                double ax = _pointA.X, ay = _pointA.Y, bx = _pointB.X, by = _pointB.Y, cx = value.X, cy = value.Y;
                double d = 2.0 * (ax * (by - cy) + bx * (cy - ay) + cx * (ay - by));
                if (Math.Abs(d) < 1e-12)
                {
                    _center = new Point3((ax + bx) / 2, (ay + by) / 2, _pointA.Z);
                    _radius = _center.DistanceTo(_pointA);
                }
                else
                {
                    double a2 = ax * ax + ay * ay, b2 = bx * bx + by * by, c2 = cx * cx + cy * cy;
                    _center = new Point3((a2 * (by - cy) + b2 * (cy - ay) + c2 * (ay - by)) / d, (a2 * (cx - bx) + b2 * (ax - cx) + c2 * (bx - ax)) / d, _pointA.Z);
                    _radius = _center.DistanceTo(_pointA);
                }
                Update();
            }
        }

        private Point3 _pointC = Point3.Invalid;

        public R2DCircle(Point3 center, float radius, float width, LPattern pattern, FlexColor color, bool register)
            : base(new Point3[0], width, pattern, color, register)
        {
            _center = center;
            _radius = radius;
            Update();
        }

        public Point3 Center
        {
            get => _center;
            set { _center = value; Update(); }
        }

        public Point3 CenterRaw => _center;

        public float Radius
        {
            get => _radius;
            set { _radius = value; Update(); }
        }

        public ValueHolderList Center_VH
        {
            get => PointToVH(_center, _centerUnits);
            set => Center = PointFromVH(value, _centerUnits, _center);
        }

        public ValueHolder Radius_VH
        {
            get => new ValueHolder(_radius, _radiusUnit);
            set
            {
                if (value == null)
                    return;
                _radiusUnit = value.UNIT;
                Radius = (float)value.NumVal;
            }
        }

        protected override bool Closed => true;

        public override void Update()
        {
            var pts = new Point3[Segments];
            for (int i = 0; i < Segments; i++)
            {
                double a = 2 * Math.PI * i / Segments;
                pts[i] = new Point3(_center.X + _radius * Math.Cos(a), _center.Y + _radius * Math.Sin(a), _center.Z);
            }
            SetPoints(pts);
            base.Update();
        }
    }

    /// <summary>The background (paper) of a 2D view: a rectangle filled in its colour behind the drawing.</summary>
    public class R2DBackground : BaseTransform2DVHSyncRenderable
    {
        public R2DBackground() : base(null)
        {
            Selectable = false;
        }
    }

    /// <summary>A group of 2D renderables moved and selected together.</summary>
    public class R2DGroup : BaseTransform2DLayerRenderable
    {
        public R2DGroup() : base(null) { }

        /// <summary>
        /// The member of the group (groups inside it opened up) nearest to where the group was last picked
        /// (its <see cref="IRenderable.SubEntity"/>; the first member when it was not picked); null for an empty group.
        /// </summary>
        public IRenderable GetNearestRenderable()
        {
            var members = GetUngroupedChildren().ToList();
            var at = SubEntity?.Position ?? Point3.Invalid;
            if (!at.IsValid())
                return members.FirstOrDefault();
            return members.OrderBy(m =>
            {
                var b = m.BoundingBox;
                return b.IsValid() ? Point3.GetMidpoint(b.Min, b.Max).DistanceTo(at) : float.MaxValue;
            }).FirstOrDefault();
        }

        /// <summary>The group's bounds are those of its members.</summary>
        public override MathLib.Geometries.Box ComputeBoundingBox()
        {
            var boxes = Children.Select(c => c.BoundingBox).Where(b => b.IsValid()).ToList();
            return boxes.Count == 0 ? MathLib.Geometries.Box.Invalid : new MathLib.Geometries.Box(boxes.SelectMany(b => new[] { b.Min, b.Max }));
        }
    }
}
