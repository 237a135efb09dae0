using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Workdesk
{
    /// <summary>
    /// A dimension between two points of a workdesk, its text at <see cref="TextDistance"/> from
    /// the measured line, on the side of the third point given.
    /// </summary>
    public class R3DActiveDimension : R3DBaseTransformRenderable
    {
        private Point3 _a;
        private Point3 _b;

        public R3DActiveDimension(Point3 pointA, Point3 pointB, Point3 textPoint, string text, IRenderableParams prms) : base(prms)
        {
            _a = pointA;
            _b = pointB;
            TextPoint = textPoint;
            DimensionText = text;
            Update();
        }

        public Point3 PointA
        {
            get => _a;
            set { _a = value; Update(); }
        }

        public Point3 PointB
        {
            get => _b;
            set { _b = value; Update(); }
        }

        public Point3 TextPoint { get; set; }

        public string DimensionText { get; set; }

        public float TextDistance { get; set; }

        public float LineWidth { get; set; }

        /// <summary>The measured distance.</summary>
        public float Length => _a.IsValid() && _b.IsValid() ? _a.DistanceTo(_b) : 0f;

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            if (_a.IsValid() && _b.IsValid())
                Node.Add(new Line3DGeometry(_a, _b));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            if (_a.IsValid()) yield return _a;
            if (_b.IsValid()) yield return _b;
        }
    }

    /// <summary>A vector symbol imported into a workdesk: a drawing of <see cref="Width"/> x <see cref="Height"/>.</summary>
    public class R3DImportedVectorSymbol : R3DBaseTransformRenderable
    {
        public R3DImportedVectorSymbol(IRenderableParams prms) : base(prms) { }

        public float Width { get; set; }

        public float Height { get; set; }

        /// <summary>Shows the symbol at the size it was drawn in (no scaling).</summary>
        public void SetOriginalSize() => Scale = Vector3.Ones;

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return Point3.Zero;
            yield return new Point3(Width, Height, 0f);
        }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>The three centre planes (XY, YZ, ZX) of a library part, squares of <see cref="Size"/>.</summary>
    public class R3DCenterPlanes : R3DBaseTransformRenderable
    {
        private float _size = 0.1f;
        private int _unit;

        public R3DCenterPlanes(float size, IRenderableParams prms) : base(prms)
        {
            Size = size;
        }

        public float Size
        {
            get => _size;
            set { _size = value; Update(); }
        }

        public Core.Props.ValueHolder PlaneSize_VH
        {
            get => new Core.Props.ValueHolder(_size, _unit);
            set
            {
                if (value == null)
                    return;
                _unit = value.UNIT;
                Size = (float)value.NumVal;
            }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            float h = _size / 2f;
            Node.Add(new BoxGeometry(new Point3(-h, -h, 0f), new Point3(h, h, 0f)));
            Node.Add(new BoxGeometry(new Point3(0f, -h, -h), new Point3(0f, h, h)));
            Node.Add(new BoxGeometry(new Point3(-h, 0f, -h), new Point3(h, 0f, h)));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            float h = _size / 2f;
            yield return new Point3(-h, -h, -h);
            yield return new Point3(h, h, h);
        }
    }
}
