namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    partial class NBTableLineEdit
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.lblColor = new DevComponents.DotNetBar.LabelX();
            this.lblStyle = new DevComponents.DotNetBar.LabelX();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.peWidth = new QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit();
            this.cmbStyle = new QUADATO.Harness.Primitives.Editors.Patterns.ComboBoxPatternLine(this.components);
            this.cmbColor = new QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker();
            this.SuspendLayout();
            // lblColor
            this.lblColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.lblColor.Location = new System.Drawing.Point(-2, 51);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(64, 20);
            this.lblColor.TabIndex = 8;
            this.lblColor.Text = "color:";
            this.lblColor.TextAlignment = System.Drawing.StringAlignment.Far;
            // lblStyle
            this.lblStyle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.lblStyle.Location = new System.Drawing.Point(-2, 27);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(64, 20);
            this.lblStyle.TabIndex = 7;
            this.lblStyle.Text = "style:";
            this.lblStyle.TextAlignment = System.Drawing.StringAlignment.Far;
            // lblWidth
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.lblWidth.Location = new System.Drawing.Point(-2, 3);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(64, 20);
            this.lblWidth.TabIndex = 6;
            this.lblWidth.Text = "width:";
            this.lblWidth.TextAlignment = System.Drawing.StringAlignment.Far;
            // peWidth
            this.peWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.peWidth.ForeColor = System.Drawing.Color.Black;
            this.peWidth.Location = new System.Drawing.Point(68, 3);
            this.peWidth.MultiLine = false;
            this.peWidth.Name = "peWidth";
            this.peWidth.ReadOnly = false;
            this.peWidth.Size = new System.Drawing.Size(94, 20);
            this.peWidth.TabIndex = 0;
            this.peWidth.Tag = "@nolrs";
            this.peWidth.Type = QUADATO.Harness.Common.UNIT_CLASS.LENGTH;
            this.peWidth.ValueChanged += new System.EventHandler(this.peBorderWidth_ValueChanged);
            // cmbStyle
            this.cmbStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStyle.FormattingEnabled = true;
            this.cmbStyle.ItemHeight = 15;
            this.cmbStyle.Location = new System.Drawing.Point(68, 27);
            this.cmbStyle.Name = "cmbStyle";
            this.cmbStyle.Size = new System.Drawing.Size(94, 21);
            this.cmbStyle.TabIndex = 1;
            this.cmbStyle.ValueChanged += new System.EventHandler(this.cmbStyle_ValueChanged);
            // cmbColor
            this.cmbColor.AlphaEnabled = true;
            this.cmbColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbColor.DropDownHeight = 1;
            this.cmbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColor.DropDownWidth = 1;
            this.cmbColor.FormattingEnabled = true;
            this.cmbColor.IntegralHeight = false;
            this.cmbColor.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color"});
            this.cmbColor.Location = new System.Drawing.Point(68, 51);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.ShowAlpha = true;
            this.cmbColor.Size = new System.Drawing.Size(94, 22);
            this.cmbColor.TabIndex = 2;
            this.cmbColor.SelectedColorChanged += new System.EventHandler(this.cmbColor_SelectedColorChanged);
            // NBTableLineEdit
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.peWidth);
            this.Controls.Add(this.cmbStyle);
            this.Controls.Add(this.cmbColor);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.lblStyle);
            this.Controls.Add(this.lblWidth);
            this.Name = "NBTableLineEdit";
            this.Size = new System.Drawing.Size(165, 75);
            this.ResumeLayout(false);
        }

        #endregion

        private QUADATO.Harness.Primitives.Editors.Patterns.ComboBoxPatternLine cmbStyle;
        private QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker cmbColor;
        private DevComponents.DotNetBar.LabelX lblColor;
        private DevComponents.DotNetBar.LabelX lblStyle;
        private DevComponents.DotNetBar.LabelX lblWidth;
        private QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit peWidth;
    }
}
