/*
 * A colour picker for the property bar. SetValue shows the one FlexColor shared by all values, or
 * FlexColor.Invalid when they differ, with ValueChanged muted. A selected-colour change raises
 * ValueChanged with the current Color.
 */
using System;
using QUADATO.Harness.AppCore.PropGrid.AccessibleObjects;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.Editors.ColorPicker;

namespace QUADATO.Harness.AppCore.PropGrid
{
	public class PIColorPicker : ComboBoxColorPicker, IPropertyBarControl
	{
		private FlexColor _origVal;
		public PIColorPicker()
		{
		}

		public event EventHandler ValueChanged;
		bool _raiseev = true;

		public void SetValue(object[] vals, object[] senders)
		{
			_raiseev = false;
			if (vals == null || vals.Length == 0)
			{
				// With no values only _origVal is reset; Color keeps whatever it showed before.
				_origVal = FlexColor.Invalid;
			}
			else
			{
				_origVal = (FlexColor) vals[0];
				if (vals.Length > 1)
				{
					for (var i = 1; i < vals.Length; i++)
					{
						if ((FlexColor) vals[i] != _origVal)
						{
							// Mixed colours show FlexColor.Invalid in the picker.
							_origVal = FlexColor.Invalid;
							break;
						}
					}
				}

				Color = _origVal;
			}

			_raiseev = true;
		}

		public object PrepareValueForSetToObj(object valueinObj)
		{
			return Color;
		}

		protected override void OnSelectedColorChanged(EventArgs e)
		{
			base.OnSelectedColorChanged(e);
			// Muted while SetValue assigns Color.
			if (ValueChanged != null && _raiseev)
			{
				ValueChanged(this, new EventArgs<object>(Color));
			}
		}

		public bool ReadOnly
		{
			get => !Enabled;
			set => Enabled = !value;
		}
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			return new PIColorPickerAccessibleObject(this);
		}
	}

	public class PIColorPickerNonAlpha : PIColorPicker
	{
		public PIColorPickerNonAlpha()
		{
			// Same control with the alpha part of the picker turned off.
			ShowAlpha = false;
		}
	}
}
