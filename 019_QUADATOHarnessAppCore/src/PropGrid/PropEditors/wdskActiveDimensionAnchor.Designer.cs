namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    partial class wdskActiveDimensionAnchor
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
            this.btnEnd = new DevComponents.DotNetBar.ButtonX();
            this.btnStart = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // btnEnd
            // 
            this.btnEnd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEnd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnEnd.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_ActiveDimensionEnd;
            this.btnEnd.Location = new System.Drawing.Point(32, 3);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(23, 23);
            this.btnEnd.TabIndex = 0;
            this.btnEnd.Click += new System.EventHandler(this.btnX_Click);
            // 
            // btnStart
            // 
            this.btnStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStart.Checked = true;
            this.btnStart.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnStart.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_ActiveDimensionBegin;
            this.btnStart.Location = new System.Drawing.Point(3, 3);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(23, 23);
            this.btnStart.TabIndex = 0;
            this.btnStart.CheckedChanged += new System.EventHandler(this.btnStart_CheckedChanged);
            this.btnStart.Click += new System.EventHandler(this.btnX_Click);
            // 
            // wdskActiveDimensionAnchor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnStart);
            this.Name = "wdskActiveDimensionAnchor";
            this.Size = new System.Drawing.Size(58, 29);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.ButtonX btnStart;
        private DevComponents.DotNetBar.ButtonX btnEnd;
    }
}
