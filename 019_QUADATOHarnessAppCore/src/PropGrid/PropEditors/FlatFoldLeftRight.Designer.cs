using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	partial class FlatFoldLeftRight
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
			this.btnFoldLeft = new DevComponents.DotNetBar.ButtonX();
			this.btnFoldRight = new DevComponents.DotNetBar.ButtonX();
			this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnFoldLeft
			// 
			this.btnFoldLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.btnFoldLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnFoldLeft.Enabled = false;
			this.btnFoldLeft.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Left;
			this.btnFoldLeft.Location = new System.Drawing.Point(5, 5);
			this.langRes1.SetLRSable(this.btnFoldLeft, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.btnFoldLeft.Margin = new System.Windows.Forms.Padding(5);
			this.btnFoldLeft.Name = "btnFoldLeft";
			this.btnFoldLeft.Size = new System.Drawing.Size(28, 28);
			this.btnFoldLeft.TabIndex = 1;
			this.btnFoldLeft.Click += new System.EventHandler(this.btnFoldLeft_Click);
			// 
			// btnFoldRight
			// 
			this.btnFoldRight.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.btnFoldRight.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnFoldRight.Enabled = false;
			this.btnFoldRight.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Right;
			this.btnFoldRight.Location = new System.Drawing.Point(43, 5);
			this.langRes1.SetLRSable(this.btnFoldRight, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.btnFoldRight.Margin = new System.Windows.Forms.Padding(5);
			this.btnFoldRight.Name = "btnFoldRight";
			this.btnFoldRight.Size = new System.Drawing.Size(28, 28);
			this.btnFoldRight.TabIndex = 1;
			this.btnFoldRight.Click += new System.EventHandler(this.btnFoldRight_Click);
			// 
			// langRes1
			// 
			this.langRes1.ControlClass = "FlatFoldLeftRight";
			this.langRes1.Namespace = "Controls";
			this.langRes1.Parent = this;
			// 
			// FlatFoldLeftRight
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnFoldLeft);
			this.Controls.Add(this.btnFoldRight);
			this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.Name = "FlatFoldLeftRight";
			this.Size = new System.Drawing.Size(76, 38);
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevComponents.DotNetBar.ButtonX btnFoldLeft;
		private DevComponents.DotNetBar.ButtonX btnFoldRight;
		private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
    }
}
