// The program's small value editors: a colour picker combo, a font-size spinner and a font-family combo.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Primitives.Editors.ColorPicker
{
    /// <summary>
    /// A drop-down list of the named colours plus "More..." (the colour dialog). <see cref="Color"/> is
    /// <see cref="FlexColor.Invalid"/> when no colour is chosen (e.g. a multi-selection with different colours).
    /// </summary>
    public class ComboBoxColorPicker : ComboBox
    {
        private const string MoreItem = "...";
        private FlexColor _color = FlexColor.Invalid;
        private bool _invalid;
        private bool _updating;

        public ComboBoxColorPicker()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
            foreach (FlexColor c in new[]
            {
                FlexColor.Black, FlexColor.White, FlexColor.Red, FlexColor.Green, FlexColor.Blue, FlexColor.Yellow,
                FlexColor.Pink, FlexColor.Turquoise, FlexColor.DarkRed, FlexColor.DarkBlue, FlexColor.DarkYellow,
                FlexColor.Violet, FlexColor.Teal, FlexColor.Gray25, FlexColor.Gray50, FlexColor.Gray80, FlexColor.SkyBlue,
                FlexColor.Orange, FlexColor.Brown, FlexColor.Indigo
            })
                Items.Add(c);
            Items.Add(MoreItem);
        }

        /// <summary>Raised when the user picks another colour (not when <see cref="Color"/> is set in code).</summary>
        public event EventHandler SelectedColorChanged;

        /// <summary>Raised whenever <see cref="Color"/> changes, by the user or in code.</summary>
        public event EventHandler ColorChanged;

        /// <summary>Lets the colour dialog keep the alpha of the current colour.</summary>
        [DefaultValue(false)]
        public bool AlphaEnabled { get; set; }

        /// <summary>The alpha (0..1) a picked colour gets while <see cref="AlphaEnabled"/> is off.</summary>
        [DefaultValue(1f)]
        public float DisabledAlphaValue { get; set; } = 1f;

        /// <summary>Shows the alpha value beside the colour name.</summary>
        [DefaultValue(false)]
        public bool ShowAlpha { get; set; }

        /// <summary>
        /// The visual style the designer picks for the combo (DevComponents styles); the picker draws its
        /// colour items the same way in every style.
        /// </summary>
        [DefaultValue(DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled)]
        public DevComponents.DotNetBar.eDotNetBarStyle Style { get; set; } = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

        [DefaultValue(false)]
        public bool IsControlInvalid
        {
            get => _invalid;
            set { _invalid = value; Invalidate(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FlexColor Color
        {
            get => _color;
            set
            {
                bool changed = !_color.Equals(value);
                _color = value;
                SelectColorItem();
                if (changed) ColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void SelectColorItem()
        {
            _updating = true;
            try
            {
                if (!_color.IsValid()) { SelectedIndex = -1; return; }
                int i = Items.IndexOf(_color);
                if (i < 0)
                {
                    i = Items.Count - 1;
                    Items.Insert(i, _color);
                }
                SelectedIndex = i;
            }
            finally { _updating = false; }
            Invalidate();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (_updating || SelectedIndex < 0) return;
            FlexColor picked;
            if (Equals(SelectedItem, MoreItem))
            {
                using (var dlg = new ColorDialog { FullOpen = true })
                {
                    if (_color.IsValid()) dlg.Color = _color.ToColor();
                    if (dlg.ShowDialog(FindForm()) != DialogResult.OK) { SelectColorItem(); return; }
                    picked = AlphaEnabled && _color.IsValid() ? new FlexColor(dlg.Color, _color.A) : new FlexColor(dlg.Color);
                }
            }
            else picked = (FlexColor)SelectedItem;
            if (!AlphaEnabled) picked = picked.ChangeAlpha(DisabledAlphaValue);
            if (picked.Equals(_color)) return;
            Color = picked;
            OnSelectedColorChanged(EventArgs.Empty);
        }

        /// <summary>Raises <see cref="SelectedColorChanged"/> (the user picked another colour).</summary>
        protected virtual void OnSelectedColorChanged(EventArgs e)
        {
            SelectedColorChanged?.Invoke(this, e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                object item = Items[e.Index];
                var box = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 24, e.Bounds.Height - 4);
                string text;
                if (item is FlexColor c)
                {
                    using (var b = new SolidBrush(System.Drawing.Color.FromArgb(255, c.ToColor())))
                        e.Graphics.FillRectangle(b, box);
                    e.Graphics.DrawRectangle(Pens.Gray, box);
                    text = c.GetName() + (ShowAlpha ? " (" + c.A255() + ")" : "");
                }
                else text = item.ToString();
                TextRenderer.DrawText(e.Graphics, text, Font, new Point(box.Right + 4, e.Bounds.Y + 1),
                    _invalid ? System.Drawing.Color.Red : e.ForeColor);
            }
            e.DrawFocusRectangle();
        }
    }
}

namespace QUADATO.Harness.Primitives.Editors
{
    /// <summary>A spinner of font sizes in points; 0 (shown empty) means "no common size".</summary>
    public class NumUpDownFontSizePicker : NumericUpDown
    {
        public NumUpDownFontSizePicker()
        {
            DecimalPlaces = 1;
            Increment = 0.5m;
            Minimum = 0;
            Maximum = 500;
        }

        /// <summary>The designer's form: the picker joins the form's components.</summary>
        public NumUpDownFontSizePicker(IContainer container) : this()
        {
            container?.Add(this);
        }

        public event EventHandler FontSizeChanged;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float FontSize
        {
            get => (float)Value;
            set => Value = Math.Max(Minimum, Math.Min(Maximum, (decimal)value));
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            FontSizeChanged?.Invoke(this, e);
        }

        protected override void UpdateEditText()
        {
            if (Value == 0) Text = string.Empty;
            else base.UpdateEditText();
        }
    }

    /// <summary>A drop-down list of the installed font families; "" means "no common font".</summary>
    public class ComboBoxFontPicker : ComboBox
    {
        private bool _invalid;

        public ComboBoxFontPicker()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Items.AddRange(GetFontNames().ToArray());
        }

        /// <summary>The designer's form: the picker joins the form's components.</summary>
        public ComboBoxFontPicker(IContainer container) : this()
        {
            container?.Add(this);
        }

        public event EventHandler SelectedFontChanged;

        [DefaultValue(false)]
        public bool IsControlInvalid
        {
            get => _invalid;
            set { _invalid = value; BackColor = value ? System.Drawing.Color.FromArgb(255, 228, 225) : SystemColors.Window; }
        }

        /// <summary>Names of the installed font families, sorted.</summary>
        public static System.Collections.Generic.List<string> GetFontNames()
        {
            using (var fonts = new InstalledFontCollection())
                return fonts.Families.Select(f => f.Name).OrderBy(n => n, StringComparer.CurrentCultureIgnoreCase).ToList();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FontFamilyName
        {
            get => SelectedItem as string ?? string.Empty;
            set
            {
                if (string.IsNullOrEmpty(value)) { SelectedIndex = -1; return; }
                int i = FindStringExact(value);
                if (i < 0) i = Items.Add(value);
                SelectedIndex = i;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedFontChanged?.Invoke(this, e);
        }
    }
}
