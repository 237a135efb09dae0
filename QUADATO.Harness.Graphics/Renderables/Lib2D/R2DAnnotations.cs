using System;
using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils.Dimensions;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>
    /// What a drawing text is enclosed in (one member per meaning; see README.md for other
    /// spellings).
    /// </summary>
    public enum TextBrackets
    {
        None,
        Parentheses,
        Small,
        Horizontal,
        BrokenLine,
        TBOuter
    }

    /// <summary>A snap point of a 2D drawing, drawn as a marker.</summary>
    public class R2DKeyPoint : BaseRenderable_New, IKeyPoint
    {
        private Point3 _center;

        public R2DKeyPoint(Point3 center) : this(center, null) { }

        /// <summary>The <paramref name="index"/>-th key point of <paramref name="link"/>.</summary>
        public R2DKeyPoint(Point3 center, IRenderable link, int index) : this(center, link)
        {
            LinkIndex = index;
        }

        public R2DKeyPoint(Point3 center, IRenderable link) : base((IRenderableParams)null)
        {
            Link = link;
            Center = center;
        }

        public Point3 Center
        {
            get => _center;
            set
            {
                _center = value;
                Update();
            }
        }

        public IRenderable Link { get; set; }

        public int LinkIndex { get; set; } = -1;

        public override void Update()
        {
            Node.ClearGeometries();
            Node.Add(new SphereGeometry(_center, 0f));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return _center;
        }
    }

    /// <summary>A straight line of a 2D drawing with width, pattern and colour.</summary>
    public class R2DLine : BaseTransform2DVHSyncRenderable
    {
        private Point3 _start, _end;

        public R2DLine(Point3 start, Point3 end, bool register) : this(start, end, 0f, LPattern.Solid, FlexColor.Black, register) { }

        public R2DLine(Point3 start, Point3 end, float width, LPattern pattern, FlexColor color, bool register) : base(null)
        {
            _start = start;
            _end = end;
            Width = width;
            Style = new Style(ID) { LineColor = color, Color = color, LinePattern = pattern };
            if (register)
                Register();
            Update();
        }

        public Point3 StartPoint
        {
            get => _start;
            set
            {
                _start = value;
                Update();
            }
        }

        public Point3 EndPoint
        {
            get => _end;
            set
            {
                _end = value;
                Update();
            }
        }

        private readonly Unit2List _startUnits = new Unit2List();
        private readonly Unit2List _endUnits = new Unit2List();

        public ValueHolderList StartPoint_VH
        {
            get => PointToVH(_start, _startUnits);
            set => StartPoint = PointFromVH(value, _startUnits, _start);
        }

        public ValueHolderList EndPoint_VH
        {
            get => PointToVH(_end, _endUnits);
            set => EndPoint = PointFromVH(value, _endUnits, _end);
        }

        /// <summary>The start in the line's own space (before its transform).</summary>
        public Point3 StartPointRaw => _start;

        public Point3 EndPointRaw => _end;

        public float Length => _start.DistanceTo(_end);

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(new Line3DGeometry(_start, _end));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return _start;
            yield return _end;
        }
    }

    /// <summary>A 2D renderable that shows a text, turned by <see cref="TextRotation"/> in the drawing plane.</summary>
    public abstract class BaseTransform2DTextRenderable : BaseTransform2DVHSyncRenderable
    {
        protected BaseTransform2DTextRenderable(IRenderableParams prms) : base(prms) { }

        /// <summary>How far the text is turned (radians).</summary>
        public float TextRotation { get; set; }
    }

    /// <summary>
    /// A text of a 2D drawing. The shown text is prefix + text (+ unit) + suffix in the brackets
    /// chosen; a measuring text (made from two points) shows their distance unless a custom text
    /// is set.
    /// </summary>
    [QUADATO.Harness.Common.Uvp.UvcClass("r2dText")]
    public class R2DText : BaseTransform2DTextRenderable, QUADATO.Harness.Core.Uvp.IUvcManaged
    {
        private QUADATO.Harness.Core.Uvp.UvcManager _uvcManager;

        /// <summary>Formulas (UVP) that compute the text from the data it is shown for ("uvcText").</summary>
        public QUADATO.Harness.Core.Uvp.UvcManager UvcManager
        {
            get
            {
                if (_uvcManager == null)
                {
                    QUADATO.Harness.Common.Uvp.UvcClassAttribute.AddClass(typeof(R2DText));
                    _uvcManager = new QUADATO.Harness.Core.Uvp.UvcManager(this);
                }
                return _uvcManager;
            }
        }

        /// <summary>A text has no document of its own: it is marked to be redrawn.</summary>
        public void SetDocumentDirty() => Dirty = true;

        private readonly bool _measures;
        private Point3 _point1, _point2;

        public R2DText(Point3 position, float rotation, string text, TextBrackets brackets, FlexFont font, FlexLocation location)
            : this(position, rotation, text, brackets, font, location, FlexColor.Black, false) { }

        public R2DText(Point3 position, float rotation, string text, TextBrackets brackets, FlexFont font, FlexLocation location, bool register)
            : this(position, rotation, text, brackets, font, location, FlexColor.Black, register) { }

        public R2DText(Point3 position, float rotation, string text, TextBrackets brackets, FlexFont font, FlexLocation location, FlexColor color, bool register)
            : base(null)
        {
            TextPosition = position;
            TextRotation = rotation;
            OriginalText = text;
            Brackets = brackets;
            TextFont = font;
            Location = location;
            Style = new Style(ID) { FontColor = color, Color = color, Font = font };
            if (register)
                Register();
            Update();
        }

        /// <summary>A text that measures the distance between two points.</summary>
        public R2DText(Point3 position, float rotation, Point3 point1, Point3 point2, TextBrackets brackets, FlexFont font, FlexLocation location, bool register, bool showUnits)
            : this(position, rotation, null, brackets, font, location, FlexColor.Black, register)
        {
            _measures = true;
            _point1 = point1;
            _point2 = point2;
            ShowUnits = showUnits;
            OriginalText = ComputeOriginalText();
            Update();
        }

        public Point3 TextPosition { get; set; }

        /// <summary>
        /// The rotation (radians) that keeps a text along <paramref name="angle"/> readable: turned by a half turn
        /// when it would stand upside down, so the result lies in (-pi/2, pi/2].
        /// </summary>
        public float AdjustText(float angle)
        {
            double a = Math.IEEERemainder(angle, 2 * Math.PI);
            if (a > Math.PI / 2)
                a -= Math.PI;
            else if (a <= -Math.PI / 2)
                a += Math.PI;
            return (float)a;
        }
        public FlexFont TextFont { get; set; }
        public FlexLocation Location { get; set; }
        public TextBrackets Brackets { get; set; }
        public string TextPrefix { get; set; }
        public string TextSuffix { get; set; }
        public bool ShowUnits { get; set; }
        public bool IsCustomText { get; set; }

        /// <summary>The text the renderable was made with (or measured, or computed by its formula).</summary>
        [QUADATO.Harness.Common.Uvp.UvcProperty("uvcText")]
        public string OriginalText { get; set; }

        /// <summary>The text set by the user when <see cref="IsCustomText"/> is on.</summary>
        public string TextUI { get; set; }

        /// <summary>The text shown; setting it sets the user's text when a custom text is on, else the text itself.</summary>
        public string Text
        {
            get => CreateTextToShow();
            set
            {
                if (IsCustomText)
                    TextUI = value;
                else
                    OriginalText = value;
                Update();
            }
        }

        public Point3 Point1
        {
            get => _point1;
            set { _point1 = value; if (_measures) OriginalText = ComputeOriginalText(); Update(); }
        }

        public Point3 Point2
        {
            get => _point2;
            set { _point2 = value; if (_measures) OriginalText = ComputeOriginalText(); Update(); }
        }

        private readonly Unit2List _textPositionUnits = new Unit2List();
        private readonly Unit2List _point1Units = new Unit2List();
        private readonly Unit2List _point2Units = new Unit2List();
        private int _textRotationUnit = 1;

        /// <summary>The text's place as a value holder list (x, y) for property pages.</summary>
        public ValueHolderList TextPosition_VH
        {
            get => PointToVH(TextPosition, _textPositionUnits);
            set
            {
                TextPosition = PointFromVH(value, _textPositionUnits, TextPosition);
                Update();
            }
        }

        /// <summary>The text's rotation (radians) as a value holder.</summary>
        public ValueHolder TextRotation_VH
        {
            get => new ValueHolder(TextRotation, _textRotationUnit);
            set
            {
                if (value == null)
                    return;
                _textRotationUnit = value.UNIT;
                TextRotation = (float)value.NumVal;
                Update();
            }
        }

        public ValueHolderList Point1_VH
        {
            get => PointToVH(_point1, _point1Units);
            set => Point1 = PointFromVH(value, _point1Units, _point1);
        }

        public ValueHolderList Point2_VH
        {
            get => PointToVH(_point2, _point2Units);
            set => Point2 = PointFromVH(value, _point2Units, _point2);
        }

        public FlexFont FontUI
        {
            get => TextFont;
            set
            {
                TextFont = value;
                if (Style != null)
                    Style.Font = value;
                Update();
            }
        }

        public FlexLocation LocationUI
        {
            get => Location;
            set { Location = value; Update(); }
        }

        /// <summary>How the lines of the text are aligned to each other.</summary>
        public FlexAlignment AlignmentUI { get; set; } = FlexAlignment.Default;

        public FlexSpacing LineSpacingUI { get; set; } = FlexSpacing.Default;

        /// <summary>The measured distance as text, kept as the original text (017's dimension commands call it for that).</summary>
        public virtual string ComputeOriginalText() => OriginalText = FormatValue(_point1.DistanceTo(_point2));

        /// <summary>A length (drawing space is in metres) as the program shows lengths: in the default length unit, rounded,
        /// with its unit when <see cref="ShowUnits"/> is on (the callers that set the text themselves put the unit in it).</summary>
        protected string FormatValue(double v) => ConvertProp.ValueToString((float)v, Harness.Common.UNIT_CLASS.LENGTH, ShowUnits);

        public string CreateTextToShow()
        {
            var core = IsCustomText && TextUI != null ? TextUI : OriginalText ?? string.Empty;
            var text = (TextPrefix ?? string.Empty) + core + (TextSuffix ?? string.Empty);
            return Brackets == TextBrackets.Parentheses ? "(" + text + ")" : text;
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(new TextGeometryZoomable(CreateTextToShow(), TextPosition, TextFont.Size) { Rotation = TextRotation });
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            var text = CreateTextToShow();
            float w = text.Length * TextFont.Size * 0.6f, h = TextFont.Size;
            yield return TextPosition;
            yield return new Point3(TextPosition.X + w, TextPosition.Y + h, TextPosition.Z);
        }
    }

    /// <summary>
    /// A linear dimension of a 2D drawing between two points: the value measured horizontally,
    /// vertically or along the points, extension lines from the points to the dimension line
    /// through the text position (leader points), and the text.
    /// </summary>
    public class R2DDimension : R2DText
    {
        public R2DDimension(Point3 point1, Point3 point2, Point3 textPosition, DimOrientation orientation, bool isCustomText, string customValue,
                            TextBrackets brackets, FlexFont font, bool register = false)
            : base(textPosition, 0f, point1, point2, brackets, font, FlexLocation.Default, register, false)
        {
            Orientation = orientation;
            IsCustomText = isCustomText;
            TextUI = customValue;
            OriginalText = ComputeOriginalText();
            Update();
        }

        public DimOrientation Orientation { get; set; }

        public bool ShowLines { get; set; } = true;

        /// <summary>Index of a grip that clips to another object: the first point (0), the second (1); -1 for any other grip.</summary>
        public int ClippableGripIndex(Core.Grip2DOption gripOpt) =>
            gripOpt == Core.Grip2DOption.StartPoint ? 0 : gripOpt == Core.Grip2DOption.EndPoint ? 1 : -1;

        /// <summary>The measured value in the dimension's orientation.</summary>
        public float ComputeValueFromPosition()
        {
            switch (Orientation)
            {
                case DimOrientation.Horizontal: return Math.Abs(Point2.X - Point1.X);
                case DimOrientation.Vertical: return Math.Abs(Point2.Y - Point1.Y);
                default: return Point1.DistanceTo(Point2);
            }
        }

        public override string ComputeOriginalText() => OriginalText = FormatValue(ComputeValueFromPosition());

        /// <summary>Where the extension line of the first point meets the dimension line.</summary>
        public Point3 LeaderPoint1
        {
            get => Leader(Point1);
            set => Point1 = value;
        }

        public Point3 LeaderPoint2
        {
            get => Leader(Point2);
            set => Point2 = value;
        }

        private Point3 Leader(Point3 p)
        {
            switch (Orientation)
            {
                case DimOrientation.Horizontal: return new Point3(p.X, TextPosition.Y, p.Z);
                case DimOrientation.Vertical: return new Point3(TextPosition.X, p.Y, p.Z);
                default:
                    // Offset of the text from the measured line, perpendicular to it.
                    Vector3 d = Point2 - Point1;
                    if (d.Length < 1e-6f)
                        return p;
                    d.Normalize();
                    Vector3 t = TextPosition - Point1;
                    Vector3 offset = t - d * t.DotProduct(d);
                    return p + offset;
            }
        }

        public override void Update()
        {
            base.Update();
            if (IsEditing || !ShowLines)
                return;
            Point3 l1 = LeaderPoint1, l2 = LeaderPoint2;
            Node.Add(new Line3DGeometry(Point1, l1));
            Node.Add(new Line3DGeometry(Point2, l2));
            Node.Add(new Line3DGeometry(l1, l2));
        }
    }
}
