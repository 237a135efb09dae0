namespace QUADATO.Harness.AppCore.ActuatorControls
{
    partial class ctrlDiffVersionsUpdate
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDiffVersionsUpdate));
            this.btnReplace = new DevComponents.DotNetBar.ButtonX();
            this.btnDeselAll = new DevComponents.DotNetBar.ButtonX();
            this.btnSelAll = new DevComponents.DotNetBar.ButtonX();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.flxObjects = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flxObjects)).BeginInit();
            this.SuspendLayout();
            // 
            // btnReplace
            // 
            this.btnReplace.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReplace.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnReplace.Location = new System.Drawing.Point(164, 211);
            this.langRes1.SetLRSable(this.btnReplace, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnReplace.Margin = new System.Windows.Forms.Padding(5);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(83, 23);
            this.btnReplace.TabIndex = 4;
            this.btnReplace.Text = "#Update";
            this.btnReplace.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnDeselAll
            // 
            this.btnDeselAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDeselAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeselAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnDeselAll.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_UncheckAll;
            this.btnDeselAll.Location = new System.Drawing.Point(31, 211);
            this.langRes1.SetLRSable(this.btnDeselAll, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnDeselAll.Name = "btnDeselAll";
            this.btnDeselAll.Size = new System.Drawing.Size(27, 21);
            this.btnDeselAll.TabIndex = 6;
            this.btnDeselAll.Tooltip = "#unCheckAllTooltip";
            this.btnDeselAll.Click += new System.EventHandler(this.btnDeselAll_Click);
            // 
            // btnSelAll
            // 
            this.btnSelAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSelAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnSelAll.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_CheckAll;
            this.btnSelAll.Location = new System.Drawing.Point(3, 211);
            this.langRes1.SetLRSable(this.btnSelAll, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnSelAll.Name = "btnSelAll";
            this.btnSelAll.Size = new System.Drawing.Size(27, 21);
            this.btnSelAll.TabIndex = 5;
            this.btnSelAll.Tooltip = "#checkAllToolTip";
            this.btnSelAll.Click += new System.EventHandler(this.btnSelAll_Click);
            // 
            // langRes1
            // 
            this.langRes1.CallInEndInit = false;
            this.langRes1.ControlClass = "ctrlDiffVersionUpdate";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // flxObjects
            // 
            this.flxObjects.AllowDeselect = true;
            this.flxObjects.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flxObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flxObjects.AutoClipboard = true;
            this.flxObjects.BackColor = System.Drawing.Color.WhiteSmoke;
            this.flxObjects.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.flxObjects.ColumnInfo = resources.GetString("flxObjects.ColumnInfo");
            this.flxObjects.ExtendLastCol = true;
            this.flxObjects.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flxObjects.Location = new System.Drawing.Point(3, 3);
            this.langRes1.SetLRSable(this.flxObjects, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.flxObjects.Name = "flxObjects";
            this.flxObjects.Rows.DefaultSize = 18;
            this.flxObjects.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.flxObjects.Size = new System.Drawing.Size(246, 200);
            this.flxObjects.StyleInfo = resources.GetString("flxObjects.StyleInfo");
            this.flxObjects.TabIndex = 2;
            this.flxObjects.RowColChange += new System.EventHandler(this.flxObjects_RowColChange);
            this.flxObjects.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flxObjects_BeforeEdit);
            // 
            // ctrlDiffVersionsUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDeselAll);
            this.Controls.Add(this.btnSelAll);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.flxObjects);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "ctrlDiffVersionsUpdate";
            this.Size = new System.Drawing.Size(252, 254);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flxObjects)).EndInit();
            this.ResumeLayout(false);
        }

        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid flxObjects;
        private DevComponents.DotNetBar.ButtonX btnReplace;
        private DevComponents.DotNetBar.ButtonX btnDeselAll;
        private DevComponents.DotNetBar.ButtonX btnSelAll;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
    }
}
