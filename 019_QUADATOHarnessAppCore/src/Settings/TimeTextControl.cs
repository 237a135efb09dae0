/*
 * Text box for a time value that reads and writes a ValueHolder through a TIME-class Property,
 * shown in the unit _timeUnit. SetValue fills the box and remembers the display text as oldValue.
 * When the user presses Enter or leaves the box, ValueChanged fires. The caller then reads the
 * result back through PrepareValueForSetToObj, which normalizes the text.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Extensions;

namespace QUADATO.Harness.AppCore.Settings
{
	public partial class TimeTextControl : UserControl, IPropertyBarControl
	{
		private string oldValue = string.Empty;
        /// <summary>
        /// Time unit parameter - indicates unit that is displayed by default. Use trem_value.
        /// </summary>
	    protected int _timeUnit = (int)trem_value.trem_seconds;
		protected double _defaultValue = 1;
		/// <summary>
		/// Scale applied to NumVal before the lower-bound test in PrepareValueForSetToObj.
		/// </summary>
		protected double _minValueOrder = 1000;

		public TimeTextControl()
		{
			InitializeComponent();
		}

        #region IPropertyBarControl Members

        public object PrepareValueForSetToObj(object valueinObj)
		{
			ValueHolder vh = new ValueHolder();
			Property property = new Property(Common.UNIT_CLASS.TIME, vh);

			{
				double unitlessValue;
				// Succeeds only for a bare number, meaning the user typed no unit.
				bool noUnitSpecified = double.TryParse(this.txtBox.Text.Trim(), out unitlessValue);

                Unit unit = Common.UNIT_CLASS.TIME.ToUnitClass().Units[_timeUnit];

				if (noUnitSpecified)
				{
					this.txtBox.Text = this.txtBox.Text + " " + unit.Name;
				}

				property.ValueHolder.UNIT = _timeUnit; 
				if (!property.Parse(this.txtBox.Text))
				{
					this.txtBox.Text = oldValue;
					property.Parse(oldValue);
				}
                // Truncating NumVal * _minValueOrder to int rejects small values: with 1000,
                // 0.0005 gives 0 and fails, while 0.001 gives 1 and passes. When the test fails,
                // the short-circuited Parse(oldValue) restores the previous value, and only if
                // that also fails is _defaultValue used.
                if (((int)((property.ValueHolder.NumVal)* _minValueOrder)) <= 0 && !property.Parse(oldValue))
                {
                    property.ValueHolder.NumVal = _defaultValue;
                }
			}

			this.txtBox.Text = property.GetDisplayValue();
			oldValue = property.GetDisplayValue();

			return property.ValueHolder;
		}

		public event EventHandler ValueChanged;

		public void SetValue(object[] vals, object[] senders)
		{
			if (vals == null || vals.Length != 1)
			{
				return;
			}

			ValueHolder vh = vals[0] as ValueHolder;

			if (vh == null)
			{
				return;
			}

			Property property = new Property(Common.UNIT_CLASS.TIME, vh);
			property.ValueHolder.UNIT = _timeUnit;

			this.oldValue = property.GetDisplayValue();
			this.txtBox.Text = property.GetDisplayValue();
		}

		public bool ReadOnly
		{
			get
			{
				return false;
			}

			set
			{
			}
		}

		#endregion

		private void OnValueChanged()
		{
			if (this.ValueChanged != null)
			{
				this.ValueChanged(this, new EventArgs());
			}
		}

		private void txtBox_Leave(object sender, EventArgs e)
		{
			OnValueChanged();
		}

		private void txtBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				OnValueChanged();
			}
		}
	}
}
