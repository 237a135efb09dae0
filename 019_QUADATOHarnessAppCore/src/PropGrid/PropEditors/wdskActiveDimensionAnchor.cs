/*
 * A two-button toggle that chooses whether an active dimension is anchored at its start or its
 * end, exposed to the property bar as a single bool. The start button's checked state is the
 * value, and the end button is kept as its inverse. Only start-button changes raise ValueChanged,
 * and _blockEvent mutes that while SetValue applies an incoming value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public partial class wdskActiveDimensionAnchor : UserControl, IPropertyBarControl
    {
        bool _blockEvent = false;
        public wdskActiveDimensionAnchor()
        {
            InitializeComponent();
        }

        public bool AnchorAtStart
        {
            get { return btnStart.Checked; }
            set
            {
                btnStart.Checked = value;
                // The end button is derived from the start button, so the two are always opposite
                // after any assignment.
                btnEnd.Checked = !btnStart.Checked;
            }
        }
        
        public object PrepareValueForSetToObj(object valueinObj)
        {
            return AnchorAtStart;
        }

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            if (vals == null || vals.Length == 0)
                return;
            // The previous flag is restored rather than cleared, so a call made while events are
            // already blocked leaves them blocked. Only the first value is read, and it is cast to
            // bool.
            bool b = _blockEvent;
            _blockEvent = true;
            AnchorAtStart = (bool) vals[0];
            _blockEvent = b;
        }

        public bool ReadOnly
        {
            get { return !btnStart.Enabled; }
            set { btnStart.Enabled = btnEnd.Enabled = !value; }
        }

        private void RaiseValueChanged()
        {
            if (ValueChanged != null && !_blockEvent)
                ValueChanged(this, EventArgs.Empty);
        }

        private void btnStart_CheckedChanged(object sender, EventArgs e)
        {
            RaiseValueChanged();
        }

        private void btnX_Click(object sender, EventArgs e)
        {
            // This is true only for a ButtonX whose Name equals the start button's, so a click on
            // the end button sets the anchor to the end.
            AnchorAtStart = sender.ObjectIs<DevComponents.DotNetBar.ButtonX>() && ((DevComponents.DotNetBar.ButtonX) sender).Name == btnStart.Name;
        }
    }
}
