/*
 * Shows a DimOrientation property as three radio buttons in a property bar. SetValue loads the
 * values of the selected objects and checks a button only when all of them agree; _killEvents
 * stays set while it does this, so those programmatic changes do not raise ValueChanged. When the
 * user picks a button, ValueChanged fires once. PrepareValueForSetToObj then turns the checked
 * button into the value to write back.
 */
using QUADATO.Harness.Common.LrsSystem;
using System;
using System.ComponentModel;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib.Utils.Dimensions;
using System.Windows.Forms;


namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    /// <summary>
    /// Editor of DimOrientation
    /// </summary>
    public partial class DimensionTypeEditor : UserControl, IPropertyBarControl
    {
        /// <summary>
        /// Internal dirty flag
        /// </summary>
        private bool _killEvents;

        public DimensionTypeEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Value has been changed;
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Set value to control
        /// </summary>
        public void SetValue(object[] vals, object[] senders)
        {
            bool singleval = true;
            _killEvents = true;
            foreach (object val in vals)
            {
                // A single value that is not a DimOrientation disables the whole editor.
                if (!(val is DimOrientation))
                {
                    Enabled = false;
                    return;
                }
            }
            // An empty array leaves the buttons and Enabled as they were.
            if (vals.Length > 0)
            {
                Enabled = true;
                DimOrientation tval = (DimOrientation) vals[0];
                if (vals.Length > 1)
                {
                    for(int t=1; t < vals.Length; t++)
                    {
                        if (tval != (DimOrientation) vals[t])
                        {
                            singleval = false;
                            break;
                        }
                    }
                }
                // For a mixed selection, e.g. Aligned and Vertical, singleval is false, so all
                // three buttons are unchecked and no common value is shown.
                rdbAligned.Checked = singleval && tval == DimOrientation.Aligned;
                rdbHorizontal.Checked = singleval && tval == DimOrientation.Horizontal;
                rdbVertical.Checked = singleval && tval == DimOrientation.Vertical;
            }
            _killEvents = false;
        }


        public bool ReadOnly
        {
            get { return !Enabled; }
            // The setter can only disable: setting false keeps a disabled control disabled.
            set { Enabled = Enabled && !value; }
        }

        public object PrepareValueForSetToObj(object valueinObj)
        {
            DimOrientation dimOrient;
            if (!(valueinObj is DimOrientation))
            {
                return null;
            }

            // Starts from the object's own value, so if no button is checked (a mixed selection)
            // the object keeps its current orientation.
            dimOrient = (DimOrientation) valueinObj;
            if (rdbAligned.Checked)
            {
                dimOrient = DimOrientation.Aligned;
            }
            if (rdbHorizontal.Checked)
            {
                dimOrient = DimOrientation.Horizontal;
            }
            if (rdbVertical.Checked)
            {
                dimOrient = DimOrientation.Vertical;
            }
            return dimOrient;
        }

        /// <summary>
        /// CheckedChanged fires for both the button losing the check and the one gaining it;
        /// testing Checked raises one event per user choice.
        /// </summary>
        private void rdbAligned_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbAligned.Checked)
                OnValueChanged();
        }

        private void rdbHorizontal_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbHorizontal.Checked)
                OnValueChanged();
        }

        private void rdbVertical_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbVertical.Checked)
                OnValueChanged();
        }

        private void OnValueChanged()
        {
            if (!_killEvents && ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }
    }
}
