/*
 * A text box for the property bar that edits plain text or numbers. Numeric property types are
 * parsed as LENGTH through a Property, converted back to the property type, and rounded for
 * display. Mixed input shows empty text. A value is committed on Return, on leave or on lost focus
 * when the text differs from the last committed value; a failed parse restores that text and shows
 * a message. SetValue and OnValueChanged mute ValueChanged while they run.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.AttributeEvents;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives.StdControls;
using TextBoxX = DevComponents.DotNetBar.Controls.TextBoxX;

namespace QUADATO.Harness.AppCore.PropGrid
{
	public class PITextBoxX<T> : PITextBox
	{
		/// <summary>
		/// The generic type parameter is the property type, so the unit class is decided by IniMe.
		/// </summary>
		public PITextBoxX() : base(typeof(T))
		{
		}
	}

	public class PITextBox : TextBoxX, IPropertyBarControl, IAttributeEventReciever
	{
		private string _origVal;
		private Property _prop;
		private string _txt;
		protected Type _proptyp;

		/// <summary>
		/// _proptyp stays null here; IniMe, called from SetValue, then gives a NONE property, so
		/// GetValue returns the raw Text.
		/// </summary>
		public PITextBox()
		{
			Border.Class = "TextBoxBorder";
		}

		public PITextBox(Type t)
		{
			_proptyp = t;
			IniMe();
			Border.Class = "TextBoxBorder";
		}

		private void IniMe()
		{
			// Only these numeric types get LENGTH, which enables unit parsing and rounding.
			if (_proptyp == typeof(double) ||
			    _proptyp == typeof(int) ||
			    _proptyp == typeof(float) ||
			    _proptyp == typeof(short) ||
			    _proptyp == typeof(long) ||
			    _proptyp == typeof(decimal) ||
			    _proptyp == typeof(byte) ||
			    _proptyp == typeof(sbyte))
			{
				_prop = new Property(UNIT_CLASS.LENGTH, "_txt", PROP_TYPE.DATA);
			}
			else _prop = new Property(UNIT_CLASS.NONE, "_txt", PROP_TYPE.DATA);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		public virtual void SetValue(object[] vals, object[] senders)
		{
			_raiseev = false;
			IniMe();
			if (vals == null || vals.Length == 0)
			{
				_origVal = null;
			}
			else
			{
				// A null value counts as an empty string, both here and in the comparison below.
				_origVal = vals[0] == null ? "" : vals[0].ToString();
				if (vals.Length > 1)
				{
					for (var i = 1; i < vals.Length; i++)
					{
						if ((vals[i] == null ? "" : vals[i].ToString()) != _origVal)
						{
							_origVal = null;
							break;
						}
					}
				}

				if (_origVal != null && _prop.PropDef.Unit_Class == UNIT_CLASS.LENGTH)
				{
					_origVal = Core.Utils.Utils.RoundedValue(Convert.ToDouble(_origVal));
				}
			}


			Text = _origVal;
			_raiseev = true;
		}

		public virtual object PrepareValueForSetToObj(object valueinObj)
		{
			return GetValue();
		}

		public object GetValue()
		{
			if (_prop != null && _prop.PropDef.Unit_Class == UNIT_CLASS.LENGTH)
			{
				if (_prop.Parse(Text))
				{
					try
					{
						// The parsed number is converted to the property type, and Text is
						// rewritten with the result so the box shows what will be stored.
						var value = Convert.ChangeType(_prop.ValueHolder.NumVal, _proptyp);
						Text = value.ToString();
						return value;
					}
					catch (Exception ex)
					{
						Text = _origVal;
						FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, ex.Message);
						return null;
					}
				}


				Text = _origVal;
				FlexMessageBox.Info("CannotParse");
				return null;
			}

			return Text;
		}

		public event EventHandler ValueChanged;
		bool _raiseev = true;

		private void OnValueChanged()
		{
			var val = GetValue();
			// A failed parse has already restored the text, so nothing is raised and the baseline
			// is kept.
			if (val == null) return;
			if (_raiseev && ValueChanged != null && _origVal != Text)
			{
				// ValueChanged is muted while handlers run, so a handler that calls SetValue
				// cannot raise it again; the saved flag is then restored.
				var raiseev = _raiseev;
				_raiseev = false;
				ValueChanged(this, new EventArgs<object>(val));
				_raiseev = raiseev;
			}

			// The committed text becomes the new baseline for the checks on leave and on lost
			// focus.
			_origVal = Text;
			_txt = Text;
		}

		protected override void OnEnter(System.EventArgs e)
		{
			base.OnEnter(e);
			_txt = Text;
			SelectAll();
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			if (!_origVal.Match(Text, true, true))
			{
				OnValueChanged();
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			// Return is consumed here; the commit itself happens in OnKeyDown.
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
			}

			if (e.KeyChar == 19)
			{
				e.Handled = true;
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// A commit happens only if the text changed since the box was entered or since the
				// last commit.
				if (_txt != Text)
				{
					_txt = Text;
					OnValueChanged();
					SelectAll();
				}

				e.Handled = true;
				return;
			}

			base.OnKeyDown(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			if (!_origVal.Match(Text, true, true))
			{
				OnValueChanged();
			}
		}

		public void OnAttributeEvent(AttributeEventArgs e)
		{
			if (e is SetValueEventArgs args)
			{
				SetValue(args.GetData(this), null);
				// Clearing _origVal makes the text differ from the baseline, so the value pushed
				// by the attribute event is raised as a change.
				_origVal = null;
				OnValueChanged();
			}
		}

		bool IPropertyBarControlBase.ReadOnly
		{
			get => ReadOnly;
			set => ReadOnly = value;
		}
	}
}
