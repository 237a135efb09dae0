using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Lists;

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>
    /// A point of a 3D path (bundle control point, end point, tie ...) drawn as a ball of a radius
    /// around its centre. The occurrence reads back centre, radius and colour from it.
    /// </summary>
    public class R3DControlPoint : R3DBaseTransformRenderable, IRSphere
    {
        private readonly SphereGeometry _sphere;

        /// <summary>Radius of a control point's sphere over the radius of the path it sits on (a little thicker, so it shows).</summary>
        public const float RadiusRatio = 1.2f;

        public R3DControlPoint() : this(Point3.Zero, 0f, null) { }

        public R3DControlPoint(Point3 center, float radius, IRenderableParams prms) : base(prms)
        {
            _sphere = new SphereGeometry(Point3.Zero, radius);
            Node.Add(_sphere);
            Center = center;
        }

        /// <summary>Places a point made with the parameterless constructor: its centre, radius and the view's loading context.</summary>
        public void InitControlPoint(Point3 center, float radius, IRenderableParams prms)
        {
            if (prms?.LoadingContext != null)
                Node.InitRecursive(prms.LoadingContext);
            Center = center;
            Radius = radius;
        }

        /// <summary>
        /// The centre in the scene's space, through the transforms of the point and its parents (the
        /// paths drawn through it read it so: a pin of a placed, moved or turned connector is where
        /// the connector took it). Setting it moves the point (its translation), as the callers that
        /// give a new point both its centre and its translation expect.
        /// </summary>
        public virtual Point3 Center
        {
            get => Node.NetMatrix * _sphere.Center;
            set
            {
                var toParent = Node.Parent?.NetMatrix.Inverse() ?? Matrix4.Identity;
                Translation += toParent * value - toParent * Center;
            }
        }

        public virtual float Radius
        {
            get => _sphere.Radius;
            set => _sphere.Radius = value;
        }

        private int _radiusUnit = 1;

        /// <summary>The radius as a value holder (property pages).</summary>
        public ValueHolder Radius_VH
        {
            get => new ValueHolder(Radius, _radiusUnit);
            set
            {
                if (value == null)
                    return;
                _radiusUnit = value.UNIT;
                Radius = (float)value.NumVal;
            }
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            var r = new Vector3(Radius, Radius, Radius);
            yield return _sphere.Center - r;
            yield return _sphere.Center + r;
        }
    }

    /// <summary>A control point of a bundle that takes its direction from the path.</summary>
    public class R3DNonOrientedControlPoint : R3DControlPoint
    {
        public R3DNonOrientedControlPoint() { }

        public R3DNonOrientedControlPoint(Point3 center, float radius, IRenderableParams prms) : base(center, radius, prms) { }
    }

    /// <summary>A control point with a direction of its own (pins of superpins).</summary>
    public class R3DOrientedControlPoint : R3DControlPoint
    {
        public R3DOrientedControlPoint() { }

        public R3DOrientedControlPoint(Point3 center, float radius, IRenderableParams prms) : base(center, radius, prms) { }

        public Vector3 Direction { get; set; } = Vector3.UnitZ;
    }

    /// <summary>The end of a path (wire end, shared point).</summary>
    public class R3DEndPoint : R3DControlPoint
    {
        public R3DEndPoint() { }

        public R3DEndPoint(Point3 center, float radius, IRenderableParams prms) : base(center, radius, prms) { }
    }

    /// <summary>A splice or special component placed on a path.</summary>
    public class R3DSplice : R3DControlPoint
    {
        public R3DSplice() { }

        public R3DSplice(Point3 center, float radius, IRenderableParams prms) : base(center, radius, prms) { }
    }

    /// <summary>A point whose look may be given by a library part (ties, labels).</summary>
    public class R3DFlexiblePointBase : R3DControlPoint
    {
        public R3DFlexiblePointBase() { }

        public R3DFlexiblePointBase(Point3 center, float radius, IRenderableParams prms) : base(center, radius, prms) { }

        /// <summary>Width along the bundle (labels), as the occurrence last set it.</summary>
        public ValueHolder _width;
    }

    /// <summary>A point that sits on a bundle and follows its path (the path points near it).</summary>
    public class R3DFlexiblePoint : R3DFlexiblePointBase
    {
        public R3DFlexiblePoint() { }

        public R3DFlexiblePoint(Point3 center, float radius, IRenderableParams prms) : base(center, radius, prms) { }

        /// <summary>The points of the path the point sits on.</summary>
        public Point3List PathPoints { get; set; } = new Point3List();
    }

    /// <summary>A cable tie around a bundle.</summary>
    public class R3DTie : R3DFlexiblePoint
    {
        public R3DTie() { }

        public R3DTie(Point3 center, float radius, IRenderableParams prms) : base(center, radius, prms) { }
    }

    /// <summary>A wire label on a bundle.</summary>
    public class R3DWireLabel : R3DFlexiblePoint
    {
        public R3DWireLabel() { }

        public R3DWireLabel(Point3 center, float radius, IRenderableParams prms) : base(center, radius, prms) { }
    }

    /// <summary>Pins of connectors (superpins, connection pins).</summary>
    public class R3DPinBase : R3DControlPoint
    {
        public R3DPinBase() { }

        public R3DPinBase(Point3 center, float radius, IRenderableParams prms) : base(center, radius, prms) { }

        public QUADATO.Harness.Core.LibEntities.Enums.PinType PinType { get; set; }

        /// <summary>Gives the pin its own colour (the pin type's colour).</summary>
        public void SetColorSpec(MathLib.Styling.FlexColor color)
        {
            Style = new Style(ID) { Color = color };
        }
    }

    /// <summary>A connection pin of a connector, facing a direction.</summary>
    public class R3DConnectionPin : R3DPinBase
    {
        public R3DConnectionPin() { }

        public R3DConnectionPin(Point3 center, float radius, Vector3 direction, IRenderableParams prms) : base(center, radius, prms)
        {
            Direction = direction;
        }

        public Vector3 Direction { get; set; }
    }

    /// <summary>
    /// A point of a flat cable: a rectangle of a width and height across the cable, turned by an
    /// orientation (direction along the cable, normal of its face).
    /// </summary>
    public class R3DFlatPoint : R3DControlPoint
    {
        /// <summary>Along X, face up (Z).</summary>
        public static readonly Vector3Pair DEFAULT_ORIENTATION = Vector3Pair.UnitXZ;

        public R3DFlatPoint() : this(Point3.Zero, 0f, 0f, DEFAULT_ORIENTATION, null) { }

        public R3DFlatPoint(Point3 center, float width, float height, Vector3Pair orientation, IRenderableParams prms)
            : base(center, System.Math.Max(width, height) * 0.5f, prms)
        {
            Width = width;
            Height = height;
            Orientation = orientation;
        }

        public float Width { get; set; }

        public float Height { get; set; }

        /// <summary>Extent along the cable (the flat cable's thickness direction is <see cref="Height"/>).</summary>
        public float Depth { get; set; }

        /// <summary>
        /// The orientation (direction along the cable, normal of its face): the point's turn (its rotation) from
        /// <see cref="DEFAULT_ORIENTATION"/>, which the program reads back through the point's net transform (025
        /// <c>OccFlatPoint.OrientationRnd</c>, 017 <c>CmdD3DPlaceControlPointBase</c>). An invalid one is not taken.
        /// </summary>
        public Vector3Pair Orientation
        {
            get => Matrix4.FromRotation(Rotation) * DEFAULT_ORIENTATION;
            set
            {
                if (value.IsValid())
                    Rotation = Matrix4.FromRotation(DEFAULT_ORIENTATION, value).Rotation;
            }
        }

        /// <summary>The orientation (direction along the cable, normal of its face); the same as <see cref="Orientation"/>.</summary>
        public Vector3Pair Orientation_V3Pair
        {
            get => Orientation;
            set => Orientation = value;
        }

        /// <summary>The point of the cable's path the flat point stands on (its centre, in its own space).</summary>
        public Point3 PathPoint => Center;
    }

    /// <summary>A flat point that sits on a flat cable and follows its path.</summary>
    public class R3DFlexibleFlatPoint : R3DFlatPoint
    {
        public R3DFlexibleFlatPoint() { }

        public R3DFlexibleFlatPoint(Point3 center, float width, float height, Vector3Pair orientation, IRenderableParams prms)
            : base(center, width, height, orientation, prms) { }

        /// <summary>The points of the flat path the point sits on.</summary>
        public IEnumerable<FlatPoint> PathPoints { get; set; } = new List<FlatPoint>();
    }

    /// <summary>A tie on a flat cable.</summary>
    public class R3DTieFlat : R3DFlexibleFlatPoint
    {
        public R3DTieFlat() { }

        public R3DTieFlat(Point3 center, float height, float width, Vector3Pair orientation, IRenderableParams prms)
            : base(center, width, height, orientation, prms) { }
    }

    /// <summary>A wire label on a flat cable; <see cref="LabelWidth"/> is its extent along the cable.</summary>
    public class R3DWireLabelFlat : R3DFlexibleFlatPoint
    {
        public R3DWireLabelFlat() { }

        public R3DWireLabelFlat(Point3 center, float height, float width, float labelWidth, Vector3Pair orientation, IRenderableParams prms)
            : base(center, width, height, orientation, prms)
        {
            LabelWidth = labelWidth;
        }

        public float LabelWidth { get; set; }
    }

    /// <summary>
    /// The super pin of a flat connector: a rectangle of <see cref="Width"/> (size x) by
    /// <see cref="Height"/> (size y), <see cref="Depth"/> (size z) deep, where a flat cable starts.
    /// </summary>
    public class R3DFlatSuperPin : R3DSuperPin
    {
        public R3DFlatSuperPin() { }

        public R3DFlatSuperPin(Point3 center, Vector3 size, Vector3 rotation, IRenderableParams prms, QUADATO.Harness.Core.LibEntities.Enums.PinType pinType, int pinCount)
            : base(center, System.Math.Max(size.x, size.y) * 0.5f, rotation, prms, pinType, pinCount)
        {
            Width = size.x;
            Height = size.y;
            Depth = size.z;
        }

        public float Width { get; set; }

        public float Height { get; set; }

        public float Depth { get; set; }

        /// <summary>Where the flat cable's path starts, relative to the pin's <see cref="R3DControlPoint.Center"/> (the centre itself by default).</summary>
        public Point3 PathPoint { get; set; } = Point3.Zero;
    }
}
