using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.CableDrawing
{
    /// <summary>A corner of a drawn control-path segment: the point on the band's top side there.</summary>
    public class BendPoint
    {
        public BendPoint(Point3 topSidePoint, bool isEndVerticalLimit) : this(topSidePoint, topSidePoint, isEndVerticalLimit) { }

        public BendPoint(Point3 topSidePoint, Point3 axisPoint, bool isEndVerticalLimit)
        {
            TopSidePoint = topSidePoint;
            AxisPoint = axisPoint;
            IsEndVerticalLimit = isEndVerticalLimit;
        }

        public Point3 TopSidePoint { get; }

        /// <summary>The corner on the band's middle line (the path's own point).</summary>
        public Point3 AxisPoint { get; }

        /// <summary>The corner closes the band at an end whose height is cut to the end point's maximum.</summary>
        public bool IsEndVerticalLimit { get; }
    }

    /// <summary>
    /// One segment of a control path (wire, bundle, twist, protection ...) in a cable drawing: a
    /// band of a height (obesity) from a start point over bend points to an end point. At each end
    /// the band is at most as high as the end point allows.
    /// </summary>
    public class R2DCControlPathSegment : BaseTransform2DVHSyncRenderable
    {
        private Point2 _start;
        private Point2 _end;
        private List<Point2> _bends = new List<Point2>();

        public R2DCControlPathSegment() : base(null) { }

        public Point2 StartPoint => _start;

        public Point2 EndPoint => _end;

        public List<Point2> BendPoints => _bends;

        /// <summary>Height of the band.</summary>
        public float Obesity { get; set; }

        /// <summary>Largest height the band may have at its start (0: no limit).</summary>
        public float MaxRenderHeightStartPoint { get; set; }

        public float MaxRenderHeightEndPoint { get; set; }

        public bool Hidden { get; set; }

        public bool DrawEndLineAtStartPoint { get; set; } = true;

        public bool DrawEndLineAtEndPoint { get; set; } = true;

        public void SetPoints(Point2 start, Point2 end, IEnumerable<Point2> bendPoints)
        {
            _start = start;
            _end = end;
            _bends = bendPoints?.ToList() ?? new List<Point2>();
            Update();
        }

        private IEnumerable<Point2> Path() => new[] { _start }.Concat(_bends).Concat(new[] { _end });

        /// <summary>
        /// The band's corners along its top side: each path point raised by half the band's height,
        /// the height at an end cut to that end's maximum.
        /// </summary>
        public List<BendPoint> Corners
        {
            get
            {
                var pts = Path().ToList();
                var corners = new List<BendPoint>();
                for (int i = 0; i < pts.Count; i++)
                {
                    float h = Obesity;
                    bool limited = false;
                    float max = i == 0 ? MaxRenderHeightStartPoint : (i == pts.Count - 1 ? MaxRenderHeightEndPoint : 0f);
                    if (max > 0f && max < h)
                    {
                        h = max;
                        limited = true;
                    }
                    corners.Add(new BendPoint(new Point3(pts[i].X, pts[i].Y + h / 2f, 0f), new Point3(pts[i].X, pts[i].Y, 0f), limited && i == pts.Count - 1));
                }
                return corners;
            }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            if (Hidden)
                return;
            var pts = Path().ToList();
            for (int i = 0; i + 1 < pts.Count; i++)
                Node.Add(new Line3DGeometry(pts[i], pts[i + 1]));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            float h = Obesity / 2f;
            foreach (var p in Path())
            {
                yield return new Point3(p.X, p.Y - h, 0f);
                yield return new Point3(p.X, p.Y + h, 0f);
            }
        }
    }

    /// <summary>A segment filled with a hatch pattern (protections, shrink tubes, bundles drawn hatched).</summary>
    public class R2DcHatchedControlPathSegment : R2DCControlPathSegment
    {
        public R2DcHatchedControlPathSegment(Pattern pattern)
        {
            Pattern = pattern;
        }

        public Pattern Pattern { get; set; }
    }

    /// <summary>A wire segment; a multi-coloured wire shows its minor colour as a stripe.</summary>
    public class R2DCWire : R2DCControlPathSegment
    {
        public FlexColor MinorColor { get; set; }
    }

    public class R2DCBundle : R2DCControlPathSegment { }

    public class R2DCTwist : R2DCControlPathSegment { }

    public class R2DCInsulator : R2DCControlPathSegment { }

    /// <summary>
    /// A coating (tape, tube) placed at a node of a cable drawing: a band <see cref="Length"/>
    /// long and <see cref="BaseTransform2DLayerRenderable.Width"/> wide from the node, along the
    /// path's direction (<see cref="AngleToHorizontal"/>, radians), towards the path's left or right.
    /// </summary>
    public class R2DCCoating : R2DCControlPathSegment
    {
        private float _length;
        private bool _onLeftSide;
        private float _angle;

        public float Length
        {
            get => _length;
            set { _length = value; Update(); }
        }

        public bool OnLeftSide
        {
            get => _onLeftSide;
            set { _onLeftSide = value; Update(); }
        }

        public float AngleToHorizontal
        {
            get => _angle;
            set { _angle = value; Update(); }
        }

        private Point3[] Band()
        {
            var d = new Vector3((float)Math.Cos(_angle), (float)Math.Sin(_angle), 0f) * (_onLeftSide ? -_length : _length);
            var n = new Vector3(-(float)Math.Sin(_angle), (float)Math.Cos(_angle), 0f) * (Width / 2f);
            var o = Point3.Zero;
            return new[] { o - n, o - n + d, o + n + d, o + n };
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            if (Hidden)
                return;
            var c = Band();
            for (int i = 0; i < 4; i++)
                Node.Add(new Line3DGeometry(c[i], c[(i + 1) % 4]));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds() => Band();
    }

    /// <summary>A segment that is not drawn.</summary>
    public class R2DCInvisibleSegment : R2DCControlPathSegment
    {
        public R2DCInvisibleSegment()
        {
            Hidden = true;
        }
    }
}
