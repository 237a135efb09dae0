namespace QUADATO.Harness.AppCore.Settings
{
    partial class ctrlNameTemplate
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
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
        #endregion

        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtTemplate;
        private System.Windows.Forms.TableLayoutPanel tlpNameTemplate;
        private DevComponents.DotNetBar.ButtonX btnReset;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtValue;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtInitValue;
        private DevComponents.DotNetBar.Controls.CheckBoxX chUse;
        private void InitializeComponent()
        {
            this.txtTemplate = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.tlpNameTemplate = new System.Windows.Forms.TableLayoutPanel();
            this.txtValue = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.txtInitValue = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.btnReset = new DevComponents.DotNetBar.ButtonX();
            this.chUse = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tlpNameTemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtTemplate
            // 
            this.txtTemplate.Border.Class = "TextBoxBorder";
            this.txtTemplate.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTemplate.Location = new System.Drawing.Point(25, 3);
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.Size = new System.Drawing.Size(96, 20);
            this.txtTemplate.TabIndex = 1;
            this.txtTemplate.Leave += new System.EventHandler(this.txtTemplate_Leave);
            // 
            // tlpNameTemplate
            // 
            this.tlpNameTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpNameTemplate.ColumnCount = 5;
            this.tlpNameTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlpNameTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlpNameTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlpNameTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpNameTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlpNameTemplate.Controls.Add(this.txtValue, 3, 0);
            this.tlpNameTemplate.Controls.Add(this.txtTemplate, 1, 0);
            this.tlpNameTemplate.Controls.Add(this.txtInitValue, 2, 0);
            this.tlpNameTemplate.Controls.Add(this.btnReset, 4, 0);
            this.tlpNameTemplate.Controls.Add(this.chUse, 0, 0);
            this.tlpNameTemplate.Location = new System.Drawing.Point(4, 4);
            this.tlpNameTemplate.Name = "tlpNameTemplate";
            this.tlpNameTemplate.RowCount = 1;
            this.tlpNameTemplate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNameTemplate.Size = new System.Drawing.Size(352, 28);
            this.tlpNameTemplate.TabIndex = 0;
            // 
            // txtValue
            // 
            this.txtValue.Border.Class = "TextBoxBorder";
            this.txtValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtValue.Location = new System.Drawing.Point(229, 3);
            this.txtValue.Name = "txtValue";
            this.txtValue.ReadOnly = true;
            this.txtValue.Size = new System.Drawing.Size(96, 20);
            this.txtValue.TabIndex = 3;
            // 
            // txtInitValue
            // 
            this.txtInitValue.Border.Class = "TextBoxBorder";
            this.txtInitValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtInitValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInitValue.Location = new System.Drawing.Point(127, 3);
            this.txtInitValue.Name = "txtInitValue";
            this.txtInitValue.Size = new System.Drawing.Size(96, 20);
            this.txtInitValue.TabIndex = 2;
            this.txtInitValue.Leave += new System.EventHandler(this.txtInitValue_Leave);
            // 
            // btnReset
            // 
            this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnReset.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnReset.Location = new System.Drawing.Point(331, 3);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(18, 21);
            this.btnReset.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnReset.TabIndex = 4;
            this.btnReset.Text = "R";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // chUse
            // 
            this.chUse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chUse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chUse.Location = new System.Drawing.Point(3, 3);
            this.chUse.Name = "chUse";
            this.chUse.Size = new System.Drawing.Size(16, 22);
            this.chUse.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chUse.TabIndex = 5;
            this.chUse.TabStop = false;
            this.chUse.CheckedChanged += new System.EventHandler(this.chUse_CheckedChanged);
            // 
            // ctrlNameTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpNameTemplate);
            this.Name = "ctrlNameTemplate";
            this.Size = new System.Drawing.Size(361, 34);
            this.tlpNameTemplate.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
