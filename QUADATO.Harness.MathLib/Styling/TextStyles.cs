using System;
using System.Drawing;
using System.Globalization;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.MathLib.Styling
{
    /// <summary>
    /// Unit of a <see cref="FlexFont"/> size. Callers also spell: CENTIMETER, INCH, POINT, PIXEL (upper case).
    /// </summary>
    public enum FontSizeUnit
    {
        /// <summary>Millimeters of the drawing (callers also spell it FS_Millimeter, MM).</summary>
        Millimeter,
        /// <summary>Millimeters of the 3D model (callers spell it MM3D; 022's renderer maps it apart from MM).</summary>
        Millimeter3D,
        Centimeter,
        Inch,
        /// <summary>Typographic points (1/72 inch).</summary>
        Point,
        /// <summary>Screen pixels.</summary>
        Pixel,
        /// <summary>Percent of the default size.</summary>
        Percent
    }

    /// <summary>Horizontal placement of a text relative to its anchor.</summary>
    public enum TxtHLocation
    {
        // The numbers are those of the API's ApiTextAlignment/ApiTextHorizontalAlign/ApiTextHorizontalLocation
        // (018 converts by cast).
        Left = 0,
        /// <summary>Centered (callers also spell it Middle, CENTER).</summary>
        Center = 1,
        Right = 2,
        None = 3,
        /// <summary>Outside the object the text belongs to.</summary>
        Outside = 4
    }

    /// <summary>Vertical placement of a text relative to its anchor.</summary>
    public enum TxtVLocation
    {
        // The numbers are those of the API's ApiTextVerticalAlign/ApiTextVerticalLocation (018 converts by cast).
        /// <summary>(callers also spell it BOTTOM)</summary>
        Bottom = 0,
        /// <summary>Centered (callers also spell it Middle, CENTER).</summary>
        Center = 1,
        /// <summary>(callers also spell it TOP)</summary>
        Top = 2,
        /// <summary>(callers also spell it NONE)</summary>
        None = 3,
        /// <summary>On the base line of the text.</summary>
        Baseline = 4,
        /// <summary>Half way between base line and top of the capitals.</summary>
        MiddleBaseline = 5
    }

    /// <summary>
    /// A font: family, size in a <see cref="FontSizeUnit"/>, style flags and a width factor.
    /// </summary>
    [Serializable]
    public struct FlexFont : IEquatable<FlexFont>
    {
        public static readonly FlexFont Default = new FlexFont("Arial", 3.5f) {Unit = FontSizeUnit.Millimeter};
        public static readonly FlexFont Invalid = new FlexFont(null, float.NaN);

        public string FamilyName { get; set; }
        public float Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underlined { get; set; }
        public FontSizeUnit Unit { get; set; }
        /// <summary>Horizontal stretch of the characters, 1 for normal width.</summary>
        public float WidthFactor { get; set; } = 1f;

        /// <summary>Same as <see cref="FamilyName"/>.</summary>
        public string Name
        {
            get => FamilyName;
            set => FamilyName = value;
        }

        public FlexFont()
            : this(Default)
        {
        }

        public FlexFont(string familyName, float size, bool bold = false, bool italic = false, bool underlined = false)
        {
            WidthFactor = 1f;
            FamilyName = familyName;
            Size = size;
            Bold = bold;
            Italic = italic;
            Underlined = underlined;
            Unit = FontSizeUnit.Point;
        }

        /// <summary>A copy of <paramref name="font"/>.</summary>
        public FlexFont(FlexFont font)
        {
            FamilyName = font.FamilyName;
            Size = font.Size;
            Bold = font.Bold;
            Italic = font.Italic;
            Underlined = font.Underlined;
            Unit = font.Unit;
            WidthFactor = font.WidthFactor;
        }

        /// <summary>From a GDI+ font; the size is taken in points.</summary>
        public FlexFont(Font font)
            : this(font.FontFamily.Name, font.SizeInPoints, font.Bold, font.Italic, font.Underline)
        {
        }

        public bool IsValid() => !string.IsNullOrEmpty(FamilyName) && MathUtils.IsFinite(Size) && Size > 0;

        public FontStyle Style => (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0) | (Underlined ? FontStyle.Underline : 0);

        /// <summary>A GDI+ font of this family and style; the size is taken as points.</summary>
        public Font ToFont() => new Font(FamilyName, Size, Style, GraphicsUnit.Point);

        public Font GetFont() => ToFont();

        /// <summary>The same font in another size.</summary>
        public FlexFont ChangeSize(float size) => new FlexFont(this) {Size = size};

        /// <summary>The same font, bold or not.</summary>
        public FlexFont ChangeBold(bool bold) => new FlexFont(this) {Bold = bold};

        /// <summary>The same font, italic or not.</summary>
        public FlexFont ChangeItalic(bool italic) => new FlexFont(this) {Italic = italic};

        /// <summary>The same font, underlined or not.</summary>
        public FlexFont ChangeUnderlined(bool underlined) => new FlexFont(this) {Underlined = underlined};

        /// <summary>The same font in another family.</summary>
        public FlexFont ChangeFamilyName(string familyName) => new FlexFont(this) {FamilyName = familyName};

        public bool Equals(FlexFont other)
        {
            return FamilyName == other.FamilyName && Size.Equals(other.Size) &&
                   Bold == other.Bold && Italic == other.Italic && Underlined == other.Underlined &&
                   Unit == other.Unit && WidthFactor.Equals(other.WidthFactor);
        }

        public override bool Equals(object obj) => obj is FlexFont f && Equals(f);
        public override int GetHashCode() => ((FamilyName?.GetHashCode() ?? 0) * 397) ^ Size.GetHashCode() ^ (int) Style;

        public static bool operator ==(FlexFont a, FlexFont b) => a.Equals(b);
        public static bool operator !=(FlexFont a, FlexFont b) => !a.Equals(b);

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}, {1} {2}{3}{4}{5}", FamilyName, Size, Unit,
                                 Bold ? ", bold" : "", Italic ? ", italic" : "", Underlined ? ", underlined" : "");
        }
    }

    /// <summary>
    /// Where a text sits relative to its anchor point.
    /// </summary>
    [Serializable]
    public struct FlexLocation : IEquatable<FlexLocation>
    {
        public static readonly FlexLocation Default = new FlexLocation(TxtHLocation.Left, TxtVLocation.Bottom);
        public static readonly FlexLocation Invalid = new FlexLocation(TxtHLocation.None, TxtVLocation.None);

        public TxtHLocation HLocation;
        public TxtVLocation VLocation;

        public FlexLocation(TxtHLocation h, TxtVLocation v)
        {
            HLocation = h;
            VLocation = v;
        }

        public TxtHLocation HorizontalLocation
        {
            get => HLocation;
            set => HLocation = value;
        }

        public TxtVLocation VerticalLocation
        {
            get => VLocation;
            set => VLocation = value;
        }

        public bool IsValid => HLocation != TxtHLocation.None && VLocation != TxtVLocation.None;

        public static bool operator ==(FlexLocation a, FlexLocation b) => a.Equals(b);
        public static bool operator !=(FlexLocation a, FlexLocation b) => !a.Equals(b);
        public bool Equals(FlexLocation other) => HLocation == other.HLocation && VLocation == other.VLocation;
        public override bool Equals(object obj) => obj is FlexLocation l && Equals(l);
        public override int GetHashCode() => (int) HLocation * 16 + (int) VLocation;
        public override string ToString() => HLocation + "/" + VLocation;
    }

    /// <summary>
    /// Line spacing of a text as a factor of the font height.
    /// </summary>
    [Serializable]
    public struct FlexSpacing : IEquatable<FlexSpacing>
    {
        public static readonly FlexSpacing Default = new FlexSpacing(1f);
        public static readonly FlexSpacing Invalid = new FlexSpacing(float.NaN);

        /// <summary>The factor (1 = single spacing).</summary>
        public float Spacing;

        public FlexSpacing(float spacing)
        {
            Spacing = spacing;
        }

        public bool IsValid => MathUtils.IsFinite(Spacing) && Spacing > 0;

        public static bool operator ==(FlexSpacing a, FlexSpacing b) => a.Equals(b);
        public static bool operator !=(FlexSpacing a, FlexSpacing b) => !a.Equals(b);
        public bool Equals(FlexSpacing other) => Spacing.Equals(other.Spacing);
        public override bool Equals(object obj) => obj is FlexSpacing s && Equals(s);
        public override int GetHashCode() => Spacing.GetHashCode();
        public override string ToString() => Spacing.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// How a text is drawn: placement, font, color and line spacing.
    /// </summary>
    [Serializable]
    public class TextStyle : IEquatable<TextStyle>
    {
        public FlexLocation Location { get; set; }

        /// <summary>A field, so callers set the font's parts in place (019 TableEditor: TextFont.Size = ...).</summary>
        public FlexFont TextFont;

        /// <summary>Same as <see cref="TextFont"/>.</summary>
        public FlexFont Font
        {
            get => TextFont;
            set => TextFont = value;
        }

        public FlexColor Color { get; set; }
        public FlexSpacing Spacing { get; set; }

        public TextStyle()
            : this(FlexLocation.Default, FlexFont.Default, FlexColor.Black, FlexSpacing.Default)
        {
        }

        public TextStyle(FlexLocation location, FlexFont font, FlexColor color, FlexSpacing spacing)
        {
            Location = location;
            TextFont = font;
            Color = color;
            Spacing = spacing;
        }

        public TextStyle(FlexLocation location, FlexFont font, FlexColor color)
            : this(location, font, color, FlexSpacing.Default)
        {
        }

        public TxtHLocation HLocation
        {
            get => Location.HLocation;
            set => Location = new FlexLocation(value, Location.VLocation);
        }

        public TxtVLocation VLocation
        {
            get => Location.VLocation;
            set => Location = new FlexLocation(Location.HLocation, value);
        }
        public FlexColor TextColor => Color;

        public TextStyle Clone() => new TextStyle(Location, TextFont, Color, Spacing);

        public bool Equals(TextStyle other)
        {
            return !ReferenceEquals(other, null) && Location == other.Location && TextFont == other.TextFont &&
                   Color == other.Color && Spacing == other.Spacing;
        }

        public override bool Equals(object obj) => obj is TextStyle t && Equals(t);
        public override int GetHashCode() => Location.GetHashCode() ^ TextFont.GetHashCode() ^ Color.GetHashCode();
    }
}
