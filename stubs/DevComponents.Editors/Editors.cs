// Replacement of the DevComponents.Editors library, written from the Harness parts' callers: the combo item,
// the integer input with its buttons, and the alignment enum.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace DevComponents.Editors
{
    public enum eHorizontalAlignment { Left, Center, Right }

    /// <summary>An entry of a combo box: shows its text.</summary>
    public class ComboItem
    {
        public ComboItem() { }
        public ComboItem(string text) { Text = text; }

        public string Text { get; set; }
        public object Value { get; set; }
        public Image Image { get; set; }
        public override string ToString() => Text ?? "";
    }

    /// <summary>An integer box with bounds, up/down buttons and extra input buttons.</summary>
    public class IntegerInput : NumericUpDown
    {
        public IntegerInput()
        {
            DecimalPlaces = 0;
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
            ButtonCalculator = new InputButtonSettings(this);
            ButtonClear = new InputButtonSettings(this);
            ButtonCustom = new InputButtonSettings(this);
            ButtonCustom2 = new InputButtonSettings(this);
            ButtonDropDown = new InputButtonSettings(this);
            ButtonFreeText = new InputButtonSettings(this);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>A transparent colour (the property grid gives one to its editors) keeps the box's own colour:
        /// the inner text box of NumericUpDown refuses it.</summary>
        public override Color BackColor
        {
            get => base.BackColor;
            set { if (value.A == 255) base.BackColor = value; }
        }

        public InputButtonSettings ButtonCalculator { get; }
        public InputButtonSettings ButtonClear { get; }
        public InputButtonSettings ButtonCustom { get; }
        public InputButtonSettings ButtonCustom2 { get; }
        public InputButtonSettings ButtonDropDown { get; }
        public InputButtonSettings ButtonFreeText { get; }

        public new int Value
        {
            get => (int)base.Value;
            set => base.Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }

        public int MinValue
        {
            get => (int)Minimum;
            set => Minimum = value;
        }

        public int MaxValue
        {
            get => (int)Maximum;
            set => Maximum = value;
        }

        /// <summary>Shows or hides the up/down arrows.</summary>
        public bool ShowUpDown
        {
            get => Controls.Count == 0 || Controls[0].Visible;
            set { if (Controls.Count > 0) Controls[0].Visible = value; }
        }

        public eHorizontalAlignment InputHorizontalAlignment
        {
            get => TextAlign == HorizontalAlignment.Right ? eHorizontalAlignment.Right : TextAlign == HorizontalAlignment.Center ? eHorizontalAlignment.Center : eHorizontalAlignment.Left;
            set => TextAlign = value == eHorizontalAlignment.Right ? HorizontalAlignment.Right : value == eHorizontalAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
        }
    }
}
