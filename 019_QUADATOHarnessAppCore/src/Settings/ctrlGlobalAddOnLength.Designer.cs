namespace QUADATO.Harness.AppCore.Settings
{
    partial class ctrlGlobalAddOnLength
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
            try
            {
                 base.Dispose(disposing);

            }
            catch(System.Exception)
            { }
           
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlGlobalAddOnLength));
            this._flexFlexGrid1 = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.chUseGlobalAddOnLengthCorrection = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._flexFlexGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // _flexFlexGrid1
            // 
            this._flexFlexGrid1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this._flexFlexGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._flexFlexGrid1.BackColor = System.Drawing.Color.WhiteSmoke;
            this._flexFlexGrid1.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this._flexFlexGrid1.ColumnInfo = "2,0,0,0,0,85,Columns:";
            this._flexFlexGrid1.ExtendLastCol = true;
            this._flexFlexGrid1.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this._flexFlexGrid1.Location = new System.Drawing.Point(0, 28);
            this.langRes1.SetLRSable(this._flexFlexGrid1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this._flexFlexGrid1.Name = "_flexFlexGrid1";
            this._flexFlexGrid1.Rows.DefaultSize = 17;
            this._flexFlexGrid1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this._flexFlexGrid1.Size = new System.Drawing.Size(203, 71);
            this._flexFlexGrid1.StyleInfo = resources.GetString("_flexFlexGrid1.StyleInfo");
            this._flexFlexGrid1.TabIndex = 1;
            // 
            // chUseGlobalAddOnLengthCorrection
            // 
            this.chUseGlobalAddOnLengthCorrection.AutoSize = true;
            this.chUseGlobalAddOnLengthCorrection.Location = new System.Drawing.Point(8, 6);
            this.langRes1.SetLRSable(this.chUseGlobalAddOnLengthCorrection, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chUseGlobalAddOnLengthCorrection.Name = "chUseGlobalAddOnLengthCorrection";
            this.chUseGlobalAddOnLengthCorrection.Size = new System.Drawing.Size(189, 17);
            this.chUseGlobalAddOnLengthCorrection.TabIndex = 0;
            this.chUseGlobalAddOnLengthCorrection.Text = "UseGlobalAddOnLengthCorrection";
            this.chUseGlobalAddOnLengthCorrection.CheckedChanged += new System.EventHandler(this.chUseGlobalAddOnLengthCorrection_CheckedChanged);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "ctrlGlobalAddOnLength";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // ctrlGlobalAddOnLength
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chUseGlobalAddOnLengthCorrection);
            this.Controls.Add(this._flexFlexGrid1);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "ctrlGlobalAddOnLength";
            this.Size = new System.Drawing.Size(206, 102);
            ((System.ComponentModel.ISupportInitialize)(this._flexFlexGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid _flexFlexGrid1;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chUseGlobalAddOnLengthCorrection;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
    }
}
