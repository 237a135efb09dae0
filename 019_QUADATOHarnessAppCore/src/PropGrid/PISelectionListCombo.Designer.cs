namespace QUADATO.Harness.AppCore.PropGrid
{
    partial class PISelectionListCombo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.comboBoxStd1 = new QUADATO.Harness.Primitives.StdControls.ComboBoxStd();
            this.labelStd1 = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.SuspendLayout();
            // 
            // comboBoxStd1
            // 
            this.comboBoxStd1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStd1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxStd1.FormattingEnabled = true;
            this.comboBoxStd1.IsControlInvalid = false;
            this.comboBoxStd1.ItemHeight = 15;
            this.comboBoxStd1.Location = new System.Drawing.Point(0, 0);
            this.comboBoxStd1.Name = "comboBoxStd1";
            this.comboBoxStd1.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxStd1.TabIndex = 0;
            this.comboBoxStd1.SelectedIndexChanged += new System.EventHandler(this.comboBoxStd1_SelectedIndexChanged);
            // 
            // labelStd1
            // 
            this.labelStd1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelStd1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelStd1.IsControlInvalid = false;
            this.labelStd1.Name = "labelStd1";
            this.labelStd1.Text = "";
            this.labelStd1.AutoSize = true;
            this.labelStd1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelStd1.TabIndex = 1;
            // 
            // PISelectionListCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PISelectionListCombo";
            this.Size = new System.Drawing.Size(100, 40);
            this.Controls.Add(this.comboBoxStd1);
            this.Controls.Add(this.labelStd1);
            this.ResumeLayout(false);
        }

        #endregion

        private QUADATO.Harness.Primitives.StdControls.ComboBoxStd comboBoxStd1;
        private QUADATO.Harness.Primitives.StdControls.LabelStd labelStd1;
    }
}
