using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.MathLib.Styling
{
    /// <summary>
    /// An RGBA color with float components in [0, 1]. <see cref="Invalid"/> (all components NaN) means "no color"
    /// (e.g. "use the default"). The named colors are the colors of the classic office palette.
    /// </summary>
    [Serializable]
    public struct FlexColor : IEquatable<FlexColor>
    {
        public float R;
        public float G;
        public float B;
        public float A;

        /// <summary>The texture the colour paints with (022's graphics plug-in: InsertTexture), null for a plain colour.</summary>
        [System.Runtime.Serialization.OptionalField]
        public string TextureName;

        /// <summary>The image of that texture.</summary>
        [System.Runtime.Serialization.OptionalField]
        public string ImageName;

        public static readonly FlexColor Invalid = new FlexColor(float.NaN, float.NaN, float.NaN, float.NaN);
        /// <summary>Transparent black, all components 0.</summary>
        public static readonly FlexColor Zero = new FlexColor(0f, 0f, 0f, 0f);

        public static readonly FlexColor Black = FromHex(0x000000);
        public static readonly FlexColor White = FromHex(0xFFFFFF);
        public static readonly FlexColor Red = FromHex(0xFF0000);
        public static readonly FlexColor Green = FromHex(0x008000);
        public static readonly FlexColor Blue = FromHex(0x0000FF);
        public static readonly FlexColor Yellow = FromHex(0xFFFF00);
        public static readonly FlexColor Pink = FromHex(0xFF00FF);
        public static readonly FlexColor Turquoise = FromHex(0x00FFFF);
        public static readonly FlexColor DarkRed = FromHex(0x800000);
        public static readonly FlexColor DarkBlue = FromHex(0x000080);
        public static readonly FlexColor DarkYellow = FromHex(0x808000);
        public static readonly FlexColor Violet = FromHex(0x800080);
        public static readonly FlexColor Teal = FromHex(0x008080);
        public static readonly FlexColor Gray20 = FromHex(0xCCCCCC);
        public static readonly FlexColor Gray25 = FromHex(0xC0C0C0);
        public static readonly FlexColor Gray40 = FromHex(0x969696);
        public static readonly FlexColor Gray50 = FromHex(0x808080);
        public static readonly FlexColor Gray80 = FromHex(0x333333);
        public static readonly FlexColor SkyBlue = FromHex(0x00CCFF);
        public static readonly FlexColor LightTurquoise = FromHex(0xCCFFFF);
        public static readonly FlexColor LightGreen = FromHex(0xCCFFCC);
        public static readonly FlexColor LightYellow = FromHex(0xFFFF99);
        public static readonly FlexColor PaleBlue = FromHex(0x99CCFF);
        public static readonly FlexColor Rose = FromHex(0xFF99CC);
        public static readonly FlexColor Lavender = FromHex(0xCC99FF);
        public static readonly FlexColor Tan = FromHex(0xFFCC99);
        public static readonly FlexColor LightBlue = FromHex(0x3366FF);
        public static readonly FlexColor Aqua = FromHex(0x33CCCC);
        public static readonly FlexColor Lime = FromHex(0x99CC00);
        public static readonly FlexColor Gold = FromHex(0xFFCC00);
        public static readonly FlexColor LightOrange = FromHex(0xFF9900);
        public static readonly FlexColor Orange = FromHex(0xFF6600);
        public static readonly FlexColor BlueGray = FromHex(0x666699);
        public static readonly FlexColor SeaGreen = FromHex(0x339966);
        public static readonly FlexColor Brown = FromHex(0x993300);
        public static readonly FlexColor Indigo = FromHex(0x333399);

        private static readonly Dictionary<string, FlexColor> Named = new Dictionary<string, FlexColor>(StringComparer.OrdinalIgnoreCase)
        {
            {"Black", Black}, {"White", White}, {"Red", Red}, {"Green", Green}, {"Blue", Blue}, {"Yellow", Yellow},
            {"Pink", Pink}, {"Turquoise", Turquoise}, {"DarkRed", DarkRed}, {"DarkBlue", DarkBlue},
            {"DarkYellow", DarkYellow}, {"Violet", Violet}, {"Teal", Teal}, {"Gray20", Gray20}, {"Gray25", Gray25},
            {"Gray40", Gray40}, {"Gray50", Gray50}, {"Gray80", Gray80}, {"SkyBlue", SkyBlue},
            {"LightTurquoise", LightTurquoise}, {"LightGreen", LightGreen}, {"LightYellow", LightYellow},
            {"PaleBlue", PaleBlue}, {"Rose", Rose}, {"Lavender", Lavender}, {"Tan", Tan}, {"LightBlue", LightBlue},
            {"Aqua", Aqua}, {"Lime", Lime}, {"Gold", Gold}, {"LightOrange", LightOrange}, {"Orange", Orange},
            {"BlueGray", BlueGray}, {"SeaGreen", SeaGreen}, {"Brown", Brown}, {"Indigo", Indigo}
        };

        /// <summary>Components in [0, 1].</summary>
        public FlexColor(float r, float g, float b, float a = 1f)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        /// <summary>A colour that paints with a texture: white, modulated by the texture's image.</summary>
        public FlexColor(string textureName, string imageName)
            : this(1f, 1f, 1f, 1f)
        {
            TextureName = textureName;
            ImageName = imageName;
        }

        /// <summary>Components in [0, 255].</summary>
        public FlexColor(int r, int g, int b, int a = 255)
            : this(r / 255f, g / 255f, b / 255f, a / 255f)
        {
        }

        /// <summary>From a packed ARGB value (as <see cref="Color.ToArgb"/>); a zero alpha byte counts as opaque.</summary>
        public FlexColor(int argb)
            : this(Color.FromArgb(argb))
        {
            if (((argb >> 24) & 0xFF) == 0)
                A = 1f;
        }

        public FlexColor(Color c)
            : this(c.R, c.G, c.B, c.A)
        {
        }

        public FlexColor(FlexColor c)
            : this(c.R, c.G, c.B, c.A)
        {
        }

        /// <summary>The color <paramref name="c"/> with alpha <paramref name="alpha"/>.</summary>
        public FlexColor(FlexColor c, float alpha)
            : this(c.R, c.G, c.B, alpha)
        {
        }

        public FlexColor(Color c, float alpha)
            : this(c.R / 255f, c.G / 255f, c.B / 255f, alpha)
        {
        }

        public bool IsValid()
        {
            return MathUtils.IsFinite(R) && MathUtils.IsFinite(G) && MathUtils.IsFinite(B) && MathUtils.IsFinite(A);
        }

        public Color ToColor()
        {
            if (!IsValid())
                return Color.Empty;
            return Color.FromArgb(ToByte(A), ToByte(R), ToByte(G), ToByte(B));
        }

        public int ToArgb() => ToColor().ToArgb();

        /// <summary>The GDI+ color (<see cref="System.Drawing.Color.Empty"/> when invalid).</summary>
        public Color Color => ToColor();

        /// <summary>True for a valid, not fully transparent color.</summary>
        public bool HasColor() => IsValid() && A > 0;

        /// <summary>Relative luminance in [0, 1] (Rec. 709 weights of the components).</summary>
        public float Luminance => 0.2126f * R + 0.7152f * G + 0.0722f * B;

        /// <summary>The palette name when the color is one of the named colors, else its hex text.</summary>
        public string GetName() => TryGetColorCode(this, out string name) ? name : ToHex();

        /// <summary>The color with alpha <paramref name="alpha"/> (0-1).</summary>
        public FlexColor ChangeAlpha(float alpha) => new FlexColor(R, G, B, alpha);

        /// <summary>
        /// The color to draw with on <paramref name="background"/>: black on a dark background becomes white and white
        /// on a light background becomes black; any other color stays.
        /// </summary>
        public FlexColor CreateInvertedIfRequired(FlexColor background)
        {
            if (!IsValid() || !background.IsValid())
                return this;
            bool darkBackground = background.Luminance < 0.5f;
            if (darkBackground && ToByte(R) == 0 && ToByte(G) == 0 && ToByte(B) == 0)
                return new FlexColor(1f, 1f, 1f, A);
            if (!darkBackground && ToByte(R) == 255 && ToByte(G) == 255 && ToByte(B) == 255)
                return new FlexColor(0f, 0f, 0f, A);
            return this;
        }

        /// <summary>Components as 0-255 integers.</summary>
        public int R255() => ToByte(R);
        public int G255() => ToByte(G);
        public int B255() => ToByte(B);
        public int A255() => ToByte(A);

        /// <summary>The color without its alpha.</summary>
        public Color3 ToColor3() => new Color3(R, G, B);

        /// <summary>"(r=R g=G b=B)" with invariant float components (the renderer's color text; alpha left out).</summary>
        public string ColorToString() => ToColor3().ColorToString();

        /// <summary>"#RRGGBB", or "#AARRGGBB" when not opaque.</summary>
        public string ToHex()
        {
            if (ToByte(A) == 255)
                return string.Format("#{0:X2}{1:X2}{2:X2}", ToByte(R), ToByte(G), ToByte(B));
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", ToByte(A), ToByte(R), ToByte(G), ToByte(B));
        }

        /// <summary>"r;g;b;a" with invariant float components, read back by <see cref="ParseFloatStr"/>.</summary>
        public string ToFloatStr()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3}", R, G, B, A);
        }

        public static FlexColor FromRGB255(int r, int g, int b)
        {
            return new FlexColor(r, g, b, 255);
        }

        public static FlexColor FromRGB255(int r, int g, int b, int a)
        {
            return new FlexColor(r, g, b, a);
        }

        /// <summary>Parses "#RRGGBB", "#AARRGGBB" (the '#' optional); <see cref="Invalid"/> when the text is none.</summary>
        public static FlexColor ParseHexStr(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return Invalid;
            s = s.Trim().TrimStart('#');
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                s = s.Substring(2);
            if ((s.Length != 6 && s.Length != 8) || !uint.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v))
                return Invalid;
            int a = s.Length == 8 ? (int) (v >> 24) & 0xFF : 255;
            return new FlexColor((int) (v >> 16) & 0xFF, (int) (v >> 8) & 0xFF, (int) v & 0xFF, a);
        }

        /// <summary>A palette name ("Gray40") or a System.Drawing color name; <see cref="Invalid"/> when unknown.</summary>
        public static FlexColor ParseNameStr(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return Invalid;
            s = s.Trim();
            if (Named.TryGetValue(s.Replace(" ", "").Replace("-", "").Replace("%", ""), out FlexColor named))
                return new FlexColor(named);
            Color c = Color.FromName(s);
            return c.IsKnownColor ? new FlexColor(c) : Invalid;
        }

        /// <summary>Parses "r;g;b[;a]" with float components in [0, 1]; <see cref="Invalid"/> when malformed.</summary>
        public static FlexColor ParseFloatStr(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return Invalid;
            var parts = s.Split(new[] {';', ' '}, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 3 || parts.Length > 4)
                return Invalid;
            var f = new float[4] {0, 0, 0, 1};
            for (int i = 0; i < parts.Length; i++)
                if (!float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out f[i]))
                    return Invalid;
            return new FlexColor(f[0], f[1], f[2], f[3]);
        }

        /// <summary>The palette name of a color equal to <paramref name="c"/> (alpha ignored).</summary>
        public static bool TryGetColorCode(FlexColor c, out string code)
        {
            code = null;
            if (!c.IsValid())
                return false;
            foreach (var kv in Named)
                if (kv.Value.ToByte(kv.Value.R) == c.ToByte(c.R) && kv.Value.ToByte(kv.Value.G) == c.ToByte(c.G) &&
                    kv.Value.ToByte(kv.Value.B) == c.ToByte(c.B))
                {
                    code = kv.Key;
                    return true;
                }
            return false;
        }

        public static implicit operator Color(FlexColor c) => c.ToColor();
        public static implicit operator FlexColor(Color c) => new FlexColor(c);

        public static bool operator ==(FlexColor a, FlexColor b) => a.Equals(b);
        public static bool operator !=(FlexColor a, FlexColor b) => !a.Equals(b);

        /// <summary>Equal components (and the same texture); two invalid colors are equal.</summary>
        public bool Equals(FlexColor other)
        {
            return R.Equals(other.R) && G.Equals(other.G) && B.Equals(other.B) && A.Equals(other.A) && TextureName == other.TextureName;
        }

        public override bool Equals(object obj) => obj is FlexColor c && Equals(c);

        public override int GetHashCode()
        {
            unchecked
            {
                return ((R.GetHashCode() * 397 ^ G.GetHashCode()) * 397 ^ B.GetHashCode()) * 397 ^ A.GetHashCode();
            }
        }

        public override string ToString() => IsValid() ? ToHex() : "Invalid";

        /// <summary>
        /// The color's hex text; with <paramref name="withAlpha"/> always "#AARRGGBB" (alpha included even when
        /// opaque), else "#RRGGBB" (alpha left out). "Invalid" for an invalid color.
        /// </summary>
        public string ToString(bool withAlpha)
        {
            if (!IsValid())
                return "Invalid";
            if (withAlpha)
                return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", ToByte(A), ToByte(R), ToByte(G), ToByte(B));
            return string.Format("#{0:X2}{1:X2}{2:X2}", ToByte(R), ToByte(G), ToByte(B));
        }

        private static FlexColor FromHex(int rgb) => new FlexColor((rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF, 255);

        private byte ToByte(float f) => (byte) Math.Round(MathUtils.Clamp(float.IsNaN(f) ? 0 : f, 0, 1) * 255);
    }

    /// <summary>
    /// An RGB color with float components in [0, 1] (no alpha).
    /// </summary>
    [Serializable]
    public struct Color3
    {
        public float R;
        public float G;
        public float B;

        public Color3(float r, float g, float b)
        {
            R = r;
            G = g;
            B = b;
        }

        public FlexColor ToFlexColor() => new FlexColor(R, G, B, 1f);

        /// <summary>"(r=R g=G b=B)" with invariant float components (the renderer's color text).</summary>
        public string ColorToString() => string.Format(CultureInfo.InvariantCulture, "(r={0} g={1} b={2})", R, G, B);

        public static implicit operator FlexColor(Color3 c) => c.ToFlexColor();
        public static implicit operator Color3(FlexColor c) => c.ToColor3();

        public static bool operator ==(Color3 a, Color3 b) => a.R.Equals(b.R) && a.G.Equals(b.G) && a.B.Equals(b.B);
        public static bool operator !=(Color3 a, Color3 b) => !(a == b);

        /// <summary>An optional color compared with a color: equal RGB (alpha ignored); no color equals no color.</summary>
        public static bool operator ==(Color3? a, FlexColor b) => a.HasValue && a.Value == b.ToColor3();

        public static bool operator !=(Color3? a, FlexColor b) => !(a == b);
        public override bool Equals(object obj) => obj is Color3 c && this == c;
        public override int GetHashCode() => (R.GetHashCode() * 397 ^ G.GetHashCode()) * 397 ^ B.GetHashCode();

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0};{1};{2}", R, G, B);
    }

    /// <summary>
    /// A wire or stripe coloring: a major (base) color and a minor (stripe) color, the minor one optional.
    /// </summary>
    [Serializable]
    public class FlexMultiColor : IEquatable<FlexMultiColor>
    {
        public static readonly FlexMultiColor Invalid = new FlexMultiColor(FlexColor.Invalid, FlexColor.Invalid);

        public FlexColor Major { get; set; }
        public FlexColor Minor { get; set; }

        public FlexMultiColor()
            : this(FlexColor.Invalid, FlexColor.Invalid)
        {
        }

        public FlexMultiColor(FlexColor major)
            : this(major, FlexColor.Invalid)
        {
        }

        public FlexMultiColor(FlexColor major, FlexColor minor)
        {
            Major = major;
            Minor = minor;
        }

        public bool IsValid() => Major.IsValid();

        /// <summary>A single color as a coloring without stripe.</summary>
        public static implicit operator FlexMultiColor(FlexColor c) => new FlexMultiColor(c);

        /// <summary>The major (base) color.</summary>
        public static implicit operator FlexColor(FlexMultiColor c) => ReferenceEquals(c, null) ? FlexColor.Invalid : c.Major;

        public bool HasMinor => Minor.IsValid();

        /// <summary>Both colors with alpha <paramref name="alpha"/>.</summary>
        public FlexMultiColor ChangeAlpha(float alpha) => new FlexMultiColor(Major.ChangeAlpha(alpha), Minor.ChangeAlpha(alpha));

        public bool Equals(FlexMultiColor other) => !ReferenceEquals(other, null) && Major == other.Major && Minor == other.Minor;
        public override bool Equals(object obj) => obj is FlexMultiColor c && Equals(c);
        public override int GetHashCode() => Major.GetHashCode() * 397 ^ Minor.GetHashCode();
        public override string ToString() => HasMinor ? Major + "/" + Minor : Convert.ToString(Major);
    }
}
