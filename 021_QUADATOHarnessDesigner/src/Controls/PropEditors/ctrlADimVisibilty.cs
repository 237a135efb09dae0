/*
 * Property-bar editor with four checkboxes for wires, cables, flat cables and bundles. A change to
 * any box raises ValueChanged, and ReadOnly enables or disables all four together.
 */
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public partial class ctrlADimVisibilty : UserControl, IPropertyBarControl
    {
        private System.ComponentModel.IContainer components;
        private PICheckBox chbWires;
        private PICheckBox chbCables;
        private PICheckBox chbFlatCables;
        private PICheckBox chbBundles;
        private Common.LrsSystem.LangRes langRes1;

        public ctrlADimVisibilty()
            : base()
        {
            InitializeComponent();
        }

        public  event EventHandler ValueChanged;
       
        public  bool ReadOnly 
        {
            get 
            {

                // All four boxes are enabled together, so the bundles box's state stands for all
                // of them.
                return !chbBundles.Enabled;
            }
            set
            {
                chbBundles.Enabled = chbWires.Enabled = chbCables.Enabled = chbFlatCables.Enabled = !value;
            }
        }

        /// <summary>
        /// Merges one more object's flag into a box. A checked box meeting false, or an unchecked
        /// box meeting true, becomes Indeterminate. A matching value, or a box already
        /// Indeterminate, is left as it is. For example, Checked merged with true stays Checked,
        /// while merged with false it becomes Indeterminate.
        /// </summary>
        private void UpdateCheckboxState(CheckBoxX chb, bool val2merge)
        {
            if (chb.CheckState == System.Windows.Forms.CheckState.Checked && val2merge == false ||
                chb.CheckState == System.Windows.Forms.CheckState.Unchecked && val2merge == true)
            {
                chb.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            }
        }


        private void RaiseValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// All four checkboxes share this handler.
        /// </summary>
        private void chbWires_CheckedChanged(object sender, EventArgs e)
        {
            RaiseValueChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// By Location the boxes stack from the top as wires, bundles, cables, then flat cables.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chbWires = new QUADATO.Harness.AppCore.PropGrid.PICheckBox();
            this.chbCables = new QUADATO.Harness.AppCore.PropGrid.PICheckBox();
            this.chbFlatCables = new QUADATO.Harness.AppCore.PropGrid.PICheckBox();
            this.chbBundles = new QUADATO.Harness.AppCore.PropGrid.PICheckBox();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // chbWires
            // 
            this.chbWires.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chbWires.BackgroundStyle.Class = "";
            this.chbWires.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbWires.FocusCuesEnabled = false;
            this.chbWires.Location = new System.Drawing.Point(3, 3);
            this.langRes1.SetLRSable(this.chbWires, LRSOption.Translate);
            this.chbWires.Name = "chbWires";
            this.chbWires.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.chbWires.ReadOnly = false;
            this.chbWires.Size = new System.Drawing.Size(122, 23);
            this.chbWires.TabIndex = 0;
            this.chbWires.Text = "#Draty";
            this.chbWires.CheckedChanged += new System.EventHandler(this.chbWires_CheckedChanged);
            // 
            // chbCables
            // 
            this.chbCables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chbCables.BackgroundStyle.Class = "";
            this.chbCables.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCables.FocusCuesEnabled = false;
            this.chbCables.Location = new System.Drawing.Point(3, 61);
            this.langRes1.SetLRSable(this.chbCables, LRSOption.Translate);
            this.chbCables.Name = "chbCables";
            this.chbCables.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.chbCables.ReadOnly = false;
            this.chbCables.Size = new System.Drawing.Size(122, 23);
            this.chbCables.TabIndex = 0;
            this.chbCables.Text = "#Kably";
            this.chbCables.CheckedChanged += new System.EventHandler(this.chbWires_CheckedChanged);
            // 
            // chbFlatCables
            // 
            this.chbFlatCables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chbFlatCables.BackgroundStyle.Class = "";
            this.chbFlatCables.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbFlatCables.FocusCuesEnabled = false;
            this.chbFlatCables.Location = new System.Drawing.Point(3, 90);
            this.langRes1.SetLRSable(this.chbFlatCables, LRSOption.Translate);
            this.chbFlatCables.Name = "chbFlatCables";
            this.chbFlatCables.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.chbFlatCables.ReadOnly = false;
            this.chbFlatCables.Size = new System.Drawing.Size(122, 23);
            this.chbFlatCables.TabIndex = 0;
            this.chbFlatCables.Text = "#Plochace";
            this.chbFlatCables.CheckedChanged += new System.EventHandler(this.chbWires_CheckedChanged);
            // 
            // chbBundles
            // 
            this.chbBundles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chbBundles.BackgroundStyle.Class = "";
            this.chbBundles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbBundles.FocusCuesEnabled = false;
            this.chbBundles.Location = new System.Drawing.Point(3, 32);
            this.langRes1.SetLRSable(this.chbBundles, LRSOption.Translate);
            this.chbBundles.Name = "chbBundles";
            this.chbBundles.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.chbBundles.ReadOnly = false;
            this.chbBundles.Size = new System.Drawing.Size(122, 23);
            this.chbBundles.TabIndex = 0;
            this.chbBundles.Text = "#Bundely";
            this.chbBundles.CheckedChanged += new System.EventHandler(this.chbWires_CheckedChanged);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "ctrlADimVisibilty";
            this.langRes1.Namespace = "Designer";
            this.langRes1.Parent = this;
            // 
            // ctrlADimVisibilty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chbBundles);
            this.Controls.Add(this.chbFlatCables);
            this.Controls.Add(this.chbCables);
            this.Controls.Add(this.chbWires);
            this.langRes1.SetLRSable(this, LRSOption.Translate);
            this.Name = "ctrlADimVisibilty";
            this.Size = new System.Drawing.Size(128, 123);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
