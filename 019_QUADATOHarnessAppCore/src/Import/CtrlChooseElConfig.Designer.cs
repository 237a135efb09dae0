namespace QUADATO.Harness.AppCore.Import
{
    public class CtrlChooseElConfig : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid flxElConfig;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblElConfig;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtVariantConfig;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblVariantConfig;

        public CtrlChooseElConfig()
        {
            InitializeComponent();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlChooseElConfig));
            this.flxElConfig = new Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.lblElConfig = new Primitives.StdControls.LabelStd();
            this.txtVariantConfig = new Primitives.StdControls.TextBoxStd();
            this.lblVariantConfig = new Primitives.StdControls.LabelStd();
            ((System.ComponentModel.ISupportInitialize)(this.flxElConfig)).BeginInit();
            this.SuspendLayout();
            // 
            // flxElConfig
            // 
            this.flxElConfig.AllowDeselect = true;
            this.flxElConfig.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flxElConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flxElConfig.BackColor = System.Drawing.Color.Gainsboro;
            this.flxElConfig.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.flxElConfig.ColumnInfo = "3,0,0,0,0,90,Columns:";
            this.flxElConfig.ExtendLastCol = true;
            this.flxElConfig.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flxElConfig.Location = new System.Drawing.Point(12, 84);
            this.flxElConfig.Name = "flxElConfig";
            this.flxElConfig.Rows.Count = 10;
            this.flxElConfig.Rows.DefaultSize = 18;
            this.flxElConfig.Rows.Fixed = 0;
            this.flxElConfig.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.flxElConfig.Size = new System.Drawing.Size(493, 171);
            this.flxElConfig.StyleInfo = resources.GetString("flxElConfig.StyleInfo");
            this.flxElConfig.TabIndex = 9;
            // 
            // lblElConfig
            // 
            this.lblElConfig.AutoSize = true;
            // 
            // 
            // 
            this.lblElConfig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblElConfig.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblElConfig.Location = new System.Drawing.Point(20, 62);
            this.lblElConfig.Name = "lblElConfig";
            this.lblElConfig.Size = new System.Drawing.Size(150, 15);
            this.lblElConfig.TabIndex = 8;
            this.lblElConfig.Text = "Choose electrical configuration:";
            // 
            // txtVariantConfig
            // 
            this.txtVariantConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtVariantConfig.Border.Class = "TextBoxBorder";
            this.txtVariantConfig.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtVariantConfig.Location = new System.Drawing.Point(12, 32);
            this.txtVariantConfig.Name = "txtVariantConfig";
            this.txtVariantConfig.ReadOnly = true;
            this.txtVariantConfig.Size = new System.Drawing.Size(493, 21);
            this.txtVariantConfig.TabIndex = 7;
            // 
            // lblVariantConfig
            // 
            this.lblVariantConfig.AutoSize = true;
            // 
            // 
            // 
            this.lblVariantConfig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVariantConfig.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblVariantConfig.Location = new System.Drawing.Point(20, 10);
            this.lblVariantConfig.Name = "lblVariantConfig";
            this.lblVariantConfig.Size = new System.Drawing.Size(84, 15);
            this.lblVariantConfig.TabIndex = 6;
            this.lblVariantConfig.Text = "Selected variant:";
            // 
            // CtrlChooseElConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flxElConfig);
            this.Controls.Add(this.lblElConfig);
            this.Controls.Add(this.txtVariantConfig);
            this.Controls.Add(this.lblVariantConfig);
            this.Name = "CtrlChooseElConfig";
            this.Size = new System.Drawing.Size(516, 354);
            ((System.ComponentModel.ISupportInitialize)(this.flxElConfig)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
