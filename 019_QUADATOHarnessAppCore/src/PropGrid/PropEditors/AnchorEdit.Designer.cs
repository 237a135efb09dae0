namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    partial class AnchorEdit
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
            this.chkAnchor = new QUADATO.Harness.Primitives.StdControls.ButtonCheck();
            this.SuspendLayout();
            // 
            // chkAnchor
            // 
            this.chkAnchor.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkAnchor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAnchor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.chkAnchor.Image = QUADATO.Harness.AppCore.Properties.Resources._16_Lock_grey;
            this.chkAnchor.Location = new System.Drawing.Point(151, 3);
            this.chkAnchor.Name = "chkAnchor";
            this.chkAnchor.PressedImage = QUADATO.Harness.AppCore.Properties.Resources._16_Lock;
            this.chkAnchor.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.chkAnchor.Size = new System.Drawing.Size(24, 21);
            this.chkAnchor.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.chkAnchor.SymbolSize = 11F;
            this.chkAnchor.TabIndex = 6;
            this.chkAnchor.Tooltip = "Select";
            this.chkAnchor.Click += new System.EventHandler(this.chkAnchor_Click);
            // 
            // AnchorEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkAnchor);
            this.Name = "AnchorEdit";
            this.Size = new System.Drawing.Size(178, 27);
            this.ResumeLayout(false);

        }

        #endregion

        public QUADATO.Harness.Primitives.StdControls.ButtonCheck chkAnchor;
    }
}
