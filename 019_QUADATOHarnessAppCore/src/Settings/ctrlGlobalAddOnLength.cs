/*
 * Property-bar editor for ExchangeAddOnLength: a checkbox switches global add-on length correction
 * on, and a grid edits the length and percentage entries through an AddLengthBinder. The grid is
 * enabled only while the checkbox is checked. SetValue copies the entries into a fresh
 * AddLengthList and binds it. Grid edits, deletions and checkbox changes all surface as
 * ValueChanged. PrepareValueForSetToObj packs the current list and checkbox state back into a new
 * ExchangeAddOnLength.
 */
using static QUADATO.Harness.Core.Settings.DesignerSettings;
using System;
using System.Windows.Forms;

using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Primitives.Grids.FlexGrid;

namespace QUADATO.Harness.AppCore.Settings
{
	public partial class ctrlGlobalAddOnLength : UserControl, IPropertyBarControl
	{
		private bool invokeChange = false;
		private AddLengthList _lenList;
		private AddLengthBinder _lenBinder;
		/// <summary>
		/// Set for the duration of SetValue so the checkbox and binder updates it triggers do not
		/// raise ValueChanged.
		/// </summary>
		private bool initializing;

		public ctrlGlobalAddOnLength()
		{
			// The binder is subscribed before the grid exists; it only gets its data and grid in
			// SetValue.
			this._lenBinder = new AddLengthBinder();
			_lenBinder.DataChanged += new EventHandler(_lenBinder_DataChanged);
			InitializeComponent();
		}

		private void _lenBinder_DataChanged(object sender, EventArgs e)
		{
			OnValueChanged();
		}

		protected void OnValueChanged()
		{
			if (this.ValueChanged != null&&!initializing)
			{
				this.ValueChanged(this, new EventArgs());
		}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
		}

		#region IPropertyBarControl Members

        public object PrepareValueForSetToObj(object valueinObj)
        {
            // Copies into a plain list so the result does not share the AddLengthList, though the
            // entry objects themselves are shared. Needs SetValue to have run.
            System.Collections.Generic.List<GlobalAddOnLength> lengthes = new System.Collections.Generic.List<GlobalAddOnLength>();
            foreach (GlobalAddOnLength lg in _lenList)
            {
                lengthes.Add(lg);
            }

			return new ExchangeAddOnLength(lengthes, chUseGlobalAddOnLengthCorrection.Checked);
		}

		public event EventHandler ValueChanged;

		public void SetValue(object[] vals, object[] senders)
        {
            initializing = true;
            ExchangeAddOnLength addOnExch = vals[0] as ExchangeAddOnLength;

            _lenList = new AddLengthList();
			if (vals.GetLength(0) > 0)
            {
				foreach (GlobalAddOnLength gAddSt in addOnExch.AddOnLengthes)
                {
					_lenList.Add(gAddSt);
				}
			}

			this.chUseGlobalAddOnLengthCorrection.Checked = addOnExch.UseAddOnLengt;
			
			UpdateEnabledStatus();
			_lenBinder.DataSource = _lenList;
			_lenBinder.Grid = this._flexFlexGrid1;
            initializing = false;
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

		private void UpdateEnabledStatus()
		{
			this._flexFlexGrid1.Enabled = this.chUseGlobalAddOnLengthCorrection.Checked;
		}

		private void InvokeValueChanged(CheckBox chBox)
		{
			if (this.invokeChange)
			{
				this.ValueChanged(this, new EventArgs());
			}
		}

		private void chUseGlobalAddOnLengthCorrection_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateEnabledStatus();
			OnValueChanged();
		}
	}
}
