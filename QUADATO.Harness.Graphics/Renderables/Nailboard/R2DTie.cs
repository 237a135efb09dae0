using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// A tie (cable tie) on a nailboard path: in tie view a ring of the tie's radius round the
    /// point, else the plain point.
    /// </summary>
    public class R2DTie : R2DNailboardPoint
    {
        private bool _tieView;

        public R2DTie(Point3 center, float size, bool tieView, float radius, FlexColor color, bool register) : base(center, size)
        {
            _tieView = tieView;
            Radius = radius;
            Style = new Style(ID) { Color = color, LineColor = color };
            if (register)
                Register();
            Update();
        }

        /// <summary>Radius of the tie's ring.</summary>
        public float Radius { get; set; }

        /// <summary>Whether the tie is drawn (else the plain point).</summary>
        public bool TieView
        {
            get => _tieView;
            set { _tieView = value; Update(); }
        }

        protected override float DrawnSize => _tieView ? 2f * Radius : Size;

        public override void Update()
        {
            if (IsEditing)
                return;
            if (!_tieView)
            {
                base.Update();
                return;
            }
            Node.ClearGeometries();
            const int n = 24;
            for (int i = 0; i < n; i++)
            {
                float a0 = 2f * (float)System.Math.PI * i / n, a1 = 2f * (float)System.Math.PI * (i + 1) / n;
                Node.Add(new Line3DGeometry(_center + new Vector3(Radius * (float)System.Math.Cos(a0), Radius * (float)System.Math.Sin(a0), 0f),
                                            _center + new Vector3(Radius * (float)System.Math.Cos(a1), Radius * (float)System.Math.Sin(a1), 0f)));
            }
        }
    }

    /// <summary>A tie on a flat cable's nailboard path.</summary>
    public class R2DFlatTie : R2DTie
    {
        public R2DFlatTie(Point3 center, float size, bool tieView, float radius, FlexColor color, bool register)
            : base(center, size, tieView, radius, color, register) { }
    }

    /// <summary>
    /// A superpin of a flat cable on a nailboard: in flat superpin view drawn as a square, else as
    /// the plain point.
    /// </summary>
    public class R2DFlatSuperpin : R2DNailboardPoint
    {
        private bool _flatSuperpinView;

        public R2DFlatSuperpin(Point3 center, float size, bool flatSuperpinView, bool register) : base(center, size)
        {
            _flatSuperpinView = flatSuperpinView;
            if (register)
                Register();
            Update();
        }

        public bool FlatSuperpinView
        {
            get => _flatSuperpinView;
            set { _flatSuperpinView = value; Update(); }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            if (!_flatSuperpinView)
            {
                base.Update();
                return;
            }
            Node.ClearGeometries();
            float r = Size / 2f;
            var c = new[] { _center + new Vector3(-r, -r, 0f), _center + new Vector3(r, -r, 0f), _center + new Vector3(r, r, 0f), _center + new Vector3(-r, r, 0f) };
            for (int i = 0; i < 4; i++)
                Node.Add(new Line3DGeometry(c[i], c[(i + 1) % 4]));
        }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// A custom point on a nailboard path (a user's extra point): in custom point view drawn as a
    /// cross, else as the plain point.
    /// </summary>
    public class R2DCustomPoint : R2DNailboardPoint
    {
        private bool _customPointView;

        public R2DCustomPoint(Point3 center, float size) : this(center, size, true, false) { }

        public R2DCustomPoint(Point3 center, float size, bool customPointView, bool register) : base(center, size)
        {
            _customPointView = customPointView;
            if (register)
                Register();
            Update();
        }

        public bool CustomPointView
        {
            get => _customPointView;
            set { _customPointView = value; Update(); }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            if (!_customPointView)
            {
                base.Update();
                return;
            }
            Node.ClearGeometries();
            float r = Size / 2f;
            Node.Add(new Line3DGeometry(_center + new Vector3(-r, -r, 0f), _center + new Vector3(r, r, 0f)));
            Node.Add(new Line3DGeometry(_center + new Vector3(-r, r, 0f), _center + new Vector3(r, -r, 0f)));
        }
    }
}
