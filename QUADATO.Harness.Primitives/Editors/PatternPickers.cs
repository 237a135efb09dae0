// Drop-down pickers of the styling values of MathLib: line, hatch and fill patterns and the text location.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Primitives.Editors
{
    /// <summary>A drop-down list of enum values drawn by <see cref="DrawValue"/>; no selection stands for "no common value".</summary>
    public abstract class EnumPickerBase<T> : ComboBox where T : struct
    {
        private bool _invalid;

        /// <summary>While set, a change of the picked value raises no ValueChanged (values loaded from code).</summary>
        protected bool Loading { get; set; }

        protected EnumPickerBase(T[] values)
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
            foreach (T v in values) Items.Add(v);
        }

        /// <summary>Raised when the picked value changes.</summary>
        public event EventHandler ValueChanged;

        [DefaultValue(false)]
        public bool IsControlInvalid
        {
            get => _invalid;
            set { _invalid = value; Invalidate(); }
        }

        /// <summary>The picked value; null when none is picked.</summary>
        protected T? PickedValue
        {
            get => SelectedItem is T v ? v : null;
            set => SelectedIndex = value.HasValue ? Items.IndexOf(value.Value) : -1;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!Loading) ValueChanged?.Invoke(this, e);
        }

        protected abstract void DrawValue(Graphics g, Rectangle r, T value, Color fore);

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
                DrawValue(e.Graphics, Rectangle.Inflate(e.Bounds, -3, -2), (T)Items[e.Index], _invalid ? Color.Red : e.ForeColor);
            e.DrawFocusRectangle();
        }
    }
}

namespace QUADATO.Harness.Primitives.Editors.Patterns
{
    using QUADATO.Harness.Primitives.Editors;

    /// <summary>Picks a line pattern; each item shows a line drawn in that pattern.</summary>
    public class ComboBoxPatternLine : EnumPickerBase<LPattern>
    {
        public ComboBoxPatternLine() : base(new[]
        {
            LPattern.Solid, LPattern.LongDash, LPattern.Dashes, LPattern.Phantom, LPattern.Dots, LPattern.Hidden,
            LPattern.FineDashes, LPattern.ThinDashed, LPattern.Center
        })
        {
        }

        /// <summary>The designer's form: the picker joins the form's components.</summary>
        public ComboBoxPatternLine(IContainer container) : this()
        {
            container?.Add(this);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LPattern LinePattern
        {
            get => PickedValue ?? LPattern.None;
            set => PickedValue = value;
        }

        /// <summary>Dash lengths (in line widths) of the patterns the list shows.</summary>
        internal static float[] DashOf(LPattern p)
        {
            switch (p)
            {
                case LPattern.LongDash: return new[] { 12f, 4f };
                case LPattern.Dashes: return new[] { 6f, 3f };
                case LPattern.Phantom: return new[] { 12f, 3f, 2f, 3f, 2f, 3f };
                case LPattern.Dots: return new[] { 1f, 2f };
                case LPattern.Hidden: return new[] { 4f, 3f };
                case LPattern.FineDashes: return new[] { 3f, 2f };
                case LPattern.ThinDashed: return new[] { 2f, 2f };
                case LPattern.Center: return new[] { 12f, 3f, 3f, 3f };
                default: return null;
            }
        }

        protected override void DrawValue(Graphics g, Rectangle r, LPattern value, Color fore)
        {
            using (var pen = new Pen(fore, 1f))
            {
                float[] dash = DashOf(value);
                if (dash != null) pen.DashPattern = dash;
                int y = r.Top + r.Height / 2;
                g.DrawLine(pen, r.Left, y, r.Right, y);
            }
        }
    }

    /// <summary>Picks a hatch pattern of closed areas.</summary>
    public class ComboBoxPatternHatch : EnumPickerBase<HPattern>
    {
        public ComboBoxPatternHatch() : base((HPattern[])Enum.GetValues(typeof(HPattern)))
        {
        }

        /// <summary>The designer's form: the picker joins the form's components.</summary>
        public ComboBoxPatternHatch(IContainer container) : this()
        {
            container?.Add(this);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HPattern HatchPattern
        {
            get => PickedValue ?? HPattern.Undefined;
            set => PickedValue = value;
        }

        protected override void DrawValue(Graphics g, Rectangle r, HPattern value, Color fore)
            => TextRenderer.DrawText(g, value.ToString(), Font, r, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
    }

    /// <summary>Picks a fill pattern; <see cref="FPattern.Invalid"/> shows as no selection.</summary>
    public class ComboBoxPatternFill : EnumPickerBase<FPattern>
    {
        public ComboBoxPatternFill() : base(((FPattern[])Enum.GetValues(typeof(FPattern))).Where(p => p != FPattern.Invalid).ToArray())
        {
        }

        /// <summary>The designer's form: the picker joins the form's components.</summary>
        public ComboBoxPatternFill(IContainer container) : this()
        {
            container?.Add(this);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FPattern FillPattern
        {
            get => PickedValue ?? FPattern.Invalid;
            set => PickedValue = value == FPattern.Invalid ? null : value;
        }

        private static HatchStyle? HatchOf(FPattern p)
        {
            switch (p)
            {
                case FPattern.Hash: return HatchStyle.Cross;
                case FPattern.Cross: return HatchStyle.DiagonalCross;
                case FPattern.Bar: return HatchStyle.Vertical;
                case FPattern.Backslash: case FPattern.Diag135L: case FPattern.Diag135R: return HatchStyle.BackwardDiagonal;
                case FPattern.Slash: case FPattern.Diag45L: case FPattern.Diag45R: return HatchStyle.ForwardDiagonal;
                case FPattern.Colon: return HatchStyle.DottedGrid;
                case FPattern.Diamond: return HatchStyle.SolidDiamond;
                case FPattern.Box: return HatchStyle.LargeGrid;
                case FPattern.HatchVert: return HatchStyle.Vertical;
                case FPattern.Double: return HatchStyle.DarkHorizontal;
                case FPattern.Dash: return HatchStyle.DashedHorizontal;
                case FPattern.SquareDash: return HatchStyle.OutlinedDiamond;
                default: return null;
            }
        }

        protected override void DrawValue(Graphics g, Rectangle r, FPattern value, Color fore)
        {
            var box = new Rectangle(r.Left, r.Top, Math.Min(40, r.Width), r.Height);
            HatchStyle? h = HatchOf(value);
            using (Brush b = h.HasValue ? new HatchBrush(h.Value, fore, BackColor) : new SolidBrush(fore))
                g.FillRectangle(b, box);
            TextRenderer.DrawText(g, value.ToString(), Font, new Rectangle(box.Right + 4, r.Top, r.Width - box.Width - 4, r.Height), fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}

namespace QUADATO.Harness.Primitives.Editors.TextAlignment
{
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Primitives.Editors;

    /// <summary>
    /// Picks where a text stands: left/center/right by top/center/bottom. <see cref="FlexLocation.Invalid"/> shows as no
    /// selection. As a property editor (IPropertyBarControl) it edits FlexLocation values: objects with different values
    /// show no selection, and their values stay until the user picks one.
    /// </summary>
    public class ComboBoxLocationPicker : EnumPickerBase<ComboBoxLocationPicker.Place>, IPropertyBarControl
    {
        /// <summary>The nine places of the list, row by row.</summary>
        public enum Place { TopLeft, TopCenter, TopRight, CenterLeft, CenterCenter, CenterRight, BottomLeft, BottomCenter, BottomRight }

        private static readonly TxtHLocation[] H = { TxtHLocation.Left, TxtHLocation.Center, TxtHLocation.Right };
        private static readonly TxtVLocation[] V = { TxtVLocation.Top, TxtVLocation.Center, TxtVLocation.Bottom };

        public ComboBoxLocationPicker() : base((Place[])Enum.GetValues(typeof(Place)))
        {
        }

        /// <summary>The look the list follows (the program's style manager, or a fixed one).</summary>
        public DevComponents.DotNetBar.eDotNetBarStyle Style { get; set; }

        /// <summary>The designer's form: the picker joins the form's components.</summary>
        public ComboBoxLocationPicker(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>Shows the location without letting the user change it.</summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get => !Enabled;
            set => Enabled = !value;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FlexLocation FLocation
        {
            get
            {
                Place? p = PickedValue;
                return p.HasValue ? new FlexLocation(H[(int)p.Value % 3], V[(int)p.Value / 3]) : FlexLocation.Invalid;
            }
            set
            {
                int h = Array.IndexOf(H, value.HLocation), v = Array.IndexOf(V, value.VLocation);
                PickedValue = h < 0 || v < 0 ? null : (Place)(v * 3 + h);
            }
        }

        /// <summary>The location the edited objects share, or Invalid when they differ (or there are none).</summary>
        protected static FlexLocation CommonLocation(System.Collections.Generic.IEnumerable<FlexLocation> values)
        {
            FlexLocation[] all = values.ToArray();
            return all.Length > 0 && all.All(l => l == all[0]) ? all[0] : FlexLocation.Invalid;
        }

        public virtual void SetValue(object[] vals, object[] senders)
        {
            Loading = true;
            try { FLocation = CommonLocation((vals ?? new object[0]).OfType<FlexLocation>()); }
            finally { Loading = false; }
        }

        /// <summary>The picked location; with none picked, the object's own value.</summary>
        public virtual object PrepareValueForSetToObj(object valueinObj)
        {
            FlexLocation picked = FLocation;
            return picked.IsValid ? picked : valueinObj;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TxtHLocation HorizontalLocation => FLocation.HLocation;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TxtVLocation VerticalLocation => FLocation.VLocation;

        protected override void DrawValue(Graphics g, Rectangle r, Place value, Color fore)
        {
            // A small page with a bar where the text stands, then the place's name.
            var page = new Rectangle(r.Left, r.Top, 18, r.Height);
            g.DrawRectangle(SystemPens.ControlDark, page);
            int col = (int)value % 3, row = (int)value / 3;
            using (var b = new SolidBrush(fore))
                g.FillRectangle(b, page.Left + 2 + col * 5, page.Top + 2 + row * Math.Max(1, (page.Height - 4) / 3), 4, 2);
            TextRenderer.DrawText(g, H[col] + " / " + V[row], Font, new Rectangle(page.Right + 4, r.Top, r.Width - page.Width - 4, r.Height), fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }

    /// <summary>Edits FlexAlignment values (a text block's placement at its anchor) with the nine places of <see cref="ComboBoxLocationPicker"/>.</summary>
    public class AlignmentPicker : ComboBoxLocationPicker
    {
        public override void SetValue(object[] vals, object[] senders)
        {
            Loading = true;
            try { FLocation = CommonLocation((vals ?? new object[0]).OfType<FlexAlignment>().Select(a => a.Alignment)); }
            finally { Loading = false; }
        }

        /// <summary>The picked alignment; with none picked, the object's own value.</summary>
        public override object PrepareValueForSetToObj(object valueinObj)
        {
            FlexLocation picked = FLocation;
            return picked.IsValid ? new FlexAlignment(picked) : valueinObj;
        }
    }

    /// <summary>
    /// Edits FlexSpacing values (line spacing as a factor of the font height): a list of the usual factors; a factor
    /// the objects hold that the list lacks is added. Objects with different factors show no selection.
    /// </summary>
    public class TextSpacingPicker : ComboBox, IPropertyBarControl
    {
        private static readonly float[] Usual = { 1f, 1.15f, 1.5f, 2f, 2.5f, 3f };
        private bool _loading;

        public TextSpacingPicker()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (float f in Usual) Items.Add(f);
            FormatString = "0.##";
            FormattingEnabled = true;
        }

        public event EventHandler ValueChanged;

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get => !Enabled;
            set => Enabled = !value;
        }

        /// <summary>The picked spacing; Invalid when none is picked.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FlexSpacing Spacing
        {
            get => SelectedItem is float f ? new FlexSpacing(f) : FlexSpacing.Invalid;
            set
            {
                if (!value.IsValid) { SelectedIndex = -1; return; }
                int i = Items.IndexOf(value.Spacing);
                if (i < 0) i = Items.Add(value.Spacing);
                SelectedIndex = i;
            }
        }

        public void SetValue(object[] vals, object[] senders)
        {
            FlexSpacing[] all = (vals ?? new object[0]).OfType<FlexSpacing>().ToArray();
            _loading = true;
            try { Spacing = all.Length > 0 && all.All(v => v == all[0]) ? all[0] : FlexSpacing.Invalid; }
            finally { _loading = false; }
        }

        /// <summary>The picked spacing; with none picked, the object's own value.</summary>
        public object PrepareValueForSetToObj(object valueinObj)
        {
            FlexSpacing picked = Spacing;
            return picked.IsValid ? picked : valueinObj;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!_loading) ValueChanged?.Invoke(this, e);
        }
    }
}
