namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    partial class WireSymbolSelector
    {
        private System.ComponentModel.IContainer components;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtWireSymbol;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnBrowse;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnDel;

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
            this.btnBrowse = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.txtWireSymbol = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.btnDel = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.SuspendLayout();
            // 
            // btnBrowse
            // 
            this.btnBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowse.Location = new System.Drawing.Point(126, 0);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnBrowse.Size = new System.Drawing.Size(24, 20);
            this.btnBrowse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "..";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtWireSymbol
            // 
            this.txtWireSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWireSymbol.Border.Class = "TextBoxBorder";
            this.txtWireSymbol.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtWireSymbol.ButtonCustom.Tooltip = "";
            this.txtWireSymbol.ButtonCustom2.Tooltip = "";
            this.txtWireSymbol.Location = new System.Drawing.Point(0, 0);
            this.txtWireSymbol.Name = "txtWireSymbol";
            this.txtWireSymbol.ReadOnly = true;
            this.txtWireSymbol.Size = new System.Drawing.Size(122, 20);
            this.txtWireSymbol.TabIndex = 2;
            // 
            // btnDel
            // 
            this.btnDel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDel.Image = QUADATO.Harness.AppCore.Properties.Resources._16_Delete1;
            this.btnDel.Location = new System.Drawing.Point(152, 0);
            this.btnDel.Name = "btnDel";
            this.btnDel.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnDel.Size = new System.Drawing.Size(24, 20);
            this.btnDel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDel.TabIndex = 4;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // WireSymbolSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtWireSymbol);
            this.Name = "WireSymbolSelector";
            this.Size = new System.Drawing.Size(180, 21);
            this.ResumeLayout(false);
        }
    }
}
