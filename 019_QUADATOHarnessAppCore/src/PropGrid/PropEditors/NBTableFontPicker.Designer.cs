using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.Editors;
using QUADATO.Harness.Primitives.Editors.ColorPicker;
using QUADATO.Harness.Primitives.Editors.TextAlignment;
using System;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
  partial class NBTableFontPicker
  {
    private System.ComponentModel.IContainer components = null;
    private DevComponents.DotNetBar.LabelX lblFont;
    private DevComponents.DotNetBar.LabelX lblSize;
    private DevComponents.DotNetBar.LabelX lblColor;
    private ComboBoxFontPicker cmbFont;
    private ComboBoxColorPicker cmbColor;
    private NumUpDownFontSizePicker sudSize;
    private DevComponents.DotNetBar.Controls.CheckBoxX chkBold;
    private DevComponents.DotNetBar.Controls.CheckBoxX chkItalic;
    private DevComponents.DotNetBar.LabelX lblAlignment;
    private DevComponents.DotNetBar.LabelX lblBold;
private DevComponents.DotNetBar.LabelX lblItalic; private ComboBoxLocationPicker cmbLocation;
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
      this.components = new System.ComponentModel.Container();
      this.lblFont = new DevComponents.DotNetBar.LabelX();
      this.lblSize = new DevComponents.DotNetBar.LabelX();
      this.lblColor = new DevComponents.DotNetBar.LabelX();
      this.chkBold = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.chkItalic = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.lblAlignment = new DevComponents.DotNetBar.LabelX();
      this.lblBold = new DevComponents.DotNetBar.LabelX();
      this.lblItalic = new DevComponents.DotNetBar.LabelX();
      this.cmbLocation = new QUADATO.Harness.Primitives.Editors.TextAlignment.ComboBoxLocationPicker(this.components);
      this.cmbFont = new QUADATO.Harness.Primitives.Editors.ComboBoxFontPicker(this.components);
      this.cmbColor = new QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker();
      this.sudSize = new QUADATO.Harness.Primitives.Editors.NumUpDownFontSizePicker(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.sudSize)).BeginInit();
      this.SuspendLayout();
      //
      // lblFont
      //
      // 
      // 
      // 
      this.lblFont.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblFont.Location = new System.Drawing.Point(-1, 29);
      this.lblFont.Name = "lblFont";
      this.lblFont.Size = new System.Drawing.Size(64, 20);
      this.lblFont.TabIndex = 11;
      this.lblFont.Text = "font:";
      this.lblFont.TextAlignment = System.Drawing.StringAlignment.Far;
      // 
      // lblSize
      // 
      // 
      // 
      // 
      this.lblSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblSize.Location = new System.Drawing.Point(-1, 52);
      this.lblSize.Name = "lblSize";
      this.lblSize.Size = new System.Drawing.Size(64, 20);
      this.lblSize.TabIndex = 12;
      this.lblSize.Text = "size:";
      this.lblSize.TextAlignment = System.Drawing.StringAlignment.Far;
      // 
      // lblColor
      // 
      // 
      // 
      // 
      this.lblColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblColor.Location = new System.Drawing.Point(-1, 75);
      this.lblColor.Name = "lblColor";
      this.lblColor.Size = new System.Drawing.Size(64, 20);
      this.lblColor.TabIndex = 13;
      this.lblColor.Text = "Color:";
      this.lblColor.TextAlignment = System.Drawing.StringAlignment.Far;
      // 
      // chkBold
      // 
      // 
      // 
      // 
      this.chkBold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkBold.Location = new System.Drawing.Point(68, 104);
      this.chkBold.Name = "chkBold";
      this.chkBold.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
      this.chkBold.Size = new System.Drawing.Size(15, 15);
      this.chkBold.TabIndex = 4;
      this.chkBold.CheckedChanged += new System.EventHandler(this.chkBold_CheckedChanged);
      // 
      // chkItalic
      // 
      // 
      // 
      // 
      this.chkItalic.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkItalic.Location = new System.Drawing.Point(68, 125);
      this.chkItalic.Name = "chkItalic";
      this.chkItalic.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
      this.chkItalic.Size = new System.Drawing.Size(15, 15);
      this.chkItalic.TabIndex = 5;
      this.chkItalic.CheckedChanged += new System.EventHandler(this.chkItalic_CheckedChanged);
      // 
      // lblAlignment
      // 
      // 
      // 
      // 
      this.lblAlignment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblAlignment.Location = new System.Drawing.Point(-1, 5);
      this.lblAlignment.Name = "lblAlignment";
      this.lblAlignment.Size = new System.Drawing.Size(64, 20);
      this.lblAlignment.TabIndex = 10;
      this.lblAlignment.Text = "alignment:";
      this.lblAlignment.TextAlignment = System.Drawing.StringAlignment.Far;
      // 
      // lblBold
      // 
      // 
      // 
      // 
      this.lblBold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblBold.Location = new System.Drawing.Point(-1, 102);
      this.lblBold.Name = "lblBold";
      this.lblBold.Size = new System.Drawing.Size(64, 20);
      this.lblBold.TabIndex = 14;
      this.lblBold.Text = "bold:";
      this.lblBold.TextAlignment = System.Drawing.StringAlignment.Far;
      // 
      // lblItalic
      // 
      // 
      // 
      // 
      this.lblItalic.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblItalic.Location = new System.Drawing.Point(-1, 121);
      this.lblItalic.Name = "lblItalic";
      this.lblItalic.Size = new System.Drawing.Size(64, 20);
      this.lblItalic.TabIndex = 15;
      this.lblItalic.Text = "italic:";
      this.lblItalic.TextAlignment = System.Drawing.StringAlignment.Far;
      // 
      // cmbLocation
      // 
      this.cmbLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbLocation.FormattingEnabled = true;
      this.cmbLocation.Location = new System.Drawing.Point(68, 4);
      this.cmbLocation.Name = "cmbLocation";
      this.cmbLocation.ReadOnly = false;
      this.cmbLocation.Size = new System.Drawing.Size(93, 21);
      this.cmbLocation.TabIndex = 0;
      this.cmbLocation.SelectedIndexChanged += new System.EventHandler(this.cmbLocation_SelectedIndexChanged);
      // 
      // cmbFont
      // 
      this.cmbFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbFont.FormattingEnabled = true;
      this.cmbFont.ItemHeight = 15;
      this.cmbFont.Location = new System.Drawing.Point(68, 28);
      this.cmbFont.Name = "cmbFont";
      this.cmbFont.Size = new System.Drawing.Size(94, 21);
      this.cmbFont.TabIndex = 1;
      this.cmbFont.SelectedFontChanged += new System.EventHandler(this.cmbFont_SelectedFontChanged);
      // 
      // cmbColor
      // 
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
            "Color",
            "Color"});
      this.cmbColor.Location = new System.Drawing.Point(68, 76);
      this.cmbColor.Name = "cmbColor";
      this.cmbColor.ShowAlpha = true;
      this.cmbColor.Size = new System.Drawing.Size(94, 22);
      this.cmbColor.TabIndex = 3;
      this.cmbColor.SelectedColorChanged += new System.EventHandler(this.cmbColor_SelectedColorChanged);
      // 
      // sudSize
      // 
      this.sudSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.sudSize.Location = new System.Drawing.Point(68, 52);
      this.sudSize.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
      this.sudSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.sudSize.Name = "sudSize";
      this.sudSize.Size = new System.Drawing.Size(93, 20);
      this.sudSize.TabIndex = 2;
      this.sudSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.sudSize.ValueChanged += new System.EventHandler(this.sudSize_ValueChanged);
      //
      // NBTableFontPicker
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lblBold);
      this.Controls.Add(this.lblItalic);
      this.Controls.Add(this.lblAlignment);
      this.Controls.Add(this.cmbLocation);
      this.Controls.Add(this.chkItalic);
      this.Controls.Add(this.chkBold);
      this.Controls.Add(this.lblFont);
      this.Controls.Add(this.lblSize);
      this.Controls.Add(this.lblColor);
      this.Controls.Add(this.cmbFont);
      this.Controls.Add(this.cmbColor);
      this.Controls.Add(this.sudSize);
      this.Name = "NBTableFontPicker";
      this.Size = new System.Drawing.Size(165, 145);
      ((System.ComponentModel.ISupportInitialize)(this.sudSize)).EndInit();
      this.ResumeLayout(false);

    }



    #endregion
  }
}
