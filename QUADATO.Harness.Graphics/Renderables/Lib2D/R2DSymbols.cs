using QUADATO.Harness.Core.Props;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>
    /// A connection point of a 2D symbol: a small circle at a centre with the direction a wire
    /// leaves it in, bound to the 3D point of the same part by <see cref="R3DID"/>.
    /// </summary>
    public class R2DConnectPoint : BaseTransform2DVHSyncRenderable
    {
        private readonly SphereGeometry _circle;

        public R2DConnectPoint(Point3 center, float radius, float angle, bool register) : base(null)
        {
            _circle = new SphereGeometry(center, radius);
            Node.Add(_circle);
            ConnRotation = angle;
            if (register)
                Register();
        }

        public Point3 Center
        {
            get => _circle.Center;
            set => _circle.Center = value;
        }

        public float Radius
        {
            get => _circle.Radius;
            set => _circle.Radius = value;
        }

        /// <summary>Direction (radians, in the drawing plane) a wire leaves the point in.</summary>
        public float ConnRotation { get; set; }

        /// <summary>Id of the 3D point this point stands for.</summary>
        public string R3DID { get; set; }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            var r = new Vector3(Radius, Radius, 0f);
            yield return Center - r;
            yield return Center + r;
        }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// The root of a symbol drawn in a 2D drawing (a library part's 2D graphics, loaded below it).
    /// Its children may forbid actions on the whole symbol.
    /// </summary>
    public class R2DRootSymbol : BaseTransform2DFixedGripRenderable
    {
        public R2DRootSymbol() : this(false) { }

        public R2DRootSymbol(bool register) : base(null)
        {
            if (register)
                Register();
        }

        /// <summary>The actions any of the symbol's parts forbids.</summary>
        public RenderableActionType DisabledActionsChildren =>
            ChildrenFlat().Aggregate(RenderableActionType.None, (a, c) => a | c.DisabledActions);

        /// <summary>The symbol's bounds are those of its parts.</summary>
        public override MathLib.Geometries.Box ComputeBoundingBox()
        {
            var boxes = Children.Select(c => c.BoundingBox).Where(b => b.IsValid()).ToList();
            return boxes.Count == 0 ? MathLib.Geometries.Box.Invalid : new MathLib.Geometries.Box(boxes.SelectMany(b => new[] { b.Min, b.Max }));
        }
    }

    /// <summary>A root of fixed 2D graphics (not a placed symbol: leading parts, nodes).</summary>
    public class R2DRootStatic : R2DRootSymbol
    {
        public R2DRootStatic() { }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>A pin of a 2D library symbol: where a wire of the pin with <see cref="PinId"/> attaches.</summary>
    public class R2DSymbolPin : BaseTransform2DVHSyncRenderable
    {
        private Point3 _center;

        public R2DSymbolPin() : this(Point3.Zero, null) { }

        public R2DSymbolPin(Point3 center, string pinId) : base(null)
        {
            PinId = pinId;
            Center = center;
        }

        /// <summary>Id of the library pin the symbol pin stands for.</summary>
        public string PinId { get; set; }

        /// <summary>Outline of the pin in the symbol (wires drawn at it are fitted to it).</summary>
        public QUADATO.Harness.Core.Graphicals.Pin2DShape Shape { get; set; }

        /// <summary>Size of the pin (its diameter or the side of its square).</summary>
        public ValueHolder Size { get; set; } = new ValueHolder();

        public Point3 Center
        {
            get => _center;
            set
            {
                _center = value;
                Node.ClearGeometries();
                Node.Add(new SphereGeometry(_center, 0f));
            }
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return _center;
        }
    }

    /// <summary>A pin of an assembly's symbol: pins of equal library id are told apart by the assembly member.</summary>
    public class R2DAssemblySymbolPin : R2DSymbolPin
    {
        public R2DAssemblySymbolPin() { }

        public R2DAssemblySymbolPin(Point3 center, string pinId, string assemblyMemberId) : base(center, pinId)
        {
            AssemblyMemberID = assemblyMemberId;
        }

        public string AssemblyMemberID { get; set; }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>The point of a 2D library symbol that dimensions measure from.</summary>
    public class R2DDimensionPoint : R2DConnectPoint
    {
        private int _lengthUnit = 1;

        public R2DDimensionPoint(Point3 center, float radius, bool register) : base(center, radius, 0f, register) { }

        /// <summary>The length the symbol's dimension measures from this point (a connector's extent along the path).</summary>
        public float Length { get; set; }

        public ValueHolder Length_VH
        {
            get => new ValueHolder(Length, _lengthUnit);
            set
            {
                if (value == null)
                    return;
                _lengthUnit = value.UNIT;
                Length = (float)value.NumVal;
            }
        }
    }

    /// <summary>A key point a dimension can be attached to, marked in the dimension point colour.</summary>
    public class R2DDimensionKeyPoint : R2DKeyPoint
    {
        public R2DDimensionKeyPoint(Point3 center, IRenderable parent, int index, FlexColor color) : base(center, parent)
        {
            LinkIndex = index;
            Style = new Geometrics.Style(ID) { Color = color, LineColor = color };
        }
    }

    /// <summary>
    /// The root of the decorations of one occurrence (symbols drawn beside it by the display
    /// configuration), placed at <see cref="Center"/>.
    /// </summary>
    public class R2DDecorationSet : Nailboard.R2DRootSymbol
    {
        public R2DDecorationSet() { }

        public Point3 Center
        {
            get => Translation.ToPoint3();
            set => Translation = value.ToVector3();
        }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    /// <summary>The symbol of a connector in a cable drawing, drawn in a colour; its pins are <see cref="Lib2D.R2DSymbolPin"/> below it.</summary>
    public class R2DCConnectorSymbol : R2DCSymbol
    {
        public R2DCConnectorSymbol(FlexColor color)
        {
            Color = color;
        }
    }
}
