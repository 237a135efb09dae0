using System;
using System.ComponentModel;
using System.IO;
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
    public class Style : INotifyPropertyChanged, IDisposable
    {
        private FlexColor? _color;
        private float _alpha = 1f;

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

        public long InternalId { get; set; }

        public bool IsCreated => InternalId != 0;

        public bool IsModified { get; private set; }

        public bool IsSaved { get; set; }

        public bool IsPredefinedStyle { get; set; }

        public LoadContext.LoadingContext LoadingContext { get; set; }

        public FlexColor? Color
        {
            get => _color;
            set { _color = value; RaisePropertyChanged(nameof(Color)); }
        }

        public float Alpha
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
        public Color3? Mirror { get; set; }
        public float Gloss { get; set; }
        public LPattern LinePattern { get; set; } = LPattern.Solid;
        public FPattern FillPattern { get; set; } = FPattern.Solid;
        public EPattern EdgePattern { get; set; }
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

        public void ChangeLineColor(FlexColor color)
        {
            LineColor = color;
            RaisePropertyChanged(nameof(LineColor));
        }

        public void ChangeFont(FlexFont font)
        {
            Font = font;
            RaisePropertyChanged(nameof(Font));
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
            w.Write(Alpha);
            WriteColor(w, LineColor);
            WriteColor(w, FillColor);
            WriteColor(w, FontColor);
            WriteColor(w, Diffuse?.ToFlexColor());
            w.Write(Gloss);
            w.Write((int)LinePattern);
            w.Write((int)FillPattern);
            w.Write((int)EdgePattern);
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
                Alpha = r.ReadSingle(),
                LineColor = ReadColor(r),
                FillColor = ReadColor(r),
                FontColor = ReadColor(r)
            };
            var d = ReadColor(r);
            s.Diffuse = d.HasValue ? new Color3(d.Value.R, d.Value.G, d.Value.B) : (Color3?)null;
            s.Gloss = r.ReadSingle();
            s.LinePattern = (LPattern)r.ReadInt32();
            s.FillPattern = (FPattern)r.ReadInt32();
            s.EdgePattern = (EPattern)r.ReadInt32();
            if (r.ReadBoolean())
                s.Font = new FlexFont(r.ReadString(), r.ReadSingle(), r.ReadBoolean(), r.ReadBoolean());
            s.ClearChanges();
            return s;
        }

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
            return r.ReadBoolean() ? new FlexColor(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle()) : (FlexColor?)null;
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            DiffuseTexture?.Dispose();
            BumpTexture?.Dispose();
            EnvTexture?.Dispose();
            IsDisposed = true;
        }
    }
}
