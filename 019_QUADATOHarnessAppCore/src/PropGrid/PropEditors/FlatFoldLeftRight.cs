/*
 * Edits a boolean fold direction with two buttons that behave like radio buttons. A click checks
 * one button, clears the other and raises ValueChanged. SetValue checks a button only when all
 * incoming values agree. PrepareValueForSetToObj maps the checked button to true or false, and
 * passes the object's value through when neither button is checked.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	public partial class FlatFoldLeftRight : UserControl, IPropertyBarControl
	{
		public FlatFoldLeftRight()
		{
			InitializeComponent();
		}

		#region Fold Members

		/// <summary>
		/// Also false when neither button is checked.
		/// </summary>
		public bool IsFoldLeft
		{
			get { return btnFoldLeft.Checked; }
		}

		private void OnFoldTypeChange(bool foldLeft)
		{
			btnFoldLeft.Checked = foldLeft;
			btnFoldRight.Checked = !foldLeft;
		}

		private void btnFoldLeft_Click(object sender, EventArgs e)
		{
			OnFoldTypeChange(true);
			RaiseValueChanged();
		}

		private void btnFoldRight_Click(object sender, EventArgs e)
		{
			OnFoldTypeChange(false);
			RaiseValueChanged();
		}

		#endregion

		#region IPropertyBarControl Members

		public object PrepareValueForSetToObj(object valueinObj)
		{
			// With no button checked, for example after a mixed selection, valueinObj is returned
			// unchanged.
			return (btnFoldLeft.Checked) ? true : ( (btnFoldRight.Checked) ? false : valueinObj);
		}

		public event EventHandler ValueChanged;

		private void RaiseValueChanged()
		{
			if ( ValueChanged != null )
				ValueChanged(this, new EventArgs());
	
		}

		public void SetValue(object[] vals, object[] senders)
		{
			if ( vals.Length == 0 )
				return;
			// Values are cast to bool. For {true, false} the loop clears ok at li = 1, and both
			// buttons keep their previous checked state.
			bool fold = (bool) vals[0];
			bool ok = true;

			for ( int li = 1; li != vals.Length && ok; ++li )
				if ( fold != (bool) vals[li] )
					ok = false;

			if ( ok )
				OnFoldTypeChange(fold);
		}

		/// <summary>
		/// Both buttons start disabled; setting ReadOnly to false enables both together.
		/// </summary>
		public bool ReadOnly { get { return !btnFoldRight.Enabled; } set { btnFoldLeft.Enabled = btnFoldRight.Enabled = !value; } }

		#endregion
	}
}
