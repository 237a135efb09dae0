namespace QUADATO.Harness.AppCore.FormsDebug
{
    partial class BundleInnerOrganization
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bundleDiamTester1 = new QUADATO.Harness.Primitives.DebugControls.BundleDiamTester();
            this.SuspendLayout();
            // 
            // bundleDiamTester1
            // 
            this.bundleDiamTester1.Algorithm = default(QUADATO.Harness.MathLib.Algorithms.BundleDiamAlg);
            this.bundleDiamTester1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bundleDiamTester1.Location = new System.Drawing.Point(0, 0);
            this.bundleDiamTester1.Name = "bundleDiamTester1";
            this.bundleDiamTester1.Radii = null;
            this.bundleDiamTester1.Size = new System.Drawing.Size(450, 334);
            this.bundleDiamTester1.TabIndex = 0;
            // 
            // BundleInnerOrganization
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 334);
            this.Controls.Add(this.bundleDiamTester1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "BundleInnerOrganization";
            this.Text = "BundleInnerOrganization";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BundleInnerOrganization_FormClosed);
            this.ResumeLayout(false);
        }

        #endregion

        private QUADATO.Harness.Primitives.DebugControls.BundleDiamTester bundleDiamTester1;
    }
}
