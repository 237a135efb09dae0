/*
 * Edits a line style's width, pattern and color through three child controls and reports user
 * edits through ValueChanged. SetValue loads a LineStyle into the controls while _killEvents is
 * set, so these programmatic updates do not raise ValueChanged. GetValue builds a new LineStyle
 * from whatever the controls currently hold. The property-bar entry points take the first incoming
 * value and hand back the edited style as the value to store.
 */
namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    using DevComponents.DotNetBar;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.Primitives.Editors.Patterns;
    using QUADATO.Harness.Primitives.Editors.PropertyEditors;
    using System;
    using System.Linq;
    using System.Windows.Forms;
    public partial class NBTableLineEdit : UserControl, IPropertyBarControl, IPropertyBarControlBase
    {
        /// <summary>
        /// Set only while SetValue fills the controls, so the child change handlers return early
        /// instead of reporting the load as an edit.
        /// </summary>
        private bool _killEvents;
        private LineStyle _lineStyle;
        public NBTableLineEdit()
        {
            this.InitializeComponent();
            this.lblWidth.Text = QUADATO.Harness.Common.Singleton<LRS>.Instance["Controls", "WidthX", "Width:"];
            this.lblStyle.Text = QUADATO.Harness.Common.Singleton<LRS>.Instance["Controls", "StyleX", "Style:"];
            this.lblColor.Text = QUADATO.Harness.Common.Singleton<LRS>.Instance["Controls", "ColorX", "Color:"];
        }

        public void SetValue(LineStyle lineStyle)
        {
            _killEvents = true;
            _lineStyle = lineStyle;
            // The width is wrapped in a length property in millimeters so peWidth edits it as a
            // unit-aware double; GetValue casts NumVal back to float.
            peWidth.Property = new Property(new PropDef(QUADATO.Harness.Common.UNIT_CLASS.LENGTH, "LineWidth", QUADATO.Harness.Common.PROP_TYPE.DOUBLE), new ValueHolder((double)lineStyle.Width, QUADATO.Harness.Common.UNIT.MILLIMETER));
            cmbStyle.LinePattern = lineStyle.Pattern;
            cmbColor.Color = lineStyle.Color;
            _killEvents = false;
        }

        public LineStyle GetValue()
        {
            // Creates a fresh LineStyle on each call instead of returning _lineStyle.
            return new LineStyle((float)peWidth.Property.ValueHolder.NumVal, cmbStyle.LinePattern, cmbColor.Color);
        }

        /// <summary>
        /// The incoming object is ignored; the result comes from the controls.
        /// </summary>
        public object PrepareValueForSetToObj(object valueinObj)
        {
            return this.GetValue();
        }

        /// <summary>
        /// Only the first value is shown; if vals is null or empty, or its first item is not a
        /// LineStyle, the controls keep their previous contents.
        /// </summary>
        public void SetValue(object[] vals, object[] senders)
        {
            _lineStyle = null;
            if ((vals != null) && vals.Any())
            {
                var firstValue = vals.First() as LineStyle;
                if (firstValue != null)
                {
                    SetValue(firstValue);
                }
            }
        }

        /// <summary>
        /// Read-only is expressed by disabling the whole control, child editors included.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return !this.Enabled;
            }
            set
            {
                this.Enabled = !value;
            }
        }

        public event EventHandler ValueChanged;

        private void OnValueChanged()
        {
            if (!_killEvents)
            {
                if (ValueChanged != null)
                {
                    ValueChanged(this, new EventArgs());
                }
            }
        }

        private void peBorderWidth_ValueChanged(object sender, EventArgs e)
        {
            if (_killEvents)
                return;

            OnValueChanged();
        }

        private void cmbStyle_ValueChanged(object sender, EventArgs e)
        {
            if (_killEvents)
                return;

            OnValueChanged();
        }

        private void cmbColor_SelectedColorChanged(object sender, EventArgs e)
        {
            if (_killEvents)
                return;

            OnValueChanged();
        }
    }
}
