using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Common.LrsSystem;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	partial class HatchStyleEditorExt
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.chkHatchEnabled = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.chkDefault = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.hseHatch = new QUADATO.Harness.AppCore.PropGrid.PropEditors.HatchStyleEditor();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // chkHatchEnabled
            // 
            this.chkHatchEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.chkHatchEnabled.BackgroundStyle.Class = "";
            this.chkHatchEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkHatchEnabled.Checked = true;
            this.chkHatchEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHatchEnabled.CheckValue = "Y";
            this.chkHatchEnabled.FocusCuesEnabled = false;
            this.chkHatchEnabled.Location = new System.Drawing.Point(8, 4);
            this.langRes1.SetLRSable(this.chkHatchEnabled, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chkHatchEnabled.Name = "chkHatchEnabled";
            this.chkHatchEnabled.Size = new System.Drawing.Size(148, 18);
            this.chkHatchEnabled.TabIndex = 0;
            this.chkHatchEnabled.Text = "Use Hatch";
            this.chkHatchEnabled.CheckedChanged += new System.EventHandler(this.chkHatchEnabled_CheckedChanged);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "HatchStyleEditorExt";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // chkDefault
            // 
            this.chkDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.chkDefault.BackgroundStyle.Class = "";
            this.chkDefault.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkDefault.Checked = true;
            this.chkDefault.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDefault.CheckValue = "Y";
            this.chkDefault.FocusCuesEnabled = false;
            this.chkDefault.Location = new System.Drawing.Point(8, 24);
            this.langRes1.SetLRSable(this.chkDefault, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chkDefault.Name = "chkDefault";
            this.chkDefault.Size = new System.Drawing.Size(144, 18);
            this.chkDefault.TabIndex = 2;
            this.chkDefault.Text = "Default";
            this.chkDefault.CheckedChanged += new System.EventHandler(this.chkDefault_CheckedChanged);
            // 
            // hseHatch
            // 
            this.hseHatch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hseHatch.HideColorSettings = false;
            this.hseHatch.Location = new System.Drawing.Point(0, 40);
            this.langRes1.SetLRSable(this.hseHatch, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.hseHatch.Name = "hseHatch";
            this.hseHatch.ReadOnly = false;
            this.hseHatch.Size = new System.Drawing.Size(157, 308);
            this.hseHatch.TabIndex = 1;
            this.hseHatch.ValueChanged += new System.EventHandler(this.hseHatch_ValueChanged);
            // 
            // HatchStyleEditorExt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkDefault);
            this.Controls.Add(this.chkHatchEnabled);
            this.Controls.Add(this.hseHatch);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "HatchStyleEditorExt";
            this.Size = new System.Drawing.Size(157, 348);
            this.Load += new System.EventHandler(this.HatchStyleEditorExt_Load);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

        }
	}
}
