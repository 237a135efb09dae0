namespace QUADATO.Harness.AppCore.Navigators
{
    partial class NvgGeneralInfoRevision
    {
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
            this.lblRevision = new DevComponents.DotNetBar.LabelX();
            this.pnlProject = new System.Windows.Forms.Panel();
            this.txtRevison = new DevComponents.DotNetBar.Controls.TextBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.pnlDescription.SuspendLayout();
            this.pnlProject.SuspendLayout();
            this.SuspendLayout();
            // 
            // comDocProps
            // 
            this.langRes1.SetLRSable(this.comDocProps, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
            this.comDocProps.Size = new System.Drawing.Size(255, 144);
            this.comDocProps.BeforeContentChange += new QUADATO.Harness.Primitives.CommonDocPropsUI.BeforeContentChangeEventHandler(this.comDocProps_BeforeContentChange);
            // 
            // txtDescription
            // 
            this.txtDescription.Border.Class = "TextBoxBorder";
            this.txtDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtDescription.ButtonCustom.Tooltip = "";
            this.txtDescription.ButtonCustom2.Tooltip = "";
            this.langRes1.SetLRSable(this.txtDescription, QUADATO.Harness.Common.LrsSystem.LRSOption.ToolTipOnly);
            this.txtDescription.Size = new System.Drawing.Size(239, 229);
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // lblDescription
            // 
            // 
            // 
            // 
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Location = new System.Drawing.Point(12, 256);
            this.langRes1.SetLRSable(this.lblDescription, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
            this.langRes1.ControlClass = "NvgGeneralInfoPrj";
            // 
            // pnlDescription
            // 
            this.pnlDescription.Location = new System.Drawing.Point(0, 196);
            this.pnlDescription.Size = new System.Drawing.Size(255, 259);
            // 
            // lblRevision
            // 
            this.lblRevision.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRevision.AutoSize = true;
            // 
            // 
            // 
            this.lblRevision.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRevision.Location = new System.Drawing.Point(12, 10);
            this.langRes1.SetLRSable(this.lblRevision, QUADATO.Harness.Common.LrsSystem.LRSOption.ToolTipOnly);
            this.lblRevision.Name = "lblRevision";
            this.lblRevision.Size = new System.Drawing.Size(48, 15);
            this.lblRevision.TabIndex = 9;
            this.lblRevision.Text = "Revision:";
            // 
            // pnlProject
            // 
            this.pnlProject.Controls.Add(this.txtRevison);
            this.pnlProject.Controls.Add(this.lblRevision);
            this.pnlProject.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProject.Location = new System.Drawing.Point(0, 144);
            this.langRes1.SetLRSable(this.pnlProject, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
            this.pnlProject.Name = "pnlProject";
            this.pnlProject.Size = new System.Drawing.Size(255, 52);
            this.pnlProject.TabIndex = 11;
            // 
            // txtRevison
            // 
            this.txtRevison.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtRevison.Border.Class = "TextBoxBorder";
            this.txtRevison.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtRevison.ButtonCustom.Tooltip = "";
            this.txtRevison.ButtonCustom2.Tooltip = "";
            this.txtRevison.Location = new System.Drawing.Point(12, 29);
            this.langRes1.SetLRSable(this.txtRevison, QUADATO.Harness.Common.LrsSystem.LRSOption.ToolTipOnly);
            this.txtRevison.Name = "txtRevison";
            this.txtRevison.Size = new System.Drawing.Size(235, 20);
            this.txtRevison.TabIndex = 11;
            this.txtRevison.TextChanged += new System.EventHandler(this.txtRevison_TextChanged);
            // 
            // NvgGeneralInfoRevision
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlProject);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
            this.Name = "NvgGeneralInfoDrawing";
            this.Size = new System.Drawing.Size(255, 455);
            this.Controls.SetChildIndex(this.comDocProps, 0);
            this.Controls.SetChildIndex(this.pnlProject, 0);
            this.Controls.SetChildIndex(this.pnlDescription, 0);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.pnlDescription.ResumeLayout(false);
            this.pnlProject.ResumeLayout(false);
            this.pnlProject.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblRevision;
        private System.Windows.Forms.Panel pnlProject;
        private DevComponents.DotNetBar.Controls.TextBoxX txtRevison;
    }
}
