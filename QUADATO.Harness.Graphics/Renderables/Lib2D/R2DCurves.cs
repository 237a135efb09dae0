using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>A renderable drawn round a centre with a radius (circles and circular arcs).</summary>
    public interface ICircularRenderable : ITransformRenderable
    {
        /// <summary>The centre in the renderable's own space.</summary>
        Point3 CenterRaw { get; }

        float Radius { get; }
    }

    /// <summary>
    /// An arc of a circle through three points (start, a point between, end), drawn by chords.
    /// Its centre, radius and angles (radians, counter-clockwise from X) follow from the points.
    /// </summary>
    public class R2DCircularArc : R2DPointShape, ICircularRenderable
    {
        private const int Segments = 48;
        private readonly Unit2List _centerUnits = new Unit2List();
        private readonly Unit2List _startUnits = new Unit2List();
        private readonly Unit2List _middleUnits = new Unit2List();
        private readonly Unit2List _endUnits = new Unit2List();
        private int _radiusUnit = 1;
        private int _angleUnit = 1;
        private Point3 _start, _middle, _end;

        public R2DCircularArc(Point3 start, Point3 middle, Point3 end, float width, LPattern pattern, FlexColor color, bool register)
            : base(new Point3[0], width, pattern, color, register)
        {
            _start = start;
            _middle = middle;
            _end = end;
            Update();
        }

        public R2DCircularArc(Point3 start, Point3 middle, Point3 end) : this(start, middle, end, 0f, LPattern.Solid, FlexColor.Black, false) { }

        /// <summary>The arc of a circle from the start through the middle to the end angle (radians).</summary>
        public R2DCircularArc(Point3 center, float radius, float startAngle, float middleAngle, float endAngle)
            : this(OnCircle(center, radius, startAngle), OnCircle(center, radius, middleAngle), OnCircle(center, radius, endAngle), 0f, LPattern.Solid, FlexColor.Black, false)
        {
            _givenCenter = center;
            _givenRadius = radius;
        }

        private Point3 _givenCenter = Point3.Invalid;
        private float _givenRadius;

        private static Point3 OnCircle(Point3 c, float r, double angle) => new Point3(c.X + r * Math.Cos(angle), c.Y + r * Math.Sin(angle), c.Z);

        /// <summary>The circle the angles are taken on: the one through the points, or the one given while they coincide.</summary>
        private bool CircleForAngles(out Point3 c, out float r)
        {
            c = Center;
            r = Radius;
            if (!c.IsValid())
            {
                c = _givenCenter;
                r = _givenRadius;
            }
            return c.IsValid();
        }

        public Point3 StartPoint
        {
            get => _start;
            set { _start = value; Update(); }
        }

        /// <summary>Angle (radians) of the middle point; setting it moves the middle point on the circle.</summary>
        public float MiddleAngle
        {
            get => AngleOf(_middle);
            set
            {
                if (CircleForAngles(out var c, out var r))
                    MiddlePoint = OnCircle(c, r, value);
            }
        }

        public Point3 MiddlePoint
        {
            get => _middle;
            set { _middle = value; Update(); }
        }

        public Point3 EndPoint
        {
            get => _end;
            set { _end = value; Update(); }
        }

        /// <summary>Centre of the circle through the three points (invalid when they are on a line).</summary>
        public Point3 Center
        {
            get
            {
                float ax = _start.X, ay = _start.Y, bx = _middle.X, by = _middle.Y, cx = _end.X, cy = _end.Y;
                double d = 2.0 * (ax * (by - cy) + bx * (cy - ay) + cx * (ay - by));
                if (Math.Abs(d) < 1e-12)
                    return Point3.Invalid;
                double a2 = ax * ax + ay * ay, b2 = bx * bx + by * by, c2 = cx * cx + cy * cy;
                double ux = (a2 * (by - cy) + b2 * (cy - ay) + c2 * (ay - by)) / d;
                double uy = (a2 * (cx - bx) + b2 * (ax - cx) + c2 * (bx - ax)) / d;
                return new Point3(ux, uy, _start.Z);
            }
        }

        public Point3 CenterRaw => Center;

        public float Radius => Center.IsValid() ? Center.DistanceTo(_start) : 0f;

        /// <summary>Whether the arc runs counter-clockwise from start through the middle point to the end.</summary>
        public bool CounterClockwise => (_middle.X - _start.X) * (_end.Y - _start.Y) - (_middle.Y - _start.Y) * (_end.X - _start.X) < 0;

        private float AngleOf(Point3 p)
        {
            var c = Center;
            return (float)Math.Atan2(p.Y - c.Y, p.X - c.X);
        }

        /// <summary>
        /// Angle of the start point (radians); with <see cref="EndAngle"/> it runs counter-clockwise. Setting
        /// it moves the start point on the circle (the end point for <see cref="EndAngle"/>).
        /// </summary>
        public float StartAngle
        {
            get => CounterClockwise ? AngleOf(_start) : AngleOf(_end);
            set
            {
                if (CircleForAngles(out var c, out var r))
                    StartPoint = OnCircle(c, r, value);
            }
        }

        public float EndAngle
        {
            get => CounterClockwise ? AngleOf(_end) : AngleOf(_start);
            set
            {
                if (CircleForAngles(out var c, out var r))
                    EndPoint = OnCircle(c, r, value);
            }
        }

        /// <summary>The angle the arc spans (radians, 0..2 pi).</summary>
        public float Angle
        {
            get
            {
                double sweep = EndAngle - StartAngle;
                while (sweep < 0)
                    sweep += 2 * Math.PI;
                return (float)sweep;
            }
        }

        /// <summary>The point at <paramref name="angle"/> radians from the start, turning the arc's way.</summary>
        private Point3 PointAtSweep(Point3 center, float radius, double angle)
        {
            double a0 = AngleOf(_start) + (CounterClockwise ? angle : -angle);
            return new Point3(center.X + radius * Math.Cos(a0), center.Y + radius * Math.Sin(a0), _start.Z);
        }

        public ValueHolderList Center_VH
        {
            get => PointToVH(Center, _centerUnits);
            set
            {
                var c = Center;
                var n = PointFromVH(value, _centerUnits, c);
                if (!c.IsValid())
                    return;
                var d = n - c;
                _start += d;
                _middle += d;
                _end += d;
                Update();
            }
        }

        /// <summary>Radius; setting it scales the arc about its centre.</summary>
        public ValueHolder Radius_VH
        {
            get => new ValueHolder(Radius, _radiusUnit);
            set
            {
                var c = Center;
                float r = Radius;
                if (value == null || !c.IsValid() || r <= 0)
                    return;
                _radiusUnit = value.UNIT;
                float f = (float)value.NumVal / r;
                _start = c + (_start - c) * f;
                _middle = c + (_middle - c) * f;
                _end = c + (_end - c) * f;
                Update();
            }
        }

        /// <summary>Spanned angle; setting it keeps the start and moves the end (the middle point stays halfway).</summary>
        public ValueHolder Angle_VH
        {
            get => new ValueHolder(Angle, _angleUnit);
            set
            {
                var c = Center;
                float r = Radius;
                if (value == null || !c.IsValid())
                    return;
                _angleUnit = value.UNIT;
                double sweep = value.NumVal;
                var middle = PointAtSweep(c, r, sweep / 2);
                var end = PointAtSweep(c, r, sweep);
                _middle = middle;
                _end = end;
                Update();
            }
        }

        public ValueHolderList StartPoint_VH
        {
            get => PointToVH(_start, _startUnits);
            set => StartPoint = PointFromVH(value, _startUnits, _start);
        }

        public ValueHolderList MiddlePoint_VH
        {
            get => PointToVH(_middle, _middleUnits);
            set => MiddlePoint = PointFromVH(value, _middleUnits, _middle);
        }

        public ValueHolderList EndPoint_VH
        {
            get => PointToVH(_end, _endUnits);
            set => EndPoint = PointFromVH(value, _endUnits, _end);
        }

        protected override bool Closed => false;

        public override void Update()
        {
            var c = Center;
            Point3[] pts;
            if (!c.IsValid())
                pts = new[] { _start, _end };
            else
            {
                float r = Radius, sweep = Angle;
                pts = new Point3[Segments + 1];
                for (int i = 0; i <= Segments; i++)
                    pts[i] = PointAtSweep(c, r, sweep * i / Segments);
                pts[0] = _start;
                pts[Segments] = _end;
            }
            SetPoints(pts);
            base.Update();
        }
    }

    /// <summary>
    /// An ellipse of a 2D drawing: its centre and the ends of its major and minor half-axes,
    /// drawn by chords.
    /// </summary>
    public class R2DEllipse : R2DPointShape
    {
        private const int Segments = 64;
        private readonly Unit2List _centerUnits = new Unit2List();
        private readonly Unit2List _majorUnits = new Unit2List();
        private readonly Unit2List _minorUnits = new Unit2List();
        private Point3 _center, _major, _minor;

        public R2DEllipse(Point3 center, Point3 major, Point3 minor, bool register) : this(center, major, minor, 0f, LPattern.Solid, FlexColor.Black, register) { }

        public R2DEllipse(Point3 center, Point3 major, Point3 minor, float width, LPattern pattern, FlexColor color, bool register)
            : base(new Point3[0], width, pattern, color, register)
        {
            _center = center;
            _major = major;
            _minor = minor;
            Update();
        }

        public Point3 Center
        {
            get => _center;
            set { _center = value; Update(); }
        }

        public Point3 Major
        {
            get => _major;
            set { _major = value; Update(); }
        }

        public Point3 Minor
        {
            get => _minor;
            set { _minor = value; Update(); }
        }

        /// <summary>Moves the whole ellipse (the axis ends go with the centre).</summary>
        public ValueHolderList Center_VH
        {
            get => PointToVH(_center, _centerUnits);
            set
            {
                var d = PointFromVH(value, _centerUnits, _center) - _center;
                _center += d;
                _major += d;
                _minor += d;
                Update();
            }
        }

        public ValueHolderList Major_VH
        {
            get => PointToVH(_major, _majorUnits);
            set => Major = PointFromVH(value, _majorUnits, _major);
        }

        public ValueHolderList Minor_VH
        {
            get => PointToVH(_minor, _minorUnits);
            set => Minor = PointFromVH(value, _minorUnits, _minor);
        }

        /// <summary>The point of the ellipse at parameter <paramref name="t"/> (radians from the major axis end towards the minor one).</summary>
        public Point3 PointAt(double t) => PointOnEllipse(_center, _major, _minor, t);

        internal static Point3 PointOnEllipse(Point3 center, Point3 major, Point3 minor, double t)
        {
            var a = major - center;
            var b = minor - center;
            double cos = Math.Cos(t), sin = Math.Sin(t);
            return new Point3(center.X + a.X * cos + b.X * sin, center.Y + a.Y * cos + b.Y * sin, center.Z);
        }

        protected override bool Closed => true;

        public override void Update()
        {
            var pts = new Point3[Segments];
            for (int i = 0; i < Segments; i++)
                pts[i] = PointAt(2 * Math.PI * i / Segments);
            SetPoints(pts);
            base.Update();
        }
    }

    /// <summary>
    /// A part of an ellipse from parameter <see cref="First"/> to <see cref="Last"/> (radians from
    /// the major axis end towards the minor one), drawn by chords.
    /// </summary>
    public class R2DEllipticalArc : R2DPointShape
    {
        private const int Segments = 48;
        private Point3 _center, _major, _minor;
        private float _first, _last;

        public R2DEllipticalArc(Point3 center, Point3 major, Point3 minor, float first, float last, float width, LPattern pattern, FlexColor color, bool register)
            : base(new Point3[0], width, pattern, color, register)
        {
            _center = center;
            _major = major;
            _minor = minor;
            _first = first;
            _last = last;
            Update();
        }

        public Point3 Center => _center;

        public Point3 Major => _major;

        public Point3 Minor => _minor;

        public float First => _first;

        public float Last => _last;

        protected override bool Closed => false;

        public override void Update()
        {
            var pts = new Point3[Segments + 1];
            for (int i = 0; i <= Segments; i++)
                pts[i] = R2DEllipse.PointOnEllipse(_center, _major, _minor, _first + (_last - _first) * (double)i / Segments);
            SetPoints(pts);
            base.Update();
        }
    }
}
