/*
 * A checkbox for the property bar. SetValue shows the one bool shared by all selected objects, or
 * Indeterminate when they differ, with ValueChanged muted while it loads. A user's check change
 * raises ValueChanged carrying Checked.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.PropGrid.AccessibleObjects;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Interfaces;
using DevComponents.DotNetBar.Controls;


namespace QUADATO.Harness.AppCore.PropGrid
{
	public class PICheckBox : CheckBoxX, IPropertyBarControl
	{
		public new event EventHandler ValueChanged;
		protected bool _raiseev = true;

		public PICheckBox()
		{
			base.Padding = new Padding(4, 0, 0, 0);
			this.Size = new System.Drawing.Size(50, 22);
			FocusCuesEnabled = false;
			CheckedChanged += PICheckBox_CheckedChanged;
		}

		protected virtual void PICheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Skipped while SetValue is applying values, so loading a selection is not reported as
			// a user edit.
			if (ValueChanged != null && _raiseev)
			{
				ValueChanged(this, new EventArgs<object>(Checked));
			}
		}

		public virtual void SetValue(object[] vals, object[] senders)
		{
			_raiseev = false;
			if (vals != null && vals.Any())
			{
				var _origVal = (bool) vals[0];
				// Each value must be a bool. {true, false} gives Indeterminate and leaves Checked
				// untouched, while {true, true} gives Checked.
				if (vals.Skip(1).Any(v => (bool) v != _origVal))
				{
					CheckState = CheckState.Indeterminate;
				}
				else
				{
					Checked = _origVal;
					CheckState = _origVal ? CheckState.Checked : CheckState.Unchecked;
				}
			}

			_raiseev = true;
		}

		public object PrepareValueForSetToObj(object valueinObj)
		{
			return Checked;
		}

		/// <summary>
		/// Read-only disables the control.
		/// </summary>
		public virtual bool ReadOnly
		{
			get => !Enabled;
			set => Enabled = !value;
		}

		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			return new PICheckBoxAccessibleObject(this);
		}
	}
}
