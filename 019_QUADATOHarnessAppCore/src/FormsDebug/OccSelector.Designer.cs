namespace QUADATO.Harness.AppCore.FormsDebug
{
    partial class OccSelector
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
            this.lblType = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.lblOcc = new System.Windows.Forms.Label();
            this.cmbOccurrence = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(3, 6);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(51, 13);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "OccType";
            // 
            // cmbType
            // 
            this.cmbType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(67, 3);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(311, 21);
            this.cmbType.TabIndex = 1;
            this.cmbType.SelectionChangeCommitted += new System.EventHandler(this.cmbType_SelectionChangeCommitted);
            // 
            // lblOcc
            // 
            this.lblOcc.AutoSize = true;
            this.lblOcc.Location = new System.Drawing.Point(3, 33);
            this.lblOcc.Name = "lblOcc";
            this.lblOcc.Size = new System.Drawing.Size(58, 13);
            this.lblOcc.TabIndex = 2;
            this.lblOcc.Text = "Occ Name";
            // 
            // cmbOccurrence
            // 
            this.cmbOccurrence.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOccurrence.FormattingEnabled = true;
            this.cmbOccurrence.Location = new System.Drawing.Point(67, 30);
            this.cmbOccurrence.Name = "cmbOccurrence";
            this.cmbOccurrence.Size = new System.Drawing.Size(311, 21);
            this.cmbOccurrence.TabIndex = 1;
            this.cmbOccurrence.SelectionChangeCommitted += new System.EventHandler(this.cmbOccurrence_SelectionChangeCommitted);
            // 
            // OccSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblOcc);
            this.Controls.Add(this.cmbOccurrence);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.lblType);
            this.Name = "OccSelector";
            this.Size = new System.Drawing.Size(381, 54);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label lblOcc;
        private System.Windows.Forms.ComboBox cmbOccurrence;
    }
}
