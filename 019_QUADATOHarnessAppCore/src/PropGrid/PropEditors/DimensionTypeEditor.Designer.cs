namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    partial class DimensionTypeEditor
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
            this.components = new System.ComponentModel.Container();
            this.rdbVertical = new System.Windows.Forms.RadioButton();
            this.rdbHorizontal = new System.Windows.Forms.RadioButton();
            this.rdbAligned = new System.Windows.Forms.RadioButton();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // rdbVertical
            // 
            this.rdbVertical.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rdbVertical.AutoSize = true;
            this.rdbVertical.Location = new System.Drawing.Point(12, 36);
            this.langRes1.SetLRSable(this.rdbVertical, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.rdbVertical.Name = "rdbVertical";
            this.rdbVertical.Size = new System.Drawing.Size(60, 17);
            this.rdbVertical.TabIndex = 2;
            this.rdbVertical.Text = "Vertical";
            this.rdbVertical.UseVisualStyleBackColor = true;
            this.rdbVertical.CheckedChanged += new System.EventHandler(this.rdbVertical_CheckedChanged);
            // 
            // rdbHorizontal
            // 
            this.rdbHorizontal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rdbHorizontal.AutoSize = true;
            this.rdbHorizontal.Location = new System.Drawing.Point(12, 20);
            this.langRes1.SetLRSable(this.rdbHorizontal, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.rdbHorizontal.Name = "rdbHorizontal";
            this.rdbHorizontal.Size = new System.Drawing.Size(72, 17);
            this.rdbHorizontal.TabIndex = 1;
            this.rdbHorizontal.Text = "Horizontal";
            this.rdbHorizontal.UseVisualStyleBackColor = true;
            this.rdbHorizontal.CheckedChanged += new System.EventHandler(this.rdbHorizontal_CheckedChanged);
            // 
            // rdbAligned
            // 
            this.rdbAligned.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rdbAligned.AutoSize = true;
            this.rdbAligned.Location = new System.Drawing.Point(12, 4);
            this.langRes1.SetLRSable(this.rdbAligned, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.rdbAligned.Name = "rdbAligned";
            this.rdbAligned.Size = new System.Drawing.Size(60, 17);
            this.rdbAligned.TabIndex = 0;
            this.rdbAligned.Text = "Aligned";
            this.rdbAligned.UseVisualStyleBackColor = true;
            this.rdbAligned.CheckedChanged += new System.EventHandler(this.rdbAligned_CheckedChanged);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "DimensionTypeEditor";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // DimensionTypeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rdbVertical);
            this.Controls.Add(this.rdbHorizontal);
            this.Controls.Add(this.rdbAligned);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.Name = "DimensionTypeEditor";
            this.Size = new System.Drawing.Size(101, 58);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rdbVertical;
        private System.Windows.Forms.RadioButton rdbHorizontal;
        private System.Windows.Forms.RadioButton rdbAligned;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
    }
}
