using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.CommonOcc;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	partial class FlatFoldType
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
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
			this.btnFold = new DevComponents.DotNetBar.ButtonX();
			this.btnDFold = new DevComponents.DotNetBar.ButtonX();
			this.btnPlain = new DevComponents.DotNetBar.ButtonX();
			this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnFold
			// 
			this.btnFold.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.btnFold.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnFold.Enabled = false;
			this.btnFold.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Flip;
			this.btnFold.Location = new System.Drawing.Point(43, 5);
			this.langRes1.SetLRSable(this.btnFold, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.btnFold.Margin = new System.Windows.Forms.Padding(5);
			this.btnFold.Name = "btnFold";
			this.btnFold.Size = new System.Drawing.Size(28, 28);
			this.btnFold.TabIndex = 1;
			this.btnFold.Click += new System.EventHandler(this.btnFlip_Click);
			// 
			// btnDFold
			// 
			this.btnDFold.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.btnDFold.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnDFold.Enabled = false;
			this.btnDFold.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_DoubleFlip;
			this.btnDFold.Location = new System.Drawing.Point(81, 5);
			this.langRes1.SetLRSable(this.btnDFold, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.btnDFold.Margin = new System.Windows.Forms.Padding(5);
			this.btnDFold.Name = "btnDFold";
			this.btnDFold.Size = new System.Drawing.Size(28, 28);
			this.btnDFold.TabIndex = 1;
			this.btnDFold.Click += new System.EventHandler(this.btnDFlip_Click);
			// 
			// btnPlain
			// 
			this.btnPlain.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.btnPlain.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnPlain.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Straight;
			this.btnPlain.Location = new System.Drawing.Point(5, 5);
			this.langRes1.SetLRSable(this.btnPlain, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.btnPlain.Margin = new System.Windows.Forms.Padding(5);
			this.btnPlain.Name = "btnPlain";
			this.btnPlain.Size = new System.Drawing.Size(28, 28);
			this.btnPlain.TabIndex = 1;
			this.btnPlain.Click += new System.EventHandler(this.btnPlain_Click);
			// 
			// langRes1
			// 
			this.langRes1.ControlClass = "FlatFoldType";
			this.langRes1.Namespace = "Controls";
			this.langRes1.Parent = this;
			// 
			// FlatFoldType
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnFold);
			this.Controls.Add(this.btnDFold);
			this.Controls.Add(this.btnPlain);
			this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.Name = "FlatFoldType";
			this.Size = new System.Drawing.Size(114, 38);
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
			this.ResumeLayout(false);
		}
        #endregion

		private DevComponents.DotNetBar.ButtonX btnFold;
		private DevComponents.DotNetBar.ButtonX btnDFold;
		private DevComponents.DotNetBar.ButtonX btnPlain;
		private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
    }
}
