namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    partial class ButtonEditorCMD
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX btnAction;

        private void InitializeComponent()
        {
            this.btnAction = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // btnAction
            // 
            this.btnAction.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAction.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAction.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnAction.Location = new System.Drawing.Point(0, 0);
            this.btnAction.Name = "btnEditSuperPin";
            this.btnAction.Size = new System.Drawing.Size(92, 22);
            this.btnAction.TabIndex = 0;
            this.btnAction.Text = "! SuperpinEdit";
            this.btnAction.Click += new System.EventHandler(this.button_Click);
            // 
            // ButtonEditorCMD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAction);
            this.Name = "ctrlSuperPinEditor";
            this.Size = new System.Drawing.Size(92, 22);
            this.ResumeLayout(false);
        }
    }
}
