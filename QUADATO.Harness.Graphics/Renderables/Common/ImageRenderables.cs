using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    /// <summary>
    /// A picture placed in a 3D view (a rectangle of <see cref="Width"/> x <see cref="Height"/>
    /// showing an image), optionally with a border. With <see cref="KeepAspectRatio"/> changing
    /// one side changes the other in proportion.
    /// </summary>
    public class ImageBackground3D : BaseRenderable_New, Interfaces.IFlatGeometryIn3D
    {
        private float _width = 1f;
        private float _height = 1f;

        public ImageBackground3D(bool register, IRenderableParams prms) : base(prms)
        {
            if (register)
                Register();
            Update();
        }

        public string ImageName { get; set; }

        public bool KeepAspectRatio { get; set; }

        public bool UseBorder { get; set; }

        public FlexColor BorderColor { get; set; } = FlexColor.Black;

        public float Width
        {
            get => _width;
            set
            {
                if (KeepAspectRatio && _width > 0f)
                    _height *= value / _width;
                _width = value;
                Update();
            }
        }

        public float Height
        {
            get => _height;
            set
            {
                if (KeepAspectRatio && _height > 0f)
                    _width *= value / _height;
                _height = value;
                Update();
            }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(new BoxGeometry(Point3.Zero, new Point3(_width, _height, 0f)));
        }

        /// <summary>Width divided by height (1 while the height is zero).</summary>
        public float Width2HeightRatio => _height == 0f ? 1f : Math.Abs(_width / _height);

        /// <summary>
        /// Places the picture at <paramref name="origin"/> turned by <paramref name="rotation"/> and sizes it so that
        /// its opposite corner lies at <paramref name="diagonalEnd"/> (both in the parent's space; a negative size
        /// flips it).
        /// </summary>
        public void UpdateShapeFromDiagonal(Point3 origin, Point3 diagonalEnd, Matrix4 rotation)
        {
            var local = FlatShapes.Diagonal(this, origin, diagonalEnd, rotation);
            _width = local.X;
            _height = local.Y;
            Update();
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return Point3.Zero;
            yield return new Point3(_width, _height, 0f);
        }
    }

    /// <summary>Placing of flat shapes in 3D by a diagonal.</summary>
    internal static class FlatShapes
    {
        /// <summary>Puts <paramref name="r"/> at <paramref name="origin"/> turned by <paramref name="rotation"/>; the diagonal in its own space.</summary>
        public static Vector3 Diagonal(BaseRenderable_New r, Point3 origin, Point3 diagonalEnd, Matrix4 rotation)
        {
            r.Translation = origin.ToVector3();
            r.Rotation = rotation.Rotation;
            return rotation.Inverse().TransformVector(diagonalEnd - origin);
        }
    }

    /// <summary>The image of a picture as stored with a drawing (its name in the document's images).</summary>
    public class ImageBackground2D : BaseRenderable_New
    {
        public ImageBackground2D(bool register) : base((IRenderableParams)null)
        {
            if (register)
                Register();
        }

        public string ImageName { get; set; }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    using QUADATO.Harness.Graphics.Renderables.Common;

    /// <summary>
    /// A picture in a 2D drawing, stretched between four corners (left top, right top, left
    /// bottom, right bottom). Width and height are those of the top and left sides; setting one
    /// moves the right (or bottom) corners, and with <see cref="UseAspectRatio"/> the other side
    /// follows in proportion.
    /// </summary>
    public class R2DImage : BaseTransform2DVHSyncRenderable
    {
        private const int LT = 0, RT = 1, LB = 2, RB = 3;
        private readonly Point3[] _corners = new Point3[4];
        private readonly int[] _units = new int[4];

        public R2DImage(ImageBackground2D image, bool useAspectRatio, Point3 leftTop, Point3 rightTop, Point3 leftBottom, Point3 rightBottom, bool register)
            : base(null)
        {
            Image = image;
            UseAspectRatio = useAspectRatio;
            _corners[LT] = leftTop;
            _corners[RT] = rightTop;
            _corners[LB] = leftBottom;
            _corners[RB] = rightBottom;
            if (register)
                Register();
            Update();
        }

        public ImageBackground2D Image { get; }

        public bool UseAspectRatio { get; set; }

        private bool _useBorder;

        /// <summary>Whether a border is drawn round the picture.</summary>
        public bool UseBorder
        {
            get => _useBorder;
            set
            {
                _useBorder = value;
                Update();
            }
        }

        public Point3 LeftTop { get => _corners[LT]; set => SetCorner(LT, value); }

        public Point3 RightTop { get => _corners[RT]; set => SetCorner(RT, value); }

        public Point3 LeftBottom { get => _corners[LB]; set => SetCorner(LB, value); }

        public Point3 RightBottom { get => _corners[RB]; set => SetCorner(RB, value); }

        private void SetCorner(int index, Point3 p)
        {
            _corners[index] = p;
            Update();
        }

        /// <summary>Width over height of the picture as placed; 0 while it has no height.</summary>
        public float GetAspectRatio() => H > 0f ? W / H : 0f;

        private float W => _corners[LT].DistanceTo(_corners[RT]);

        private float H => _corners[LT].DistanceTo(_corners[LB]);

        public ValueHolder ImageWidth_VH
        {
            get => new ValueHolder(W, _units[0]);
            set
            {
                if (value == null)
                    return;
                _units[0] = value.UNIT;
                float w = (float)value.NumVal, old = W;
                float h = UseAspectRatio && old > 0f ? H * w / old : H;
                Resize(w, h);
            }
        }

        public ValueHolder ImageHeight_VH
        {
            get => new ValueHolder(H, _units[0]);
            set
            {
                if (value == null)
                    return;
                _units[0] = value.UNIT;
                float h = (float)value.NumVal, old = H;
                float w = UseAspectRatio && old > 0f ? W * h / old : W;
                Resize(w, h);
            }
        }

        /// <summary>Keeps the left top corner and the sides' directions (X and -Y where a side has no length).</summary>
        private void Resize(float w, float h)
        {
            Vector3 across = W > 0f ? (_corners[RT] - _corners[LT]) * (1f / W) : Vector3.UnitX;
            Vector3 down = H > 0f ? (_corners[LB] - _corners[LT]) * (1f / H) : -Vector3.UnitY;
            _corners[RT] = _corners[LT] + across * w;
            _corners[LB] = _corners[LT] + down * h;
            _corners[RB] = _corners[LT] + across * w + down * h;
            Update();
        }

        private ValueHolderList Get(int i)
        {
            var vhl = new ValueHolderList(2);
            vhl[0].NumVal = _corners[i].X; vhl[0].UNIT = _units[0];
            vhl[1].NumVal = _corners[i].Y; vhl[1].UNIT = _units[0];
            return vhl;
        }

        private void Set(int i, ValueHolderList v)
        {
            if (v == null || v.Count < 2)
                return;
            _corners[i] = new Point3((float)v[0].NumVal, (float)v[1].NumVal, _corners[i].Z);
            Update();
        }

        public ValueHolderList LeftTop_VH { get => Get(LT); set => Set(LT, value); }

        public ValueHolderList RightTop_VH { get => Get(RT); set => Set(RT, value); }

        public ValueHolderList LeftBottom_VH { get => Get(LB); set => Set(LB, value); }

        public ValueHolderList RightBottom_VH { get => Get(RB); set => Set(RB, value); }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            // The picture's area; its border only when asked for.
            Node.Add(new Geometrics.Geometries.Flat.PolygonGeometryZoomable(new[] { _corners[LT], _corners[RT], _corners[RB], _corners[LB] }));
            if (!_useBorder)
                return;
            Node.Add(new Line3DGeometry(_corners[LT], _corners[RT]));
            Node.Add(new Line3DGeometry(_corners[RT], _corners[RB]));
            Node.Add(new Line3DGeometry(_corners[RB], _corners[LB]));
            Node.Add(new Line3DGeometry(_corners[LB], _corners[LT]));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds() => _corners;
    }
}
