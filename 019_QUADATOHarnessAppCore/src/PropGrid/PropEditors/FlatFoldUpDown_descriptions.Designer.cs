namespace QUADATO.Harness.AppCore.PropGrid.PropEditors {
    partial class FlatFoldUpDown {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.btnFoldUp = new DevComponents.DotNetBar.ButtonX();
            this.btnFoldDown = new DevComponents.DotNetBar.ButtonX();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnFoldUp
            // 
            this.btnFoldUp.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.btnFoldUp.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnFoldUp.Enabled = false;
            this.btnFoldUp.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Up1;
            this.btnFoldUp.Location = new System.Drawing.Point(5, 5);
            this.langRes1.SetLRSable(this.btnFoldUp, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnFoldUp.Margin = new System.Windows.Forms.Padding(5);
            this.btnFoldUp.Name = "btnFoldUp";
            this.btnFoldUp.Size = new System.Drawing.Size(28, 28);
            this.btnFoldUp.TabIndex = 1;
            this.btnFoldUp.Click += new System.EventHandler(this.btnFoldUp_Click);
            // 
            // btnFoldDown
            // 
            this.btnFoldDown.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.btnFoldDown.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnFoldDown.Enabled = false;
            this.btnFoldDown.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Down1;
            this.btnFoldDown.Location = new System.Drawing.Point(43, 5);
            this.langRes1.SetLRSable(this.btnFoldDown, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnFoldDown.Margin = new System.Windows.Forms.Padding(5);
            this.btnFoldDown.Name = "btnFoldDown";
            this.btnFoldDown.Size = new System.Drawing.Size(28, 28);
            this.btnFoldDown.TabIndex = 1;
            this.btnFoldDown.Click += new System.EventHandler(this.btnFoldDown_Click);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "FlatFoldUpDown";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // FlatFoldUpDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnFoldUp);
            this.Controls.Add(this.btnFoldDown);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "FlatFoldUpDown";
            this.Size = new System.Drawing.Size(76, 38);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.ButtonX btnFoldUp;
        private DevComponents.DotNetBar.ButtonX btnFoldDown;
        private Harness.Common.LrsSystem.LangRes langRes1;
    }
}
