/*
 * Holds the drawing attributes of filled areas, lines and text blocks as small holders with value
 * equality. FlexFill and FlexAlignment are structs whose == and != go through Equals. LineStyle is
 * a class with settable properties, so its Equals compares contents while == stays a reference
 * comparison; Clone gives an independent copy. Colours are compared with FlexColor's own ==.
 */
using System;

namespace QUADATO.Harness.MathLib.Styling
{
    /// <summary>
    /// How an area is filled: on or off, the fill pattern, the pattern color and the color behind the pattern.
    /// </summary>
    [Serializable]
    public struct FlexFill : IEquatable<FlexFill>
    {
        /// <summary>No fill; solid white when switched on.</summary>
        public static readonly FlexFill Default = new FlexFill(false, FPattern.Solid, FlexColor.White, FlexColor.White);

        /// <summary>
        /// Off in Default, and FlexFill(true) gives solid white; the pattern and colours are kept
        /// while the fill is off and still count in equality.
        /// </summary>
        public bool Enable;
        public FPattern Pattern;
        public FlexColor BackgroundColor;
        public FlexColor FillColor;

        public FlexFill(bool enable, FPattern pattern, FlexColor backgroundColor, FlexColor fillColor)
        {
            Enable = enable;
            Pattern = pattern;
            BackgroundColor = backgroundColor;
            FillColor = fillColor;
        }

        /// <summary>The default fill switched on or off.</summary>
        public FlexFill(bool enable)
            : this(enable, Default.Pattern, Default.BackgroundColor, Default.FillColor)
        {
        }

        public static bool operator ==(FlexFill a, FlexFill b) => a.Equals(b);
        public static bool operator !=(FlexFill a, FlexFill b) => !a.Equals(b);

        public bool Equals(FlexFill other)
        {
            // All four fields must match, including the colours of a disabled fill.
            return Enable == other.Enable && Pattern == other.Pattern && BackgroundColor == other.BackgroundColor && FillColor == other.FillColor;
        }

        public override bool Equals(object obj) => obj is FlexFill f && Equals(f);
        /// <summary>
        /// &lt;&lt; binds tighter than ^, so the pattern is shifted one bit before the XOR, which
        /// keeps it apart from the Enable bit.
        /// </summary>
        public override int GetHashCode() => (Enable ? 1 : 0) ^ (int) Pattern << 1 ^ BackgroundColor.GetHashCode() ^ FillColor.GetHashCode();
    }

    /// <summary>
    /// How a line is drawn: width (drawing units), pattern and color.
    /// </summary>
    [Serializable]
    public class LineStyle : IEquatable<LineStyle>
    {
        /// <summary>
        /// Width 0, solid pattern, black.
        /// </summary>
        public LineStyle()
            : this(0f, LPattern.Solid, FlexColor.Black)
        {
        }

        public LineStyle(float width, LPattern pattern, FlexColor color)
        {
            Width = width;
            Pattern = pattern;
            Color = color;
        }

        public float Width { get; set; }
        public LPattern Pattern { get; set; }
        public FlexColor Color { get; set; }

        /// <summary>
        /// The copy has its own properties, so changing it leaves the original untouched.
        /// </summary>
        public LineStyle Clone() => new LineStyle(Width, Pattern, Color);

        public bool Equals(LineStyle other)
        {
            // A null argument gives false; widths are compared with float Equals, so two NaN
            // widths count as equal.
            return !ReferenceEquals(other, null) && Width.Equals(other.Width) && Pattern == other.Pattern && Color == other.Color;
        }

        public override bool Equals(object obj) => obj is LineStyle l && Equals(l);
        /// <summary>
        /// Equal styles give equal hashes because the same three values feed both.
        /// </summary>
        public override int GetHashCode() => Width.GetHashCode() ^ (int) Pattern ^ Color.GetHashCode();
    }

    /// <summary>
    /// Alignment of a text block: its placement relative to the anchor.
    /// </summary>
    [Serializable]
    public struct FlexAlignment : IEquatable<FlexAlignment>
    {
        public static readonly FlexAlignment Default = new FlexAlignment(FlexLocation.Default);

        public FlexLocation Alignment;

        public FlexAlignment(FlexLocation alignment)
        {
            Alignment = alignment;
        }

        public static bool operator ==(FlexAlignment a, FlexAlignment b) => a.Equals(b);
        public static bool operator !=(FlexAlignment a, FlexAlignment b) => !a.Equals(b);
        /// <summary>
        /// Equality, the hash and the text all come from the wrapped location alone.
        /// </summary>
        public bool Equals(FlexAlignment other) => Alignment == other.Alignment;
        public override bool Equals(object obj) => obj is FlexAlignment a && Equals(a);
        public override int GetHashCode() => Alignment.GetHashCode();
        public override string ToString() => Alignment.ToString();
    }
}
