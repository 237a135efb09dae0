namespace QUADATO.Harness.AppCore.Import
{
    partial class CtrlSelectHarness
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlSelectHarness));
            this.checkBoxStd1 = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.flxHarness = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.chkAllHarnesses = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.lblHarness = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.langResHar = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.flxHarness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langResHar)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxStd1
            // 
            this.checkBoxStd1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxStd1.FocusCuesEnabled = false;
            this.checkBoxStd1.Location = new System.Drawing.Point(0, 0);
            this.langResHar.SetLRSable(this.checkBoxStd1, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.checkBoxStd1.Name = "checkBoxStd1";
            this.checkBoxStd1.Size = new System.Drawing.Size(0, 0);
            this.checkBoxStd1.TabIndex = 0;
            // 
            // flxHarness
            // 
            this.flxHarness.AllowDeselect = true;
            this.flxHarness.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flxHarness.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flxHarness.BackColor = System.Drawing.Color.Gainsboro;
            this.flxHarness.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.flxHarness.ColumnInfo = "5,0,0,0,0,90,Columns:1{AllowEditing:False;}\t2{AllowEditing:False;}\t3{AllowEditing:False;}\t4{AllowEditing:False;}\t";
            this.flxHarness.ExtendLastCol = true;
            this.flxHarness.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flxHarness.Location = new System.Drawing.Point(12, 41);
            this.langResHar.SetLRSable(this.flxHarness, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.flxHarness.Name = "flxHarness";
            this.flxHarness.Rows.Count = 10;
            this.flxHarness.Rows.DefaultSize = 18;
            this.flxHarness.Rows.Fixed = 0;
            this.flxHarness.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.flxHarness.Size = new System.Drawing.Size(493, 187);
            this.flxHarness.StyleInfo = resources.GetString("flxHarness.StyleInfo");
            this.flxHarness.TabIndex = 11;
            this.flxHarness.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flxHarness_AfterEdit);
            // 
            // chkAllHarnesses
            // 
            this.chkAllHarnesses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAllHarnesses.AutoSize = true;
            this.chkAllHarnesses.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkAllHarnesses.FocusCuesEnabled = false;
            this.chkAllHarnesses.Location = new System.Drawing.Point(20, 237);
            this.langResHar.SetLRSable(this.chkAllHarnesses, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chkAllHarnesses.Name = "chkAllHarnesses";
            this.chkAllHarnesses.Size = new System.Drawing.Size(89, 15);
            this.chkAllHarnesses.TabIndex = 12;
            this.chkAllHarnesses.Text = "All harnesses";
            this.chkAllHarnesses.CheckedChanged += new System.EventHandler(this.chkAllHarnesses_CheckedChanged);
            // 
            // lblHarness
            // 
            this.lblHarness.AutoSize = true;
            this.lblHarness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHarness.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblHarness.Location = new System.Drawing.Point(20, 20);
            this.langResHar.SetLRSable(this.lblHarness, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblHarness.Name = "lblHarness";
            this.lblHarness.Size = new System.Drawing.Size(78, 15);
            this.lblHarness.TabIndex = 8;
            this.lblHarness.Text = "Select harness:";
            // 
            // langResHar
            // 
            this.langResHar.ControlClass = "CtrlSelectHarness";
            this.langResHar.Namespace = "Controls";
            this.langResHar.Parent = this;
            // 
            // CtrlSelectHarness
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flxHarness);
            this.Controls.Add(this.chkAllHarnesses);
            this.Controls.Add(this.lblHarness);
            this.langResHar.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "CtrlSelectHarness";
            this.Size = new System.Drawing.Size(516, 276);
            ((System.ComponentModel.ISupportInitialize)(this.flxHarness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langResHar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd checkBoxStd1;
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid flxHarness;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkAllHarnesses;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblHarness;
        private QUADATO.Harness.Common.LrsSystem.LangRes langResHar;
    }
}
