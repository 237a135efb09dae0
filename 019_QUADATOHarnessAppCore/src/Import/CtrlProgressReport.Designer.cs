namespace QUADATO.Harness.AppCore.Import
{
    partial class CtrlProgressReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.biCopyAll = new DevComponents.DotNetBar.ButtonItem();
            this.biSave = new DevComponents.DotNetBar.ButtonItem();
            this.tivResult = new TaskItemView();
            this.prgExport = new DevComponents.DotNetBar.Controls.ProgressBarX();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1});
            this.contextMenuBar1.Location = new System.Drawing.Point(269, 210);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(104, 25);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.contextMenuBar1.TabIndex = 5;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Tag = "";
            this.contextMenuBar1.Text = "#contextMenuBar1";
            // 
            // buttonItem1
            // 
            this.buttonItem1.AutoExpandOnClick = true;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biCopyAll,
            this.biSave});
            this.buttonItem1.Tag = "!nolrs";
            this.buttonItem1.Text = "#buttonItem1";
            // 
            // biCopyAll
            // 
            this.biCopyAll.Image = QUADATO.Harness.AppCore.Properties.Resources._16_CopyDoc;
            this.biCopyAll.Name = "biCopyAll";
            this.biCopyAll.Text = "#Copy selected to clipboard";
            // 
            // biSave
            // 
            this.biSave.Image = QUADATO.Harness.AppCore.Properties.Resources._16_Save;
            this.biSave.Name = "biSave";
            this.biSave.Text = "#Save result";
            // 
            // tivResult
            // 
            this.tivResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.contextMenuBar1.SetContextMenuEx(this.tivResult, this.buttonItem1);
            this.tivResult.Location = new System.Drawing.Point(14, 50);
            this.tivResult.Name = "tivResult";
            this.tivResult.Size = new System.Drawing.Size(488, 201);
            this.tivResult.TabIndex = 4;
            // 
            // prgExport
            // 
            this.prgExport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgExport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.prgExport.Location = new System.Drawing.Point(14, 18);
            this.prgExport.Name = "prgExport";
            this.prgExport.Size = new System.Drawing.Size(487, 24);
            this.prgExport.TabIndex = 3;
            // 
            // CtrlProgressReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contextMenuBar1);
            this.Controls.Add(this.prgExport);
            this.Controls.Add(this.tivResult);
            this.Name = "CtrlProgressReport";
            this.Size = new System.Drawing.Size(516, 276);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem biCopyAll;
        private DevComponents.DotNetBar.ButtonItem biSave;
        private TaskItemView tivResult;
        private DevComponents.DotNetBar.Controls.ProgressBarX prgExport;
    }
}
