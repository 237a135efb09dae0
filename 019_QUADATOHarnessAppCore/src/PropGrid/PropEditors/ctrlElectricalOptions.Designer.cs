using System.Windows.Forms;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.AppCore.Properties;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    partial class ctrlElectricalOptions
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
            this.chlbElOptions = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // chlbElOptions
            // 
            this.chlbElOptions.CheckOnClick = true;
            this.chlbElOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chlbElOptions.FormattingEnabled = true;
            this.chlbElOptions.IntegralHeight = false;
            this.chlbElOptions.Location = new System.Drawing.Point(0, 0);
            this.chlbElOptions.Name = "chlbElOptions";
            this.chlbElOptions.Size = new System.Drawing.Size(178, 79);
            this.chlbElOptions.TabIndex = 0;
            this.chlbElOptions.ItemCheck += new ItemCheckEventHandler(this.chlbElOptions_ItemCheck);
            // 
            // ctrlElectricalOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = Resources.plusko;
            this.Controls.Add(this.chlbElOptions);
            this.Name = "ctrlElectricalOptions";
            this.Size = new System.Drawing.Size(178, 79);
            this.ResumeLayout(false);

        }

        #endregion

        private CheckedListBox chlbElOptions;
    }
}
