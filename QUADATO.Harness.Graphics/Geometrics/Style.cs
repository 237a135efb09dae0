using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using QUADATO.Harness.Graphics.Utils;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Geometrics
{
    /// <summary>
    /// Which parts of a style are set: a plain diffuse colour or a full material.
    /// </summary>
    [Flags]
    public enum StyleContent
    {
        None = 0,
        Diffuse = 1,
        MATERIAL = 2
    }

    /// <summary>
    /// Look of a scene node: colours, transparency, line/fill patterns, font and textures. Every
    /// change marks the style modified so the plug-in redraws the nodes that use it.
    /// </summary>
    public class Style : BaseIdentifiable, INotifyPropertyChanged, IDisposable
    {
        private FlexColor? _color;
        private float? _alpha;

        public Style() : this(Guid.NewGuid().ToString("N")) { }

        public Style(string name) : this(name, StyleContent.Diffuse) { }

        public Style(string name, StyleContent content)
        {
            Name = name;
            Content = content;
        }

        public Guid ID { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        public StyleContent Content { get; set; }


        public bool IsModified { get; private set; }

        public bool IsSaved { get; set; }

        public bool IsPredefinedStyle { get; set; }

        public LoadContext.LoadingContext LoadingContext { get; set; }

        public FlexColor? Color
        {
            get => _color;
            set { _color = value; RaisePropertyChanged(nameof(Color)); }
        }

        /// <summary>Opacity 0..1 (null: not set, drawn opaque).</summary>
        public float? Alpha
        {
            get => _alpha;
            set { _alpha = value; RaisePropertyChanged(nameof(Alpha)); }
        }

        public FlexColor? LineColor { get; set; }
        public FlexColor? FillColor { get; set; }
        public FlexColor? FontColor { get; set; }
        public Color3? EdgeColor { get; set; }
        public Color3? Diffuse { get; set; }
        public Color3? Ambient { get; set; }
        public Color3? Specular { get; set; }
        public Color3? Emissive { get; set; }
        /// <summary>Reflectivity 0..1 (null: not set).</summary>
        public float? Mirror { get; set; }
        /// <summary>Specular exponent (null: not set).</summary>
        public float? Gloss { get; set; }
        public LPattern? LinePattern { get; set; } = LPattern.Solid;
        public FPattern? FillPattern { get; set; } = FPattern.Solid;
        public EPattern? EdgePattern { get; set; }
        public FlexFont? Font { get; set; }
        public Texture DiffuseTexture { get; set; }
        public Texture BumpTexture { get; set; }
        public Texture EnvTexture { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string name)
        {
            IsModified = true;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public void ClearChanges() => IsModified = false;

        public void ChangeAlpha(float alpha) => Alpha = alpha;

        /// <summary>The style to change: a copy (under a new id) when <paramref name="copy"/>, else this one.</summary>
        private Style Target(bool copy) => copy ? Clone() : this;

        /// <summary>This style (or a copy of it) renamed.</summary>
        public Style ChangeName(string name, bool copy)
        {
            var s = Target(copy);
            s.Name = name;
            s.RaisePropertyChanged(nameof(Name));
            return s;
        }

        public Style ChangeLineColor(Color3 color, bool copy)
        {
            var s = Target(copy);
            s.ChangeLineColor(new FlexColor(color.R, color.G, color.B));
            return s;
        }

        public Style ChangeEdgeColor(Color3 color, bool copy)
        {
            var s = Target(copy);
            s.EdgeColor = color;
            s.RaisePropertyChanged(nameof(EdgeColor));
            return s;
        }

        public Style ChangeDiffuse(Color3 color, bool copy = false)
        {
            var s = Target(copy);
            s.Diffuse = color;
            s.Color = new FlexColor(color.R, color.G, color.B, s.Color?.A ?? 1f);
            return s;
        }

        public Style ChangeAlpha(float alpha, bool copy)
        {
            var s = Target(copy);
            s.Alpha = alpha;
            return s;
        }

        /// <summary>The predefined look of support objects (support planes, lines, points of a design): half transparent grey.</summary>
        public static Style SupportObjects { get; } = new Style("SupportObjects")
        {
            Color = new FlexColor(0.5f, 0.5f, 0.5f),
            Diffuse = new Color3(0.5f, 0.5f, 0.5f),
            LineColor = new FlexColor(0.5f, 0.5f, 0.5f),
            Alpha = 0.5f,
            IsPredefinedStyle = true,
            IsSaved = true
        };

        /// <summary>Colour of the outline drawn round highlighted faces.</summary>
        public Color3? OutlineColor { get; set; }

        /// <summary>Whether the style sets a colour of the faces.</summary>
        public bool HasMainColor => Color.HasValue || Diffuse.HasValue;

        /// <summary>The textures the style uses.</summary>
        public System.Collections.Generic.List<Texture> Textures =>
            new[] { DiffuseTexture, BumpTexture, EnvTexture }.Where(t => t != null).ToList();

        /// <summary>A copy of the style; with <paramref name="sameId"/> it keeps the id (else a new one).</summary>
        public Style CopyStyle(bool sameId)
        {
            var copy = Clone();
            if (sameId)
                copy.ID = ID;
            return copy;
        }

        /// <summary>The look of the dimension helpers of a workdesk view: dark blue lines.</summary>
        public static Style WorkdeskDimensionHelper { get; } = new Style("WorkdeskDimensionHelper")
        {
            Color = new FlexColor(0.1f, 0.2f, 0.6f),
            LineColor = new FlexColor(0.1f, 0.2f, 0.6f),
            IsPredefinedStyle = true
        };

        /// <summary>The look of a selection rectangle drawn in a 3D view: light blue, mostly transparent.</summary>
        public static Style SelectionPlane { get; } = new Style("SelectionPlane")
        {
            Color = new FlexColor(0.6f, 0.8f, 1f),
            Diffuse = new Color3(0.6f, 0.8f, 1f),
            LineColor = new FlexColor(0.2f, 0.4f, 1f),
            Alpha = 0.2f,
            IsPredefinedStyle = true
        };

        /// <summary>The name a material's style goes by (the material's id and version).</summary>
        public static string MaterialStyleName(QUADATO.Harness.Core.Common.GUIDVer material) => material.ToString();

        /// <summary>A key style of a material's name only (to look up the material's style in a style cache).</summary>
        public static Style CreateFromMaterialNameOnly(QUADATO.Harness.Core.Appearance.Material material) =>
            CreateFromMaterialNameOnlyGV(new QUADATO.Harness.Core.Common.GUIDVer(material.Id, material.Version));

        public static Style CreateFromMaterialNameOnlyGV(QUADATO.Harness.Core.Common.GUIDVer material) =>
            new Style(MaterialStyleName(material), StyleContent.MATERIAL);

        /// <summary>
        /// The style of a material: its colours, opacity (1 - transparency), gloss and reflectivity,
        /// starting from <paramref name="template"/> when given; filed in the context's style cache.
        /// </summary>
        public static Style CreateFromMaterial(QUADATO.Harness.Core.Appearance.Material material, Style template = null, LoadContext.LoadingContext context = null)
        {
            var s = template?.Clone() ?? new Style();
            s.Name = MaterialStyleName(new QUADATO.Harness.Core.Common.GUIDVer(material.Id, material.Version));
            s.Content = StyleContent.MATERIAL;
            if (material.Diffuse.HasValue)
            {
                s.Diffuse = material.Diffuse;
                s.Color = new FlexColor(material.Diffuse.Value.R, material.Diffuse.Value.G, material.Diffuse.Value.B);
            }
            s.Ambient = material.Ambient ?? s.Ambient;
            s.Specular = material.Specular ?? s.Specular;
            s.Emissive = material.Emissive ?? s.Emissive;
            if (material.Transparency.HasValue)
                s.Alpha = 1f - material.Transparency.Value;
            s.Gloss = material.SpecularExponent ?? s.Gloss;
            s.Mirror = material.Reflectivity ?? s.Mirror;
            s.LoadingContext = context;
            if (context != null)
                context.StyleCache[s.ID] = s;
            return s;
        }

        public Style ChangeLineColor(FlexColor color)
        {
            LineColor = color;
            RaisePropertyChanged(nameof(LineColor));
            return this;
        }

        public Style ChangeFontColor(FlexColor color)
        {
            FontColor = color;
            RaisePropertyChanged(nameof(FontColor));
            return this;
        }

        public Style ChangeLinePattern(LPattern pattern)
        {
            LinePattern = pattern;
            RaisePropertyChanged(nameof(LinePattern));
            return this;
        }

        /// <summary>A style kept inside the program (not offered to the user among the document's styles).</summary>
        public bool IsInternalStyle { get; set; }

        public Style ChangeFont(FlexFont font)
        {
            Font = font;
            RaisePropertyChanged(nameof(Font));
            return this;
        }

        /// <summary>Sets the font; <paramref name="notify"/> tells whether those watching the style hear of it.</summary>
        public Style ChangeFont(FlexFont font, bool notify)
        {
            Font = font;
            if (notify)
                RaisePropertyChanged(nameof(Font));
            return this;
        }

        /// <summary>
        /// True when both styles draw the same (name and id aside).
        /// </summary>
        public bool IsSimilar(Style other)
        {
            return other != null && Equals(Color, other.Color) && Alpha == other.Alpha && Equals(LineColor, other.LineColor)
                   && Equals(FillColor, other.FillColor) && Equals(Diffuse, other.Diffuse) && LinePattern == other.LinePattern
                   && FillPattern == other.FillPattern && Equals(Font, other.Font);
        }

        public Style Clone()
        {
            var copy = (Style)MemberwiseClone();
            copy.ID = Guid.NewGuid();
            copy.InternalId = 0;
            copy.DisposeImplementation = null;
            copy.PropertyChanged = null;
            return copy;
        }

        /// <summary>
        /// A style named after a material, with the material's colour as diffuse.
        /// </summary>
        public static Style CreateFromMaterial(string materialName, FlexColor color)
        {
            return new Style(materialName, StyleContent.MATERIAL) { Color = color, Diffuse = new Color3(color.R, color.G, color.B), Alpha = color.A };
        }

        public void Write(BinaryWriter w)
        {
            w.Write(ID.ToByteArray());
            w.Write(Name ?? string.Empty);
            w.Write((int)Content);
            WriteColor(w, Color);
            w.Write(Alpha ?? -1f);
            WriteColor(w, LineColor);
            WriteColor(w, FillColor);
            WriteColor(w, FontColor);
            WriteColor(w, Diffuse?.ToFlexColor());
            w.Write(Gloss ?? -1f);
            w.Write(Mirror ?? -1f);
            w.Write(LinePattern.HasValue ? (int)LinePattern.Value : -1);
            w.Write(FillPattern.HasValue ? (int)FillPattern.Value : -1);
            w.Write(EdgePattern.HasValue ? (int)EdgePattern.Value : -1);
            w.Write(Font.HasValue);
            if (Font.HasValue)
            {
                w.Write(Font.Value.FamilyName ?? string.Empty);
                w.Write(Font.Value.Size);
                w.Write(Font.Value.Bold);
                w.Write(Font.Value.Italic);
            }
        }

        public static Style Read(BinaryReader r)
        {
            var s = new Style
            {
                ID = new Guid(r.ReadBytes(16)),
                Name = r.ReadString(),
                Content = (StyleContent)r.ReadInt32(),
                Color = ReadColor(r),
                Alpha = NullIfNegative(r.ReadSingle()),
                LineColor = ReadColor(r),
                FillColor = ReadColor(r),
                FontColor = ReadColor(r)
            };
            var d = ReadColor(r);
            s.Diffuse = d.HasValue ? new Color3(d.Value.R, d.Value.G, d.Value.B) : null;
            s.Gloss = NullIfNegative(r.ReadSingle());
            s.Mirror = NullIfNegative(r.ReadSingle());
            int line = r.ReadInt32();
            s.LinePattern = line < 0 ? null : (LPattern)line;
            int fill = r.ReadInt32();
            s.FillPattern = fill < 0 ? null : (FPattern)fill;
            int edge = r.ReadInt32();
            s.EdgePattern = edge < 0 ? null : (EPattern)edge;
            if (r.ReadBoolean())
                s.Font = new FlexFont(r.ReadString(), r.ReadSingle(), r.ReadBoolean(), r.ReadBoolean());
            s.ClearChanges();
            return s;
        }

        private static float? NullIfNegative(float v) => v < 0f ? null : v;

        private static void WriteColor(BinaryWriter w, FlexColor? c)
        {
            w.Write(c.HasValue);
            if (!c.HasValue)
                return;
            w.Write(c.Value.R);
            w.Write(c.Value.G);
            w.Write(c.Value.B);
            w.Write(c.Value.A);
        }

        private static FlexColor? ReadColor(BinaryReader r)
        {
            return r.ReadBoolean() ? new FlexColor(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle()) : null;
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            DiffuseTexture?.Dispose();
            BumpTexture?.Dispose();
            EnvTexture?.Dispose();
            IsDisposed = true;
            ReleaseInternal();
        }
    }
}
