using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Core.Interfaces;
using System;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public partial class ColumnsSpiderEditor : UserControl, IPropertyBarControl
    {
        /// <summary>
        /// While true, selection changes in either combo raise no ValueChanged.
        /// </summary>
        protected bool _killEvents = false;

        public ColumnsSpiderEditor()
        {
            InitializeComponent();

        }

        #region Interface IPropertyBarControlBase

        public event System.EventHandler ValueChanged;


        public bool ReadOnly
        {
            get
            {
                return !Enabled;
            }

            set
            {
                // Setting true disables; setting false keeps the current Enabled state.
                Enabled = Enabled && !value;
            }
        }

        #endregion

        private void cmbFirstText_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!_killEvents)
            {
                OnColumnChanged();
            }
        }

        private void cmbSecondText_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!_killEvents)
            {
                OnColumnChanged();
            }
        }

        private void OnColumnChanged()
        {
            // Checks _killEvents itself, so callers other than the combo handlers are suppressed
            // as well.
            if (!_killEvents && ValueChanged != null)
                ValueChanged(this, new System.EventArgs());
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.cmbFirstText = new QUADATO.Harness.Primitives.StdControls.ComboBoxStd();
            this.cmbSecondText = new QUADATO.Harness.Primitives.StdControls.ComboBoxStd();
            this.SuspendLayout();
            // 
            // cmbFirstText
            // 
            this.cmbFirstText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFirstText.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFirstText.FormattingEnabled = true;
            this.cmbFirstText.Location = new System.Drawing.Point(0, 0);
            this.cmbFirstText.Name = "cmbFirstText";
            this.cmbFirstText.Size = new System.Drawing.Size(150, 21);
            this.cmbFirstText.TabIndex = 0;
            this.cmbFirstText.SelectedIndexChanged += new System.EventHandler(this.cmbFirstText_SelectedIndexChanged);
            // 
            // cmbSecondText
            // 
            this.cmbSecondText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSecondText.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSecondText.FormattingEnabled = true;
            this.cmbSecondText.Location = new System.Drawing.Point(0, 24);
            this.cmbSecondText.Name = "cmbSecondText";
            this.cmbSecondText.Size = new System.Drawing.Size(150, 21);
            this.cmbSecondText.TabIndex = 1;
            this.cmbSecondText.SelectedIndexChanged += new System.EventHandler(this.cmbSecondText_SelectedIndexChanged);
            // 
            // ColumnsSpiderEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbSecondText);
            this.Controls.Add(this.cmbFirstText);
            this.Name = "ColumnsSpiderEditor";
            this.Size = new System.Drawing.Size(150, 47);
            this.ResumeLayout(false);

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
        private QUADATO.Harness.Primitives.StdControls.ComboBoxStd cmbFirstText;
        private QUADATO.Harness.Primitives.StdControls.ComboBoxStd cmbSecondText;


        #endregion
        #endregion
    }
}
