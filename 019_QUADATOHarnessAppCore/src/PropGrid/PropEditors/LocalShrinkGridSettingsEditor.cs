/*
 * Lets the user pick a grid ratio for a number stored in a ValueHolder, choosing from the PROMILES
 * list of LocalGridDividing shown as percentages. SetValue builds a fresh LocalGridDividing, sets
 * its Ratio from the holder and selects the matching entry. A user pick sets the ratio in promille
 * and raises ValueChanged. PrepareValueForSetToObj writes Ratio back into the holder's NumVal as a
 * double. The _killEvents flag keeps the filling of the list from raising a change.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public class LocalShrinkGridSettingsEditor : ComboBoxStd, IPropertyBarControl
    {
        /// <summary>
        /// Working ratio; null until SetValue has received a single ValueHolder.
        /// </summary>
        private LocalGridDividing _myRatio;
        private bool _killEvents;
        private System.ComponentModel.IContainer components;

        #region IPropertyBarControl Members

        public object PrepareValueForSetToObj(object valueinObj)
        {
            if (valueinObj is ValueHolder)
            {
                ((ValueHolder) valueinObj).NumVal = (double)_myRatio.Ratio; 
            };
            return valueinObj;
        }

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            _killEvents = true;
            if (vals.Length == 1 && vals[0] is ValueHolder)
            {
                _myRatio = new LocalGridDividing();
                // NumVal is narrowed to float for Ratio and widened back to double in
                // PrepareValueForSetToObj.
                _myRatio.Ratio = (float)((ValueHolder) vals[0]).NumVal;
                Items.Clear();
                foreach (var n in _myRatio.PROMILES)
                {
                    // Example: an entry of 250 promille is listed as "25 %".
                    Items.Add((n / 10f).ToString() + " %");
                }
                // RatioIndex selects the entry for the incoming Ratio; since _killEvents is set,
                // this selection raises no ValueChanged.
                SelectedIndex = _myRatio.RatioIndex;
            }
            _killEvents = false;
        }

        public bool ReadOnly
        {
            get
            {
                return !Enabled;
            }
            set
            {
                Enabled = !value;
            }
        }
        #endregion

        #region Constructor
        public LocalShrinkGridSettingsEditor()
        {
            InitializeComponent();

            DropDownStyle = ComboBoxStyle.DropDownList;
        }
        #endregion

        private void LocalShrinkGridSettingsEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_killEvents && SelectedIndex < _myRatio.PROMILES.GetLength(0))
            {
                _killEvents = true;
                // The list was filled from PROMILES in order, so the selected index picks the
                // matching promille value.
                _myRatio.RatioInPromiles = _myRatio.PROMILES[SelectedIndex];
                if (ValueChanged != null)
                {
                    ValueChanged(this, new EventArgs());
                }
                _killEvents = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // LocalShrinkGridSettingsEditor
            // 
            this.SelectedIndexChanged += new System.EventHandler(this.LocalShrinkGridSettingsEditor_SelectedIndexChanged);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
