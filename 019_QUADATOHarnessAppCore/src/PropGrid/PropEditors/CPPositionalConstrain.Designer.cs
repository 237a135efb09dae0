namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    partial class CPPositionalConstrain
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        private void InitializeComponent()
        {
            this.btnCreateConstraint = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.lblTargetName = new DevComponents.DotNetBar.LabelX();
            this.btnDeleteConstraint = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.SuspendLayout();
            // 
            // btnCreateConstraint
            // 
            this.btnCreateConstraint.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCreateConstraint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateConstraint.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCreateConstraint.Enabled = false;
            this.btnCreateConstraint.Image = QUADATO.Harness.AppCore.Properties.Resources._16_Constrain_Simple_Pos_Master__alternative;
            this.btnCreateConstraint.Location = new System.Drawing.Point(112, 3);
            this.btnCreateConstraint.Name = "btnCreateConstraint";
            this.btnCreateConstraint.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnCreateConstraint.Size = new System.Drawing.Size(24, 21);
            this.btnCreateConstraint.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnCreateConstraint.SymbolSize = 11F;
            this.btnCreateConstraint.TabIndex = 8;
            this.btnCreateConstraint.Tooltip = "Select";
            this.btnCreateConstraint.Click += new System.EventHandler(this.btnGotoConstraint_Click);
            // 
            // lblTargetName
            // 
            this.lblTargetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblTargetName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTargetName.Enabled = false;
            this.lblTargetName.Image = QUADATO.Harness.AppCore.Properties.Resources._16_Connector;
            this.lblTargetName.Location = new System.Drawing.Point(3, 3);
            this.lblTargetName.Name = "lblTargetName";
            this.lblTargetName.Size = new System.Drawing.Size(102, 18);
            this.lblTargetName.TabIndex = 7;
            // 
            // btnDeleteConstraint
            // 
            this.btnDeleteConstraint.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDeleteConstraint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteConstraint.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDeleteConstraint.Enabled = false;
            this.btnDeleteConstraint.Image = QUADATO.Harness.AppCore.Properties.Resources._16_Delete;
            this.btnDeleteConstraint.Location = new System.Drawing.Point(138, 3);
            this.btnDeleteConstraint.Name = "btnDeleteConstraint";
            this.btnDeleteConstraint.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnDeleteConstraint.Size = new System.Drawing.Size(24, 21);
            this.btnDeleteConstraint.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnDeleteConstraint.SymbolSize = 11F;
            this.btnDeleteConstraint.TabIndex = 9;
            this.btnDeleteConstraint.Tooltip = "Select";
            this.btnDeleteConstraint.Click += new System.EventHandler(this.btnDeleteConstraint_Click);
            // 
            // CPPositionalConstrain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDeleteConstraint);
            this.Controls.Add(this.btnCreateConstraint);
            this.Controls.Add(this.lblTargetName);
            this.Name = "CPPositionalConstrain";
            this.Size = new System.Drawing.Size(163, 26);
            this.ResumeLayout(false);

        }

        #endregion

        public QUADATO.Harness.Primitives.StdControls.ButtonStd btnCreateConstraint;
        private DevComponents.DotNetBar.LabelX lblTargetName;
        public QUADATO.Harness.Primitives.StdControls.ButtonStd btnDeleteConstraint;

    }
}
