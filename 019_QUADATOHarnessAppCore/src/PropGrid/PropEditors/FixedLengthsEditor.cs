/*
 * Lets the property bar edit the snapping flag of a FixedLengthsSettings and shows its tolerance
 * in a nested ToleranceEditor. The host loads the settings with SetValue; ticking the checkbox
 * writes SnapLength back into them and raises ValueChanged; PrepareValueForSetToObj then hands
 * back a clone of the current settings to apply.
 */
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	/// <summary>
	/// Control for editing diff length values for cable paths, cables etc in main property bar
	/// </summary>
	public partial class FixedLengthsEditor : UserControl, IPropertyBarControl
	{
		private FixedLengthsSettings _settings;
		private bool _readOnly;

		public FixedLengthsEditor()
		{
			InitializeComponent();

			LRS l = LRS.Instance;

			chkSnap.Text = l["PropGrid", "pgnFixedLengthDefaultSnapping", "pgnFixedLengthDefaultSnapping"];
			grpTolerance.Text = l["PropGrid", "pgnFixedLengthTolerance", "pgnFixedLengthTolerance"];
		}

		#region IPropertyBarControl Members

		public bool ReadOnly
		{
			get
			{
				return _readOnly;
			}
			set
			{
				// Reads _settings.SnapLength below, so SetValue must already have run once.
				_readOnly = value;
				this.toleranceEditor1.ReadOnly = _readOnly;
				this.chkSnap.Enabled = !_readOnly;
				this.chkSnap.CheckState = this.ToCheckState(_settings.SnapLength);
			}
		}

		public event EventHandler ValueChanged;

		/// <summary>
		/// Ignores its argument and returns a clone of the settings as they now stand.
		/// </summary>
		public object PrepareValueForSetToObj(object valueinObj)
		{
			FixedLengthsSettings flSettings = _settings.Clone();

			return flSettings;
		}

		public void SetValue(object[] vals, object[] senders)
		{
			// Anything other than a single FixedLengthsSettings, including null or several values,
			// falls back to fresh default settings.
			if ((vals != null) && (vals.Length == 1) && (vals[0] is FixedLengthsSettings))
				_settings = (FixedLengthsSettings)vals[0];
			else
				_settings = new FixedLengthsSettings();

			//Apply settings
			this.chkSnap.CheckedChanged -= new EventHandler(this.chkSnap_CheckedChanged);
			// The handler is detached around this so loading a value does not raise ValueChanged;
			// both branches give Checked only when SnapLength is true.
			this.chkSnap.CheckState = _settings.SnapLength ? this.ToCheckState(_settings.SnapLength) : CheckState.Unchecked;
			this.chkSnap.CheckedChanged += new EventHandler(this.chkSnap_CheckedChanged);
			toleranceEditor1.SetValue(new object[] {_settings.Tolerance}, null);
		}

		#endregion IPropertyBarControl Members

		private CheckState ToCheckState(bool isChecked)
		{
			return isChecked ? CheckState.Checked : CheckState.Unchecked;
		}

		/// <summary>
		/// Call the event to which IPropertyBarControl host has subscribed
		/// </summary>
		private void OnFixedLengthsValueChanged()
		{
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		private void chkSnap_CheckedChanged(object sender, EventArgs e)
		{
			// Updates the held settings before notifying, so a later PrepareValueForSetToObj
			// already sees the new flag.
			_settings.SnapLength = (this.chkSnap.CheckState == CheckState.Checked);
			this.OnFixedLengthsValueChanged();
		}

		#region Disposal

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				this.chkSnap.CheckedChanged -= new EventHandler(this.chkSnap_CheckedChanged);
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Disposal
	}
}
