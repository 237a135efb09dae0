using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>
    /// Helpers for the construction renderables of a library part: polylines made of line
    /// geometries in the renderable's own space.
    /// </summary>
    internal static class ConstructionDrawing
    {
        public static void AddCircle(SceneNode node, Point3 center, float radius, Vector3 u, Vector3 v, int segments = 32)
        {
            for (int i = 0; i < segments; i++)
            {
                double a0 = 2 * Math.PI * i / segments, a1 = 2 * Math.PI * (i + 1) / segments;
                node.Add(new Line3DGeometry(center + u * (radius * (float)Math.Cos(a0)) + v * (radius * (float)Math.Sin(a0)),
                                            center + u * (radius * (float)Math.Cos(a1)) + v * (radius * (float)Math.Sin(a1))));
            }
        }

        public static void AddLoop(SceneNode node, IList<Point3> corners)
        {
            for (int i = 0; i < corners.Count; i++)
                node.Add(new Line3DGeometry(corners[i], corners[(i + 1) % corners.Count]));
        }
    }

    /// <summary>
    /// A torus in the XY plane of its own space: a ring of main radius <see cref="MainRadius"/>
    /// (to the middle of the tube) and tube radius <see cref="SecRadius"/> round its centre.
    /// </summary>
    public class R3DTorus : R3DBaseTransformRenderable
    {
        private int _mainUnit, _secUnit;

        public R3DTorus(Point3 center, float mainRadius, float secRadius, Vector3 rotation, bool register, IRenderableParams prms) : base(prms)
        {
            Rotation = rotation;
            ChangeParameters(center, mainRadius, secRadius);
            if (register)
                Register();
        }

        public Point3 Center { get; private set; }

        public float MainRadius { get; private set; }

        public float SecRadius { get; private set; }

        /// <summary>Sets centre, main radius and tube radius at once.</summary>
        public void ChangeParameters(Point3 center, float mainRadius, float secRadius)
        {
            Center = center;
            MainRadius = mainRadius;
            SecRadius = secRadius;
            Update();
        }

        public ValueHolder MainRad_VH
        {
            get => new ValueHolder(MainRadius, _mainUnit);
            set
            {
                if (value == null)
                    return;
                _mainUnit = value.UNIT;
                ChangeParameters(Center, (float)value.NumVal, SecRadius);
            }
        }

        public ValueHolder SecRad_VH
        {
            get => new ValueHolder(SecRadius, _secUnit);
            set
            {
                if (value == null)
                    return;
                _secUnit = value.UNIT;
                ChangeParameters(Center, MainRadius, (float)value.NumVal);
            }
        }

        /// <summary>Diameter of the ring (twice the main radius).</summary>
        public float GetDiameter() => 2f * MainRadius;

        /// <summary>Length of the ring's middle line.</summary>
        public float Length => 2f * (float)Math.PI * MainRadius;

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            ConstructionDrawing.AddCircle(Node, Center, MainRadius + SecRadius, Vector3.UnitX, Vector3.UnitY);
            if (MainRadius > SecRadius)
                ConstructionDrawing.AddCircle(Node, Center, MainRadius - SecRadius, Vector3.UnitX, Vector3.UnitY);
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            var r = new Vector3(MainRadius + SecRadius, MainRadius + SecRadius, SecRadius);
            yield return Center - r;
            yield return Center + r;
        }
    }

    /// <summary>A box from a corner: <see cref="Size"/> along its own X, Y and Z, turned by its rotation.</summary>
    public class R3DBox : R3DBaseTransformRenderable
    {
        private Vector3 _size;

        public R3DBox(Point3 corner, Vector3 size, Vector3 rotation, IRenderableParams prms) : base(prms)
        {
            Translation = corner.ToVector3();
            Rotation = rotation;
            _size = size;
            Update();
        }

        public Vector3 Size
        {
            get => _size;
            set { _size = value; Update(); }
        }

        /// <summary>The corner opposite the origin corner, in the parent's space; setting it resizes the box.</summary>
        public Point3 EndPoint
        {
            get => Node.Matrix.TransformPoint(new Point3(_size));
            set
            {
                var local = Node.Matrix.Inverse().TransformPoint(value);
                Size = new Vector3(local.X, local.Y, local.Z);
            }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(new BoxGeometry(Point3.Zero, new Point3(_size)));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return Point3.Zero;
            yield return new Point3(_size);
        }
    }

    /// <summary>A cone of a base radius and height standing on its base centre along its own Z (apex on top).</summary>
    public class R3DCone : R3DBaseTransformRenderable
    {
        public R3DCone(Point3 center, float radius, float height, Vector3 rotation, bool register, IRenderableParams prms) : base(prms)
        {
            Translation = center.ToVector3();
            Rotation = rotation;
            Radius = radius;
            Height = height;
            if (register)
                Register();
            Update();
        }

        public float Radius { get; set; }

        public float Height { get; set; }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            ConstructionDrawing.AddCircle(Node, Point3.Zero, Radius, Vector3.UnitX, Vector3.UnitY);
            var apex = new Point3(0f, 0f, Height);
            for (int i = 0; i < 4; i++)
            {
                double a = Math.PI / 2 * i;
                Node.Add(new Line3DGeometry(new Point3(Radius * (float)Math.Cos(a), Radius * (float)Math.Sin(a), 0f), apex));
            }
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return new Point3(-Radius, -Radius, 0f);
            yield return new Point3(Radius, Radius, Height);
        }
    }

    /// <summary>A cylinder of a radius and height standing on its base centre along its own Z.</summary>
    public class R3DCylinder : R3DCone
    {
        public R3DCylinder(Point3 center, float radius, float height, Vector3 rotation, bool register, IRenderableParams prms)
            : base(center, radius, height, rotation, register, prms)
        {
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            ConstructionDrawing.AddCircle(Node, Point3.Zero, Radius, Vector3.UnitX, Vector3.UnitY);
            ConstructionDrawing.AddCircle(Node, new Point3(0f, 0f, Height), Radius, Vector3.UnitX, Vector3.UnitY);
            for (int i = 0; i < 4; i++)
            {
                double a = Math.PI / 2 * i;
                var p = new Point3(Radius * (float)Math.Cos(a), Radius * (float)Math.Sin(a), 0f);
                Node.Add(new Line3DGeometry(p, p + new Vector3(0f, 0f, Height)));
            }
        }

    }

    /// <summary>A flat quadrilateral (support plane or grid) given by its four corners in order.</summary>
    public abstract class R3DBasePlane : R3DBaseTransformRenderable, QUADATO.Harness.Core.Interfaces.IPlanar
    {
        private Point3[] _corners;

        protected R3DBasePlane(Point3 p1, Point3 p2, Point3 p3, Point3 p4, IRenderableParams prms) : base(prms)
        {
            _corners = new[] { p1, p2, p3, p4 };
        }

        public IReadOnlyList<Point3> Corners => _corners;

        public Point3[] Points => (Point3[])_corners.Clone();

        /// <summary>The middle of the four corners.</summary>
        public Point3 PlaneCenter => new Point3((_corners[0].X + _corners[1].X + _corners[2].X + _corners[3].X) / 4f,
            (_corners[0].Y + _corners[1].Y + _corners[2].Y + _corners[3].Y) / 4f, (_corners[0].Z + _corners[1].Z + _corners[2].Z + _corners[3].Z) / 4f);

        /// <summary>The unit normal of the plane (first side crossed with the last, counter-clockwise corners: towards the viewer).</summary>
        public Vector3 PlaneNormal
        {
            get
            {
                var n = Vector3.Cross(_corners[1] - _corners[0], _corners[3] - _corners[0]);
                n.Normalize();
                return n;
            }
        }

        /// <summary>Sets the four corners at once.</summary>
        public void ChangeParameters(Point3 p1, Point3 p2, Point3 p3, Point3 p4)
        {
            _corners = new[] { p1, p2, p3, p4 };
            Update();
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            ConstructionDrawing.AddLoop(Node, _corners);
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds() => _corners;
    }

    /// <summary>A support plane of a library part (a rectangle construction helper).</summary>
    public class R3DSupportPlane : R3DBasePlane
    {
        public R3DSupportPlane(Point3 p1, Point3 p2, Point3 p3, Point3 p4, IRenderableParams prms) : base(p1, p2, p3, p4, prms)
        {
            Update();
        }

        /// <summary>A plane <paramref name="width"/> by <paramref name="height"/> round <paramref name="center"/>, in its own XY plane turned by <paramref name="rotation"/>.</summary>
        public R3DSupportPlane(Point3 center, float width, float height, Vector3 rotation, IRenderableParams prms)
            : base(new Point3(-width / 2, -height / 2, 0), new Point3(width / 2, -height / 2, 0), new Point3(width / 2, height / 2, 0), new Point3(-width / 2, height / 2, 0), prms)
        {
            Translation = center.ToVector3();
            Rotation = rotation;
            Update();
        }

        /// <summary>Resizes the plane round its centre.</summary>
        public void ChangeParameters(float width, float height) =>
            ChangeParameters(new Point3(-width / 2, -height / 2, 0), new Point3(width / 2, -height / 2, 0), new Point3(width / 2, height / 2, 0), new Point3(-width / 2, height / 2, 0));

        /// <summary>Moves the plane to <paramref name="center"/>, turns it by <paramref name="rotation"/> and resizes it (as the centre/size constructor places it).</summary>
        public void ChangeParameters(Point3 center, float width, float height, Vector3 rotation)
        {
            Translation = center.ToVector3();
            Rotation = rotation;
            ChangeParameters(width, height);
        }
    }

    /// <summary>A rectangular grid of a library part: lines <see cref="DistanceX"/> and <see cref="DistanceY"/> apart over a quadrilateral.</summary>
    public class R3DGrid : R3DBasePlane
    {
        private float _dx, _dy;

        public R3DGrid(Point3 p1, Point3 p2, Point3 p3, Point3 p4, float distanceX, float distanceY, IRenderableParams prms) : base(p1, p2, p3, p4, prms)
        {
            _dx = distanceX;
            _dy = distanceY;
            Update();
        }

        public float DistanceX
        {
            get => _dx;
            set { _dx = value; Update(); }
        }

        public float DistanceY
        {
            get => _dy;
            set { _dy = value; Update(); }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            base.Update();
            var c = Corners;
            AddLines(c[0], c[1], c[3], c[2], _dx);
            AddLines(c[0], c[3], c[1], c[2], _dy);
        }

        /// <summary>Lines across from side a0-a1 to side b0-b1, <paramref name="step"/> apart along a0-a1.</summary>
        private void AddLines(Point3 a0, Point3 a1, Point3 b0, Point3 b1, float step)
        {
            float len = a0.DistanceTo(a1);
            if (step <= 0f || len <= 0f)
                return;
            int n = (int)Math.Min(1000, Math.Floor(len / step));
            for (int i = 1; i <= n; i++)
            {
                float t = i * step / len;
                if (t >= 1f)
                    break;
                Node.Add(new Line3DGeometry(a0 + (a1 - a0) * t, b0 + (b1 - b0) * t));
            }
        }
    }

    /// <summary>
    /// A radial grid of a library part: circles <see cref="CircleDistance"/> apart up to
    /// <see cref="Radius"/> round its origin, and <see cref="RayCount"/> rays, in its own XY plane.
    /// </summary>
    public class R3DRadialGrid : R3DBaseTransformRenderable
    {
        private float _radius, _circleDistance;
        private int _rayCount;

        public R3DRadialGrid(Point3 origin, Vector3 rotation, float radius, float circleDistance, int rayCount, IRenderableParams prms) : base(prms)
        {
            Translation = origin.ToVector3();
            Rotation = rotation;
            _radius = radius;
            _circleDistance = circleDistance;
            _rayCount = rayCount;
            Update();
        }

        public Point3 Origin => Translation.ToPoint3();

        public float Radius
        {
            get => _radius;
            set { _radius = value; Update(); }
        }

        public float CircleDistance
        {
            get => _circleDistance;
            set { _circleDistance = value; Update(); }
        }

        public int RayCount
        {
            get => _rayCount;
            set { _rayCount = value; Update(); }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            if (_circleDistance > 0f)
                for (float r = _circleDistance; r <= _radius + 1e-6f && r / _circleDistance < 1000; r += _circleDistance)
                    ConstructionDrawing.AddCircle(Node, Point3.Zero, r, Vector3.UnitX, Vector3.UnitY);
            for (int i = 0; i < _rayCount; i++)
            {
                double a = 2 * Math.PI * i / _rayCount;
                Node.Add(new Line3DGeometry(Point3.Zero, new Point3(_radius * (float)Math.Cos(a), _radius * (float)Math.Sin(a), 0f)));
            }
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return new Point3(-_radius, -_radius, 0f);
            yield return new Point3(_radius, _radius, 0f);
        }
    }

    /// <summary>
    /// A clip of a leading part: a point wires are led through, facing a direction, taking bundles
    /// between a minimal and maximal diameter.
    /// </summary>
    public class R3DLeadingClip : R3DOrientedControlPoint
    {
        public R3DLeadingClip() { }

        public R3DLeadingClip(Point3 center, float radius, Vector3 direction, IRenderableParams prms) : base(center, radius, prms)
        {
            Direction = direction;
        }

        public ValueHolder MinDiameter_VH { get; set; } = new ValueHolder();

        public ValueHolder MaxDiameter_VH { get; set; } = new ValueHolder();
    }

    /// <summary>
    /// A pin of a connector in a library part: a ball on the connector turned by a rotation, of a
    /// pin type, with the pin's data (<see cref="PinInfo"/>: name, colour, terminations ...).
    /// </summary>
    public class R3DPin : R3DPinBase
    {
        public R3DPin() { }

        public R3DPin(Point3 center, float radius, Vector3 rotation, IRenderableParams prms, PinType pinType) : base(center, radius, prms)
        {
            Rotation = rotation;
            PinType = pinType;
        }

        public PinInfo PinInfo { get; set; }

        /// <summary>The pin's designation (its pin info's name; the renderable's name without one).</summary>
        public string PinDesignation => PinInfo?.Name ?? Name;
    }

    /// <summary>A super pin of a connector: one pin standing for <see cref="PinCount"/> pins.</summary>
    public class R3DSuperPin : R3DPin
    {
        public R3DSuperPin() { }

        public R3DSuperPin(Point3 center, float radius, Vector3 rotation, IRenderableParams prms, PinType pinType, int pinCount)
            : base(center, radius, rotation, prms, pinType)
        {
            PinCount = pinCount;
        }

        public int PinCount { get; set; }

        /// <summary>The data of the pins the super pin stands for.</summary>
        public List<PinInfo> Pins { get; } = new List<PinInfo>();

        /// <summary>Gives the super pin the data of its pins (their count becomes <see cref="PinCount"/>).</summary>
        public void SetPins(IEnumerable<PinInfo> pins)
        {
            Pins.Clear();
            if (pins != null)
                Pins.AddRange(pins);
            PinCount = Pins.Count;
        }
    }
}
