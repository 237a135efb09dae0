namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    partial class AutoBackupEditor
    {
        private System.ComponentModel.IContainer components;
        private QUADATO.Harness.AppCore.Settings.TimeTextControlMinutes peAutoBckPeriod;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbAdvanced;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbNone;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbSimple;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.peAutoBckPeriod = new QUADATO.Harness.AppCore.Settings.TimeTextControlMinutes();
            this.rdbAdvanced = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbNone = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbSimple = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // peAutoBckPeriod
            // 
            this.peAutoBckPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.peAutoBckPeriod.ForeColor = System.Drawing.Color.Black;
            this.peAutoBckPeriod.Location = new System.Drawing.Point(12, 60);
            this.langRes1.SetLRSable(this.peAutoBckPeriod, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.peAutoBckPeriod.Name = "peAutoBckPeriod";
            this.peAutoBckPeriod.ReadOnly = false;
            this.peAutoBckPeriod.Size = new System.Drawing.Size(213, 20);
            this.peAutoBckPeriod.TabIndex = 9;
            this.peAutoBckPeriod.Tag = "@nolrs";
            this.peAutoBckPeriod.ValueChanged += new System.EventHandler(this.peAutoBckPeriod_ValueChanged);
            // 
            // rdbAdvanced
            // 
            this.rdbAdvanced.AutoSize = true;
            this.rdbAdvanced.BackgroundStyle.Class = "";
            this.rdbAdvanced.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbAdvanced.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbAdvanced.Location = new System.Drawing.Point(0, 40);
            this.langRes1.SetLRSable(this.rdbAdvanced, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rdbAdvanced.Name = "rdbAdvanced";
            this.rdbAdvanced.Size = new System.Drawing.Size(190, 15);
            this.rdbAdvanced.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbAdvanced.TabIndex = 8;
            this.rdbAdvanced.Text = "Advanced with auto backup period";
            this.rdbAdvanced.CheckedChanged += new System.EventHandler(this.rdbAdvanced_CheckedChanged);
            // 
            // rdbNone
            // 
            this.rdbNone.AutoSize = true;
            this.rdbNone.BackgroundStyle.Class = "";
            this.rdbNone.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbNone.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbNone.Checked = true;
            this.rdbNone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbNone.CheckValue = "Y";
            this.rdbNone.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.rdbNone, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rdbNone.Name = "rdbNone";
            this.rdbNone.Size = new System.Drawing.Size(49, 15);
            this.rdbNone.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbNone.TabIndex = 6;
            this.rdbNone.Text = "None";
            this.rdbNone.CheckedChanged += new System.EventHandler(this.rdbNone_CheckedChanged);
            // 
            // rdbSimple
            // 
            this.rdbSimple.AutoSize = true;
            this.rdbSimple.BackgroundStyle.Class = "";
            this.rdbSimple.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbSimple.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbSimple.Location = new System.Drawing.Point(0, 20);
            this.langRes1.SetLRSable(this.rdbSimple, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rdbSimple.Name = "rdbSimple";
            this.rdbSimple.Size = new System.Drawing.Size(84, 15);
            this.rdbSimple.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbSimple.TabIndex = 7;
            this.rdbSimple.Text = "Auto backup";
            this.rdbSimple.CheckedChanged += new System.EventHandler(this.rdbSimple_CheckedChanged);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "AutoBackupEditor";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // AutoBackupEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.peAutoBckPeriod);
            this.Controls.Add(this.rdbAdvanced);
            this.Controls.Add(this.rdbNone);
            this.Controls.Add(this.rdbSimple);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "AutoBackupEditor";
            this.Size = new System.Drawing.Size(241, 88);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
