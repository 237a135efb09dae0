using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	partial class FillEditor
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
			this.chkUseFilling = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.fppFillPattern = new QUADATO.Harness.Primitives.Editors.Patterns.ComboBoxPatternFill(this.components);
			this.lblColors = new System.Windows.Forms.Label();
			this.cpiBackgroundColor = new PIColorPicker();
			this.cpiFillColor = new PIColorPicker();
			this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
			this.SuspendLayout();
			// 
			// chkUseFilling
			// 
			this.chkUseFilling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right));
			this.chkUseFilling.AutoSize = true;
			this.chkUseFilling.Location = new System.Drawing.Point(4, 4);
			this.langRes1.SetLRSable(this.chkUseFilling, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.chkUseFilling.Name = "chkUseFilling";
			this.chkUseFilling.Size = new System.Drawing.Size(38, 17);
			this.chkUseFilling.TabIndex = 0;
			this.chkUseFilling.Text = "Fill";
			this.chkUseFilling.CheckedChanged += new System.EventHandler(this.chkUseFilling_CheckedChanged);
			// 
			// fppFillPattern
			// 
			this.fppFillPattern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right));
			this.fppFillPattern.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.fppFillPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fppFillPattern.FillPattern = QUADATO.Harness.MathLib.Styling.FPattern.Invalid;
			this.fppFillPattern.FormattingEnabled = true;
			this.fppFillPattern.ItemHeight = 15;
			this.fppFillPattern.Location = new System.Drawing.Point(0, 22);
			this.langRes1.SetLRSable(this.fppFillPattern, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.fppFillPattern.Name = "fppFillPattern";
			this.fppFillPattern.Size = new System.Drawing.Size(150, 21);
			this.fppFillPattern.TabIndex = 1;
			this.fppFillPattern.SelectedIndexChanged += new System.EventHandler(this.fppFillPattern_SelectedIndexChanged);
			// 
			// lblColors
			// 
			this.lblColors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right));
			this.lblColors.AutoSize = true;
			this.lblColors.Location = new System.Drawing.Point(4, 44);
			this.langRes1.SetLRSable(this.lblColors, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.lblColors.Name = "lblColors";
			this.lblColors.Size = new System.Drawing.Size(108, 13);
			this.lblColors.TabIndex = 2;
			this.lblColors.Text = "Hatch / Background:";
			// 
			// cpiBackgroundColor
			// 
			this.cpiBackgroundColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right));
			this.cpiBackgroundColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cpiBackgroundColor.DropDownHeight = 1;
			this.cpiBackgroundColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cpiBackgroundColor.DropDownWidth = 1;
			this.cpiBackgroundColor.FormattingEnabled = true;
			this.cpiBackgroundColor.IntegralHeight = false;
			this.cpiBackgroundColor.Items.AddRange(new object[] {
			"Color",
			"Color",
			"Color",
			"Color"});
			this.cpiBackgroundColor.Location = new System.Drawing.Point(0, 84);
			this.langRes1.SetLRSable(this.cpiBackgroundColor, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.cpiBackgroundColor.Name = "cpiBackgroundColor";
			this.cpiBackgroundColor.ReadOnly = false;
			this.cpiBackgroundColor.Size = new System.Drawing.Size(150, 22);
			this.cpiBackgroundColor.TabIndex = 4;
			this.cpiBackgroundColor.SelectedColorChanged += new System.EventHandler(this.cpiBackgroundColor_SelectedColorChanged);
			// 
			// cpiFillColor
			// 
			this.cpiFillColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right));
			this.cpiFillColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cpiFillColor.DropDownHeight = 1;
			this.cpiFillColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cpiFillColor.DropDownWidth = 1;
			this.cpiFillColor.FormattingEnabled = true;
			this.cpiFillColor.IntegralHeight = false;
			this.cpiFillColor.Items.AddRange(new object[] {
			"Color",
			"Color",
			"Color",
			"Color"});
			this.cpiFillColor.Location = new System.Drawing.Point(0, 60);
			this.langRes1.SetLRSable(this.cpiFillColor, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.cpiFillColor.Name = "cpiFillColor";
			this.cpiFillColor.ReadOnly = false;
			this.cpiFillColor.Size = new System.Drawing.Size(150, 22);
			this.cpiFillColor.TabIndex = 3;
			this.cpiFillColor.SelectedColorChanged += new System.EventHandler(this.cpiFillColor_SelectedColorChanged);
			// 
			// langRes1
			// 
			this.langRes1.ControlClass = "FillEditor";
			this.langRes1.Namespace = "Controls";
			this.langRes1.Parent = this;
			// 
			// FillEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblColors);
			this.Controls.Add(this.cpiBackgroundColor);
			this.Controls.Add(this.fppFillPattern);
			this.Controls.Add(this.cpiFillColor);
			this.Controls.Add(this.chkUseFilling);
			this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.Name = "FillEditor";
			this.Size = new System.Drawing.Size(152, 111);
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
        #endregion

		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkUseFilling;
		private PIColorPicker cpiFillColor;
		private QUADATO.Harness.Primitives.Editors.Patterns.ComboBoxPatternFill fppFillPattern;
		private PIColorPicker cpiBackgroundColor;
		private System.Windows.Forms.Label lblColors;
		private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
    }
}
