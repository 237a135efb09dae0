/*
 * Lets a property bar edit one or more FlexFill values at once. SetValue loads the check box,
 * pattern combo and two color pickers from the selected values, and the four change handlers
 * funnel into OnFillChanged, which raises ValueChanged. When the user commits,
 * PrepareValueForSetToObj writes back only the fields whose control holds a definite value. Fields
 * that differ across the selection are shown with a sentinel state, and that sentinel tells the
 * write-back to leave the field alone.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Common;
using DevComponents.DotNetBar;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	public partial class FillEditor : UserControl, IPropertyBarControl
	{
		/// <summary>
		/// Set while SetValue pushes values into the controls; their change handlers fire on
		/// programmatic updates too, and this flag stops OnFillChanged from reporting those as user
		/// edits.
		/// </summary>
		private bool					_killEvents;

		public FillEditor()
		{
			InitializeComponent();
		}

		public event EventHandler		ValueChanged;

		#region IPropertyBarControl Members		

		public void SetValue(object[] vals, object[] senders)
		{
			_killEvents = true;

			// A single value that is not a FlexFill disables the whole editor.
			foreach (object tmp in vals)
			{
				if ( !(tmp is FlexFill) ) 
				{
					this.Enabled = false;
					return;
				}
			}

			// An empty vals array leaves every control as it was.
			if ( vals.Length != 0 )
			{
				this.Enabled = true;
				FlexFill		ff1, ff2;
				bool			isSameEnable = true, isSamePattern = true, isSameFillColor = true, isSameBackgroudColor = true;

				ff1 = (FlexFill) vals[0];
				// Every later value is compared with the first, and one mismatch clears that
				// field's flag; for example, Enable values true, true, false clear isSameEnable.
				if ( vals.Length > 1 )
				{
					for ( int li = 1; li < vals.Length; ++li )
					{
						ff2 = (FlexFill) vals[li];
						if ( ff1.Enable != ff2.Enable )
							isSameEnable = false;
						if ( ff1.Pattern != ff2.Pattern )
							isSamePattern = false;
						if ( ff1.FillColor != ff2.FillColor )
							isSameFillColor = false;
						if ( ff1.BackgroundColor != ff2.BackgroundColor )
							isSameBackgroudColor = false;
					} // for
				} // if

				// A mixed field gets its sentinel: Indeterminate, FPattern.Invalid or
				// FlexColor.Invalid. PrepareValueForSetToObj treats each of these as "keep the
				// object's own value".
				chkUseFilling.CheckState = (isSameEnable) ? ToCheckState(ff1.Enable) : CheckState.Indeterminate;
				fppFillPattern.FillPattern = (isSamePattern) ? ff1.Pattern : FPattern.Invalid;
				cpiFillColor.Color = (isSameFillColor) ? ff1.FillColor : FlexColor.Invalid;
				cpiBackgroundColor.Color = (isSameBackgroudColor) ? ff1.BackgroundColor : FlexColor.Invalid;
			}//if

			_killEvents = false;
		}

		public bool ReadOnly 
		{
			get
			{
				return !this.Enabled;
			}
			set
			{
				// Setting ReadOnly to false can never re-enable a control that SetValue disabled;
				// it only keeps the current state.
				this.Enabled = this.Enabled && !value;
			}
		}


		/// <summary>
		/// Returns null for null or non-FlexFill input. Otherwise each field with a definite
		/// control value overwrites ff, so in a mixed selection untouched fields keep their
		/// per-object values.
		/// </summary>
		public object PrepareValueForSetToObj(object valueinObj)
		{
			if (valueinObj == null || !(valueinObj is FlexFill))
				return null;

			FlexFill ff = (FlexFill)valueinObj;

			if (chkUseFilling.CheckState != CheckState.Indeterminate)
				ff.Enable = chkUseFilling.Checked;
			if (fppFillPattern.FillPattern != FPattern.Invalid)
				ff.Pattern = fppFillPattern.FillPattern;
			if (cpiFillColor.Color != FlexColor.Invalid)
				ff.FillColor = cpiFillColor.Color;
			if (cpiBackgroundColor.Color != FlexColor.Invalid)
				ff.BackgroundColor = cpiBackgroundColor.Color;

			return ff;
		}

		#endregion

		#region Events

		private void chkUseFilling_CheckedChanged(object sender, EventArgs e)
		{
			OnFillChanged();
		}

		private void fppFillPattern_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnFillChanged();
		}

		private void cpiFillColor_SelectedColorChanged(object sender, EventArgs e)
		{
			OnFillChanged();
		}

		private void cpiBackgroundColor_SelectedColorChanged(object sender, EventArgs e)
		{
			OnFillChanged();
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Single gate for all four control handlers, suppressed while _killEvents is set.
		/// </summary>
		private void OnFillChanged()
		{
			if ( !_killEvents && ValueChanged != null )
				ValueChanged(this, new EventArgs());
		}

		private CheckState ToCheckState(bool isChecked)
		{
			return ( isChecked ) ? CheckState.Checked : CheckState.Unchecked;
		}
		#endregion

		#region Overrides
				
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
		}

		#endregion
	}
}
