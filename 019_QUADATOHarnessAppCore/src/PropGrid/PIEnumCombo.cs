/*
 * A combo box of enum values for the property bar. SetEnum fills it with localised names. SetValue
 * selects the value shared by all objects, or nothing when they differ, and selection changes
 * raise ValueChanged with the raw enum value. EnumcmbInfo pairs the display text with the value
 * and compares items by the value's text.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib.Attributes;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.PropGrid
{
	public class PIEnumCombo : ComboBoxStd, IPropertyBarControl
	{
		private Type _type;
		private bool _raiseev = true;
		public PIEnumCombo(Type e)
		{
			SetEnum(e);
		}

		public PIEnumCombo()
		{
		}

		/// <summary>
		/// Appends one item per enum value. It skips values listed in ignoreValues and values whose
		/// EnumDisplayAttribute has DisplayOnUi false, and takes the text from LRS under
		/// "PropGrid".
		/// </summary>
		public void SetEnum(Type e, params object[] ignoreValues)
		{
			_type = e;
			var ignoreset = new HashSet<object>(ignoreValues);
			foreach (var val in Enum.GetValues(e))
			{
				if (ignoreValues != null && ignoreset.Contains(val)) continue;
				var attr = val.GetAttributeOfType<EnumDisplayAttribute>();
				if (attr is {DisplayOnUi: false}) continue;
				Items.Add(new EnumcmbInfo(Singleton<LRS>.Instance.GetEnum("PropGrid", e, val), val));
			}
		}

		public T GetSelectedEnumItem<T>()
		{
			var itm = (EnumcmbInfo) SelectedItem;
			// Returns default when nothing is selected or T is not the value's exact type.
			if (itm == null || itm.val.GetType() != typeof(T)) return default;
			return (T) itm.val;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (_raiseev && ValueChanged != null && SelectedItem != null)
			{
				ValueChanged(this, new EventArgs<object>(((EnumcmbInfo) SelectedItem).val));
			}
		}

		private object _origVal;

		public void SetValue(object[] vals, object[] senders)
		{
			_raiseev = false;
			if (vals == null || vals.Length == 0)
			{
				SelectedItem = null;
			}
			else
			{
				_origVal = vals[0];
				if (vals.Length > 1)
				{
					for (var i = 1; i < vals.Length; i++)
					{
						// Values are compared by their text, so equal enum members match even when
						// they are boxed separately.
						if (vals[i].ToString() != _origVal.ToString())
						{
							_origVal = null;
							break;
						}
					}
				}

				if (_origVal == null)
				{
					SelectedItem = null;
				}
				else
				{
					// A new EnumcmbInfo is built here; it matches an existing list entry only
					// through Equals, which compares the text of val.
					SelectedItem = new EnumcmbInfo(Singleton<LRS>.Instance.GetEnum("PropGrid", _type, _origVal), _origVal);
				}
			}

			_raiseev = true;
		}

		/// <summary>
		/// Null after mixed input; empty input leaves the previous value in place.
		/// </summary>
		public object GetOriginalValue()
		{
			return _origVal;
		}

		public bool ReadOnly
		{
			get => !Enabled;
			set => Enabled = !value;
		}

		public event EventHandler ValueChanged;


		public object PrepareValueForSetToObj(object valueinObj)
		{
			return ((EnumcmbInfo) SelectedItem)?.val;
		}
	}

	public class EnumcmbInfo
	{
		public object val;
		private string disp;

		public EnumcmbInfo(string display, object value)
		{
			disp = display;
			val = value;
		}

		public override string ToString()
		{
			return disp;
		}

		public override bool Equals(object obj)
		{
			var ecmb = obj as EnumcmbInfo;
			if (ecmb == null) return false;
			// An entry whose val is null is never equal to anything, not even to a copy of itself.
			if (val == null || ecmb.val == null) return false;
			return val.ToString() == ecmb.val.ToString();
		}

		public override int GetHashCode()
		{
			return val.GetHashCode();
		}
	}
}
