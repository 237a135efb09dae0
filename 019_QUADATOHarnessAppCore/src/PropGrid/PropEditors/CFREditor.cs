/*
 * Property-bar editor for a CFR value, with a check box for Enabled and a numeric field for
 * Threshold. The threshold field is usable only while the box is checked. SetValue loads a single
 * CFR while the loading flag mutes ValueChanged, and PrepareValueForSetToObj builds a new CFR from
 * the two controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using System;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public class CFREditor : UserControl, IPropertyBarControl
    {
        public CFREditor()
        {
            InitializeComponent();
            lblThreshold.Text = Common.LrsSystem.LRS.Instance["PropGrid", "pgnCFRThreshold", "pgnCFRThreshold"];
            chbEnabled.Text = Common.LrsSystem.LRS.Instance["PropGrid", "pgnCFREnabled", "pgnCFREnabled"];
        }

        /// <summary>
        /// Built fresh from the controls, ignoring the object's current value. Given the field's
        /// limits, the threshold is a whole number from 0 to 1000.
        /// </summary>
        public object PrepareValueForSetToObj(object valueinObj)
        {
            return new CFR(chbEnabled.Checked, (int)udThreshold.Value);
        }

        #region Interface IPropertyBarControlBase

        public event System.EventHandler ValueChanged;

        private bool loading;

        /// <summary>
        /// Anything but exactly one CFR leaves the controls as they were. The finally block clears
        /// loading even if the threshold lies outside 0 to 1000 and NumericUpDown throws.
        /// </summary>
        public void SetValue(object[] vals, object[] senders)
        {
            if (vals.Length == 1 && vals[0] is CFR)
            {
                loading = true;
                try
                {
                udThreshold.Value = (vals[0] as CFR).Threshold;
                chbEnabled.Checked = (vals[0] as CFR).Enabled;
                udThreshold.Enabled = chbEnabled.Checked;
                }
                finally
                {
                    loading = false;
                }
            }
        }

        public bool ReadOnly
        {
            get
            {
                return !Enabled;
            }

            set
            {
                // Setting false enables the whole control again, whatever its earlier state.
                Enabled = !value;
            }
        }

        #endregion

        private void OnValueChanged()
        {
            if (!loading && ValueChanged != null)
                ValueChanged(this, new System.EventArgs());
        }

        private void chbEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            // Keeps the threshold field usable only while CFR is enabled; during SetValue the
            // loading flag mutes the event.
            udThreshold.Enabled = chbEnabled.Checked;
            OnValueChanged();
        }

        private void udThreshold_ValueChanged(object sender, System.EventArgs e)
        {
            OnValueChanged();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.udThreshold = new System.Windows.Forms.NumericUpDown();
            this.chbEnabled = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblThreshold = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.udThreshold)).BeginInit();
            this.SuspendLayout();
            // 
            // udThreshold
            // 
            this.udThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.udThreshold.Location = new System.Drawing.Point(0, 48);
            this.udThreshold.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.udThreshold.Name = "udThreshold";
            this.udThreshold.Size = new System.Drawing.Size(150, 20);
            this.udThreshold.TabIndex = 0;
            this.udThreshold.ValueChanged += new System.EventHandler(this.udThreshold_ValueChanged);
            // 
            // chbEnabled
            // 
            this.chbEnabled.AutoSize = true;
            // 
            // 
            // 
            this.chbEnabled.BackgroundStyle.Class = "";
            this.chbEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbEnabled.Location = new System.Drawing.Point(2, 6);
            this.chbEnabled.Name = "chbEnabled";
            this.chbEnabled.Size = new System.Drawing.Size(69, 15);
            this.chbEnabled.TabIndex = 1;
            this.chbEnabled.Text = "#Enabled";
            this.chbEnabled.CheckedChanged += new System.EventHandler(this.chbEnabled_CheckedChanged);
            // 
            // lblThreshold
            // 
            this.lblThreshold.AutoSize = true;
            // 
            // 
            // 
            this.lblThreshold.BackgroundStyle.Class = "";
            this.lblThreshold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblThreshold.Location = new System.Drawing.Point(3, 32);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new System.Drawing.Size(58, 15);
            this.lblThreshold.TabIndex = 2;
            this.lblThreshold.Text = "#Threshold";
            // 
            // CFREditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblThreshold);
            this.Controls.Add(this.chbEnabled);
            this.Controls.Add(this.udThreshold);
            this.Name = "CFREditor";
            this.Size = new System.Drawing.Size(150, 71);
            ((System.ComponentModel.ISupportInitialize)(this.udThreshold)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private NumericUpDown udThreshold;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbEnabled;
        private DevComponents.DotNetBar.LabelX lblThreshold;

        #endregion
        #endregion
    }
}
