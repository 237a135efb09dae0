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
    public class R3DImportedVectorSymbol : R3DBaseTransformRenderable, Interfaces.IImportedVectorSymbol, Interfaces.IFlatGeometryIn3D
    {
        public R3DImportedVectorSymbol(IRenderableParams prms) : base(prms) { }

        public float Width { get; set; }

        public float Height { get; set; }

        /// <summary>Width divided by height (1 while the height is zero).</summary>
        public float Width2HeightRatio => Height == 0f ? 1f : System.Math.Abs(Width / Height);

        /// <summary>
        /// Places the symbol at <paramref name="origin"/> turned by <paramref name="rotation"/>, its opposite corner at
        /// <paramref name="diagonalEnd"/> (both in the parent's space; a negative size flips it).
        /// </summary>
        public void UpdateShapeFromDiagonal(Point3 origin, Point3 diagonalEnd, Matrix4 rotation)
        {
            Translation = origin.ToVector3();
            Rotation = rotation.Rotation;
            var local = rotation.Inverse().TransformVector(diagonalEnd - origin);
            Width = local.X;
            Height = local.Y;
        }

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

    /// <summary>
    /// One centre plane of a library part: a square of <see cref="Size"/> in the renderable's XY plane
    /// (placed by its transform). Like <see cref="R3DCenterPlanes"/> it is a helper that view picks skip.
    /// </summary>
    public class CenterPlane : R3DBaseTransformRenderable
    {
        private float _size = 0.1f;

        public CenterPlane(float size, IRenderableParams prms) : base(prms)
        {
            Size = size;
        }

        public float Size
        {
            get => _size;
            set { _size = value; Update(); }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            float h = _size / 2f;
            Node.Add(new BoxGeometry(new Point3(-h, -h, 0f), new Point3(h, h, 0f)));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            float h = _size / 2f;
            yield return new Point3(-h, -h, 0f);
            yield return new Point3(h, h, 0f);
        }
    }
}
