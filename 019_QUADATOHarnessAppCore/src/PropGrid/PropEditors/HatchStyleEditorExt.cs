/*
 * Wraps a hatch editor with two tri-state check boxes for a hatch configuration's enabled and
 * default flags, so that one property-grid control can show several selected SegHatchConfig values
 * at once. SetValue fills the boxes and passes the values on to the inner editor while change
 * notifications are muted. After that, user edits in any of the three controls surface as one
 * ValueChanged event. PrepareValueForSetToObj lets the inner editor build the result and then
 * overlays the two flags.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public partial class HatchStyleEditorExt : UserControl, IPropertyBarControl
    {
        public HatchStyleEditorExt()
        {
            this.InitializeComponent();
        }

		private IContainer components;
		private Primitives.StdControls.CheckBoxStd chkHatchEnabled;
		private HatchStyleEditor hseHatch;
		private LangRes langRes1;
		private Primitives.StdControls.CheckBoxStd chkDefault;
		/// <summary>
		/// SetValue clears this while it sets the check boxes, so the handlers they trigger still
		/// update enabling but raise no ValueChanged.
		/// </summary>
		private bool _enableEvents = true;

        public object PrepareValueForSetToObj(object valueinObj)
		{
			
            SegHatchConfig s=(SegHatchConfig)hseHatch.PrepareValueForSetToObj(valueinObj);

            // An indeterminate box means the selection had mixed values and the user has not
            // chosen one, so the flag set by the inner editor is kept.
            if (chkHatchEnabled.CheckState!=CheckState.Indeterminate)
            {
                s.Enabled = chkHatchEnabled.Checked;
            }

		    if (chkDefault.CheckState != CheckState.Indeterminate)
		    {
                s.Default = chkDefault.Checked;
            }

            return s;
        }

        public event EventHandler ValueChanged;

	    public void SetValue(object[] vals, object[] senders)
	    {
	        if (vals.Length==0)
	        {
	            return;
	        }

	        foreach (var e in vals)
	        {
	            if (!(e is SegHatchConfig))
	            {
	                this.Enabled=false;
	                return;
	            }
	        }

	        this.Enabled = true;
	        bool isSameEna = true,isSameDef=true;

	        SegHatchConfig cur = (SegHatchConfig)vals[0];
	        // The loop stops once both flags have differed. Example: Enabled values true, true,
	        // false leave isSameEna false, so the box becomes indeterminate.
	        for (int i = 1; i < vals.Length && (isSameEna || isSameDef); i++)
	        {
	            isSameEna &= cur.Enabled == ((SegHatchConfig) vals[i]).Enabled;
	            isSameDef &= cur.Default == ((SegHatchConfig) vals[i]).Default;
	        }

	        _enableEvents = false;
	        chkHatchEnabled.CheckState = isSameEna ? cur.Enabled ? CheckState.Checked : CheckState.Unchecked : CheckState.Indeterminate;
	        chkDefault.CheckState = isSameDef ? cur.Default ? CheckState.Checked : CheckState.Unchecked : CheckState.Indeterminate;
	        hseHatch.SetValue(vals,senders);
            _enableEvents = true;
        }


	    public bool ReadOnly
	    {
	        get { return !this.Enabled; }
	        // Setting true disables the control; setting false never re-enables it.
	        set { this.Enabled = this.Enabled && !value; }
	    }

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
		}
		
        void RaiseValueChanged()
        {
			if (!_enableEvents) return;
			if (ValueChanged != null)
			{
				ValueChanged(this, new EventArgs());
			}
		}
		
		void chkHatchEnabled_CheckedChanged(object sender, EventArgs e)
		{
			// Indeterminate still counts as enabled, and the hatch editor becomes read-only
			// whenever the Default box is disabled.
			chkDefault.Enabled = chkHatchEnabled.CheckState!=CheckState.Unchecked;
            hseHatch.ReadOnly = !chkDefault.Enabled;

            RaiseValueChanged();
        }
		
		void chkDefault_CheckedChanged(object sender, EventArgs e)
		{
			// A checked Default box locks the hatch settings.
			hseHatch.ReadOnly = chkDefault.Checked;
			RaiseValueChanged();
		}
		
		void hseHatch_ValueChanged(object sender, EventArgs e)
		{
			RaiseValueChanged();
		}
		
		void HatchStyleEditorExt_Load(object sender, EventArgs e)
		{
			this.hseHatch.Width = this.Width;
		}
	}
}
