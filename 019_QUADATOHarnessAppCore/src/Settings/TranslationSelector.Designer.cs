namespace QUADATO.Harness.AppCore.Settings
{
    partial class TranslationSelector
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chTransActivated = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cmbSelectedLanguage = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.SuspendLayout();
            // 
            // chTransActivated
            // 
            this.chTransActivated.BackgroundStyle.Class = "";
            this.chTransActivated.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chTransActivated.Location = new System.Drawing.Point(4, 6);
            this.chTransActivated.Name = "chTransActivated";
            this.chTransActivated.Size = new System.Drawing.Size(247, 23);
            this.chTransActivated.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chTransActivated.TabIndex = 0;
            this.chTransActivated.TabStop = false;
            this.chTransActivated.Text = "Use custom translation";
            this.chTransActivated.CheckedChanged += new System.EventHandler(this.chTransActivated_CheckedChanged);
            // 
            // cmbSelectedLanguage
            // 
            this.cmbSelectedLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSelectedLanguage.DisplayMember = "Text";
            this.cmbSelectedLanguage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSelectedLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSelectedLanguage.FormattingEnabled = true;
            this.cmbSelectedLanguage.ItemHeight = 14;
            this.cmbSelectedLanguage.Location = new System.Drawing.Point(4, 35);
            this.cmbSelectedLanguage.Name = "cmbSelectedLanguage";
            this.cmbSelectedLanguage.Size = new System.Drawing.Size(257, 20);
            this.cmbSelectedLanguage.TabIndex = 1;
            this.cmbSelectedLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbSelectedLanguage_SelectedIndexChanged);
            // 
            // TranslationSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbSelectedLanguage);
            this.Controls.Add(this.chTransActivated);
            this.Name = "TranslationSelector";
            this.Size = new System.Drawing.Size(264, 62);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.Controls.CheckBoxX chTransActivated;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbSelectedLanguage;
    }
}
