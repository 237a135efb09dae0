namespace QUADATO.Harness.AppCore.Controls.Plugins
{
    partial class PluginsControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.btnAddPlugin = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.btnRemovePlugin = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.gridPlugins = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.lblRestart = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPlugins)).BeginInit();
            this.SuspendLayout();
            // 
            // langRes1
            // 
            this.langRes1.CallInEndInit = false;
            this.langRes1.ControlClass = "PluginsControl";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // btnAddPlugin
            // 
            this.btnAddPlugin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddPlugin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddPlugin.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAddPlugin.Image = QUADATO.Harness.AppCore.Properties.Resources._16_Add;
            this.btnAddPlugin.IsControlInvalid = false;
            this.btnAddPlugin.Location = new System.Drawing.Point(0, 422);
            this.langRes1.SetLRSable(this.btnAddPlugin, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnAddPlugin.Name = "btnAddPlugin";
            this.btnAddPlugin.Size = new System.Drawing.Size(130, 23);
            this.btnAddPlugin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAddPlugin.TabIndex = 4;
            this.btnAddPlugin.Text = "Add plugins file";
            this.btnAddPlugin.Click += new System.EventHandler(this.btnAddPlugins_Click);
            // 
            // btnRemovePlugin
            // 
            this.btnRemovePlugin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemovePlugin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemovePlugin.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRemovePlugin.Image = QUADATO.Harness.AppCore.Properties.Resources._16_Delete;
            this.btnRemovePlugin.IsControlInvalid = false;
            this.btnRemovePlugin.Location = new System.Drawing.Point(136, 422);
            this.langRes1.SetLRSable(this.btnRemovePlugin, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnRemovePlugin.Name = "btnRemovePlugin";
            this.btnRemovePlugin.Size = new System.Drawing.Size(130, 23);
            this.btnRemovePlugin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRemovePlugin.TabIndex = 4;
            this.btnRemovePlugin.Text = "Remove plugins file";
            this.btnRemovePlugin.Click += new System.EventHandler(this.btnRemovePlugin_Click);
            // 
            // gridPlugins
            // 
            this.gridPlugins.AllowDeselect = true;
            this.gridPlugins.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gridPlugins.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPlugins.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridPlugins.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.gridPlugins.ColumnInfo = "2,0,0,0,0,85,Columns:0{AllowEditing:False;}\t1{AllowEditing:False;Style:\"TextAlign:CenterCenter;\";}\t";
            this.gridPlugins.ExtendLastCol = true;
            this.gridPlugins.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.gridPlugins.IsControlInvalid = false;
            this.gridPlugins.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.gridPlugins, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.gridPlugins.Name = "gridPlugins";
            this.gridPlugins.Rows.DefaultSize = 18;
            this.gridPlugins.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.gridPlugins.ShowSort = false;
            this.gridPlugins.Size = new System.Drawing.Size(271, 381);
            this.gridPlugins.TabIndex = 5;
            this.gridPlugins.Tree.Column = 0;
            // 
            // lblRestart
            // 
            this.lblRestart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRestart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRestart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblRestart.Location = new System.Drawing.Point(0, 389);
            this.langRes1.SetLRSable(this.lblRestart, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblRestart.Name = "lblRestart";
            this.lblRestart.Size = new System.Drawing.Size(272, 23);
            this.lblRestart.TabIndex = 0;
            // 
            // PluginsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblRestart);
            this.Controls.Add(this.gridPlugins);
            this.Controls.Add(this.btnAddPlugin);
            this.Controls.Add(this.btnRemovePlugin);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "PluginsControl";
            this.Size = new System.Drawing.Size(272, 450);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPlugins)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnAddPlugin;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnRemovePlugin;
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid gridPlugins;
        private DevComponents.DotNetBar.LabelX lblRestart;
    }
}
