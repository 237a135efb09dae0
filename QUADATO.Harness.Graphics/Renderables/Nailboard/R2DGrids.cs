using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// The angle step of a rotating helper grid, one of <see cref="ANGLES"/> (degrees).
    /// <see cref="Angle"/> is the same step in radians.
    /// </summary>
    public class LocalGridSpacing : INotifyPropertyChanged
    {
        /// <summary>The angle steps offered (degrees).</summary>
        public readonly float[] ANGLES = { 1f, 2f, 2.5f, 5f, 7.5f, 10f, 15f, 22.5f, 30f, 45f, 60f, 90f };

        private float _degrees = 15f;

        public event PropertyChangedEventHandler PropertyChanged;

        public float AngleInDegrees
        {
            get => _degrees;
            set
            {
                _degrees = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AngleInDegrees)));
            }
        }

        public float Angle
        {
            get => (float)(_degrees * Math.PI / 180.0);
            set => AngleInDegrees = (float)(value * 180.0 / Math.PI);
        }

        /// <summary>Index of the offered step nearest to the current one.</summary>
        public int AngleIndex
        {
            get
            {
                int best = 0;
                for (int i = 1; i < ANGLES.Length; i++)
                    if (Math.Abs(ANGLES[i] - _degrees) < Math.Abs(ANGLES[best] - _degrees))
                        best = i;
                return best;
            }
        }

        /// <summary>The number of segments the step divides a full turn into.</summary>
        public uint Spacing => _degrees > 0f ? (uint)Math.Round(360.0 / _degrees) : 0u;

        public LocalGridSpacing Clone() => new LocalGridSpacing { _degrees = _degrees };

        public override bool Equals(object obj) => obj is LocalGridSpacing s && s._degrees == _degrees;

        public override int GetHashCode() => _degrees.GetHashCode();
    }

    /// <summary>
    /// How a shrinking helper grid divides its radius: <see cref="Dividing"/> parts, each
    /// <see cref="Ratio"/> of the one before, repeated <see cref="Multipling"/> times.
    /// </summary>
    public class LocalGridDividing : INotifyPropertyChanged
    {
        private float _ratio = 0.5f;
        private int _dividing = 2;
        private int _multipling = 1;

        public event PropertyChangedEventHandler PropertyChanged;

        public float Ratio
        {
            get => _ratio;
            set { _ratio = value; Changed(nameof(Ratio)); }
        }

        public float RatioInPromiles
        {
            get => _ratio * 1000f;
            set => Ratio = value / 1000f;
        }

        /// <summary>The ratios offered to choose from, in promilles, ascending (5 = 0.5 %).</summary>
        public int[] PROMILES { get; } = { 5, 10, 25, 50, 100, 250, 500 };

        /// <summary>Index in <see cref="PROMILES"/> of the entry nearest the ratio.</summary>
        public int RatioIndex
        {
            get
            {
                int best = 0;
                for (int i = 1; i < PROMILES.Length; i++)
                    if (Math.Abs(PROMILES[i] - RatioInPromiles) < Math.Abs(PROMILES[best] - RatioInPromiles))
                        best = i;
                return best;
            }
        }

        public int Dividing
        {
            get => _dividing;
            set { _dividing = value; Changed(nameof(Dividing)); }
        }

        public int Multipling
        {
            get => _multipling;
            set { _multipling = value; Changed(nameof(Multipling)); }
        }

        private void Changed(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        public LocalGridDividing Clone() => new LocalGridDividing { _ratio = _ratio, _dividing = _dividing, _multipling = _multipling };

        /// <summary>The distances from the centre of the grid's circles, for a grid of <paramref name="radius"/>.</summary>
        public IEnumerable<float> GetRadii(float radius)
        {
            float r = radius;
            for (int i = 0; i < _dividing * Math.Max(1, _multipling) && r > 0f; i++)
            {
                yield return r;
                r *= _ratio;
            }
        }
    }

    /// <summary>A helper grid around a point of a drawing, drawn with a line pattern.</summary>
    public abstract class R2DLocalGrid : BaseTransform2DVHSyncRenderable
    {
        protected R2DLocalGrid() : base(null)
        {
            Selectable = false;
        }

        public EPattern PatternX { get; set; }

        public float Radius { get; set; } = 1f;

        /// <summary>The point the grid is centred on (its translation).</summary>
        public Point3 Center
        {
            get => Translation.ToPoint3();
            set => Translation = value.ToVector3();
        }

        /// <summary>Direction (radians) the grid is turned to (that of the path it helps along).</summary>
        public float DirectionAngle { get; set; }
    }

    /// <summary>A helper grid of rays from its centre, one every <see cref="Angle"/> step.</summary>
    public class R2DLocalRotateGrid : R2DLocalGrid
    {
        public LocalGridSpacing Angle { get; set; } = new LocalGridSpacing();

        public override void Update()
        {
            if (IsEditing || Angle == null || Angle.AngleInDegrees <= 0f)
                return;
            Node.ClearGeometries();
            int n = (int)Math.Round(360f / Angle.AngleInDegrees);
            for (int i = 0; i < n; i++)
            {
                double a = Angle.Angle * i;
                Node.Add(new Line3DGeometry(Point3.Zero, new Point3((float)(Radius * Math.Cos(a)), (float)(Radius * Math.Sin(a)), 0f)));
            }
        }
    }

    /// <summary>A helper grid of rays and of circles that shrink by the <see cref="Dividing"/> ratio.</summary>
    public class R2DLocalShrinkGrid : R2DLocalGrid
    {
        public LocalGridSpacing Angle { get; set; } = new LocalGridSpacing();

        public LocalGridDividing Dividing { get; set; } = new LocalGridDividing();
    }

}

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>The background grid of a drawing: cells of <see cref="Size_VH"/> (x, y).</summary>
    public class R2DGlobalGrid : BaseTransform2DVHSyncRenderable
    {
        public R2DGlobalGrid() : base(null)
        {
            Selectable = false;
        }

        public EPattern PatternX { get; set; }

        public ValueHolderList Size_VH { get; set; } = new ValueHolderList(2);

        /// <summary>The cell size (x, y): the numbers of <see cref="Size_VH"/>.</summary>
        public Point2 Size => Size_VH == null || Size_VH.Count < 2 ? Point2.Invalid : new Point2(Size_VH[0].NumVal, Size_VH[1].NumVal);
    }

    /// <summary>
    /// A grid drawn between four corners (1 and 2 along the first side, 3 and 4 opposite), with
    /// <see cref="Dividing1UI"/> cells along the first side and <see cref="Dividing2UI"/> along the other.
    /// </summary>
    public class R2DGrid : BaseTransform2DVHSyncRenderable
    {
        private readonly Point3[] _corners = new Point3[4];
        private readonly Unit2List[] _units = { new Unit2List(), new Unit2List(), new Unit2List(), new Unit2List() };

        public R2DGrid(Point3 p1, Point3 p2, Point3 p3, Point3 p4, int dividing1, int dividing2, bool register) : base(null)
        {
            _corners[0] = p1;
            _corners[1] = p2;
            _corners[2] = p3;
            _corners[3] = p4;
            Dividing1UI = dividing1;
            Dividing2UI = dividing2;
            if (register)
                Register();
            Update();
        }

        public int Dividing1UI { get; set; }

        public int Dividing2UI { get; set; }

        /// <summary>Cells along the side from corner 1 to 2 (<see cref="Dividing1UI"/>); setting it redraws the grid.</summary>
        public int Count12
        {
            get => Dividing1UI;
            set { Dividing1UI = value; Update(); }
        }

        /// <summary>Cells along the side from corner 1 to 4 (<see cref="Dividing2UI"/>).</summary>
        public int Count14
        {
            get => Dividing2UI;
            set { Dividing2UI = value; Update(); }
        }

        public Point3 GetCorner(int index) => _corners[index];

        public void SetCorner(int index, Point3 p)
        {
            _corners[index] = p;
            Update();
        }

        public Point3 ApexPoint1 { get => _corners[0]; set => SetCorner(0, value); }

        public Point3 ApexPoint2 { get => _corners[1]; set => SetCorner(1, value); }

        public Point3 ApexPoint3 { get => _corners[2]; set => SetCorner(2, value); }

        public Point3 ApexPoint4 { get => _corners[3]; set => SetCorner(3, value); }

        private ValueHolderList GetVH(int i)
        {
            var vhl = new ValueHolderList(2);
            vhl[0].NumVal = _corners[i].X; vhl[0].UNIT = (int)_units[i][0];
            vhl[1].NumVal = _corners[i].Y; vhl[1].UNIT = (int)_units[i][1];
            return vhl;
        }

        private void SetVH(int i, ValueHolderList v)
        {
            if (v == null || v.Count < 2)
                return;
            _units[i][0] = (QUADATO.Harness.Common.UNIT)v[0].UNIT;
            _units[i][1] = (QUADATO.Harness.Common.UNIT)v[1].UNIT;
            SetCorner(i, new Point3((float)v[0].NumVal, (float)v[1].NumVal, _corners[i].Z));
        }

        public ValueHolderList Point1_VH { get => GetVH(0); set => SetVH(0, value); }

        public ValueHolderList Point2_VH { get => GetVH(1); set => SetVH(1, value); }

        public ValueHolderList Point3_VH { get => GetVH(2); set => SetVH(2, value); }

        public ValueHolderList Point4_VH { get => GetVH(3); set => SetVH(3, value); }

        /// <summary>The grid's lines: the cells between the corners (bilinear).</summary>
        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            int n1 = Math.Max(1, Dividing1UI), n2 = Math.Max(1, Dividing2UI);
            for (int i = 0; i <= n1; i++)
            {
                float t = (float)i / n1;
                Node.Add(new Line3DGeometry(Lerp(_corners[0], _corners[1], t), Lerp(_corners[2], _corners[3], t)));
            }
            for (int j = 0; j <= n2; j++)
            {
                float t = (float)j / n2;
                Node.Add(new Line3DGeometry(Lerp(_corners[0], _corners[2], t), Lerp(_corners[1], _corners[3], t)));
            }
        }

        private static Point3 Lerp(Point3 a, Point3 b, float t) => a + (b - a) * t;

        protected override IEnumerable<Point3> GetKeyPointsForBounds() => _corners;
    }
}
