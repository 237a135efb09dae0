// The property editor: a text box that shows one 020 Property (value with its unit) and parses what the user types
// back into it (Enter, leaving the box, or UpdateValue), refusing zero or negative values where they are not allowed.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.Primitives.Editors.PropertyEditors
{
    public class BasePropEdit : TextBoxStd
    {
        private Property _property;
        private bool _edited;
        private bool _showing;

        /// <summary>Raised after a typed value was taken into <see cref="Property"/>.</summary>
        public event EventHandler ValueChanged;

        /// <summary>The edited property; setting it shows its value.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Property Property
        {
            get => _property;
            set
            {
                _property = value;
                ShowValue();
            }
        }

        /// <summary>The unit class of the edited value.</summary>
        public UNIT_CLASS Type { get; set; }

        [DefaultValue(true)]
        public bool AllowNegative { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowZero { get; set; } = true;

        /// <summary>Enter moves the focus on to the next control after taking the value.</summary>
        [DefaultValue(true)]
        public bool EnterSelectsNextControl { get; set; } = true;

        [DefaultValue(false)]
        public bool MultiLine
        {
            get => Multiline;
            set => Multiline = value;
        }

        /// <summary>The text as typed, for the caller to parse.</summary>
        public string GetValueFromControl() => Text;

        /// <summary>Takes a typed value into the property (if the text was edited), then shows the property's value.</summary>
        public void UpdateValue()
        {
            if (_edited && _property != null && !ReadOnly)
            {
                Property parsed = _property.Clone();
                bool ok = parsed.Parse(Text)
                          && (AllowNegative || parsed.ValueHolder.NumVal >= 0)
                          && (AllowZero || parsed.ValueHolder.NumVal != 0);
                IsControlInvalid = !ok;
                if (!ok) return;   // the typed text stays (marked) until it is mended
                _property.Parse(Text);
                ShowValue();
                ValueChanged?.Invoke(this, EventArgs.Empty);
                return;
            }
            ShowValue();
        }

        private void ShowValue()
        {
            _showing = true;
            Text = _property == null ? string.Empty : _property.ValueString();
            _showing = false;
            _edited = false;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!_showing) _edited = true;
            base.OnTextChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !Multiline)
            {
                UpdateValue();
                e.Handled = e.SuppressKeyPress = true;
                if (EnterSelectsNextControl && !IsControlInvalid) Parent?.SelectNextControl(this, true, true, true, true);
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            UpdateValue();
            base.OnLeave(e);
        }
    }

    public class PropEdit : BasePropEdit
    {
    }
}
