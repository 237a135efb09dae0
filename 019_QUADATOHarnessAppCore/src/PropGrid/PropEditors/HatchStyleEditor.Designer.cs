namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
  partial class HatchStyleEditor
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
      this.chkCrossLines = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.lblLineWidth = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblAngle = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblLineDist = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblColor = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblLinePatt = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblHatchStyle = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.grpCustom = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
      this.cmbColor = new QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker();
      this.cmbLinePattern = new QUADATO.Harness.Primitives.Editors.Patterns.ComboBoxPatternLine(this.components);
      this.peLineDist = new QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit();
      this.peLineWidth = new QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit();
      this.peAngle = new QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit();
      this.cmbHatchPattern = new QUADATO.Harness.Primitives.Editors.Patterns.ComboBoxPatternHatch(this.components);
      this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
      this.pnlTop = new System.Windows.Forms.Panel();
      this.grpCustom.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
      this.pnlTop.SuspendLayout();
      this.SuspendLayout();
      // 
      // chkCrossLines
      // 
      this.chkCrossLines.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      // 
      // 
      // 
      this.chkCrossLines.BackgroundStyle.Class = "";
      this.chkCrossLines.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkCrossLines.Location = new System.Drawing.Point(11, 217);
      this.langRes1.SetLRSable(this.chkCrossLines, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkCrossLines.Name = "chkCrossLines";
      this.chkCrossLines.Size = new System.Drawing.Size(138, 18);
      this.chkCrossLines.TabIndex = 10;
      this.chkCrossLines.Text = "Cross-Hatch";
      this.chkCrossLines.CheckedChanged += new System.EventHandler(this.chkCrossLines_CheckedChanged);
      // 
      // lblLineWidth
      // 
      this.lblLineWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      // 
      // 
      // 
      this.lblLineWidth.BackgroundStyle.Class = "";
      this.lblLineWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblLineWidth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lblLineWidth.Location = new System.Drawing.Point(8, 0);
      this.langRes1.SetLRSable(this.lblLineWidth, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblLineWidth.Name = "lblLineWidth";
      this.lblLineWidth.Size = new System.Drawing.Size(141, 15);
      this.lblLineWidth.TabIndex = 0;
      this.lblLineWidth.Text = "LineWidth:";
      // 
      // lblAngle
      // 
      this.lblAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      // 
      // 
      // 
      this.lblAngle.BackgroundStyle.Class = "";
      this.lblAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblAngle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lblAngle.Location = new System.Drawing.Point(8, 129);
      this.langRes1.SetLRSable(this.lblAngle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblAngle.Name = "lblAngle";
      this.lblAngle.Size = new System.Drawing.Size(141, 15);
      this.lblAngle.TabIndex = 6;
      this.lblAngle.Text = "Angle [°]:";
      // 
      // lblLineDist
      // 
      this.lblLineDist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      // 
      // 
      // 
      this.lblLineDist.BackgroundStyle.Class = "";
      this.lblLineDist.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblLineDist.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lblLineDist.Location = new System.Drawing.Point(8, 43);
      this.langRes1.SetLRSable(this.lblLineDist, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblLineDist.Name = "lblLineDist";
      this.lblLineDist.Size = new System.Drawing.Size(141, 15);
      this.lblLineDist.TabIndex = 2;
      this.lblLineDist.Text = "LineDistance:";
      // 
      // lblColor
      // 
      this.lblColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      // 
      // 
      // 
      this.lblColor.BackgroundStyle.Class = "";
      this.lblColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lblColor.Location = new System.Drawing.Point(8, 172);
      this.langRes1.SetLRSable(this.lblColor, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblColor.Name = "lblColor";
      this.lblColor.Size = new System.Drawing.Size(141, 15);
      this.lblColor.TabIndex = 8;
      this.lblColor.Text = "Color:";
      // 
      // lblLinePatt
      // 
      this.lblLinePatt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      // 
      // 
      // 
      this.lblLinePatt.BackgroundStyle.Class = "";
      this.lblLinePatt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblLinePatt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lblLinePatt.Location = new System.Drawing.Point(8, 86);
      this.langRes1.SetLRSable(this.lblLinePatt, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblLinePatt.Name = "lblLinePatt";
      this.lblLinePatt.Size = new System.Drawing.Size(141, 15);
      this.lblLinePatt.TabIndex = 4;
      this.lblLinePatt.Text = "LinePattern:";
      // 
      // lblHatchStyle
      // 
      this.lblHatchStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      // 
      // 
      // 
      this.lblHatchStyle.BackgroundStyle.Class = "";
      this.lblHatchStyle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblHatchStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lblHatchStyle.Location = new System.Drawing.Point(7, 5);
      this.langRes1.SetLRSable(this.lblHatchStyle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblHatchStyle.Name = "lblHatchStyle";
      this.lblHatchStyle.Size = new System.Drawing.Size(142, 14);
      this.lblHatchStyle.TabIndex = 0;
      this.lblHatchStyle.Text = "HatchStyle:";
      // 
      // grpCustom
      // 
      this.grpCustom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.grpCustom.Controls.Add(this.lblLineWidth);
      this.grpCustom.Controls.Add(this.chkCrossLines);
      this.grpCustom.Controls.Add(this.cmbColor);
      this.grpCustom.Controls.Add(this.lblLineDist);
      this.grpCustom.Controls.Add(this.cmbLinePattern);
      this.grpCustom.Controls.Add(this.lblLinePatt);
      this.grpCustom.Controls.Add(this.peLineDist);
      this.grpCustom.Controls.Add(this.lblColor);
      this.grpCustom.Controls.Add(this.peLineWidth);
      this.grpCustom.Controls.Add(this.lblAngle);
      this.grpCustom.Controls.Add(this.peAngle);
      this.grpCustom.Dock = System.Windows.Forms.DockStyle.Top;
      this.grpCustom.DrawTitleBox = false;
      this.grpCustom.Location = new System.Drawing.Point(0, 51);
      this.langRes1.SetLRSable(this.grpCustom, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.grpCustom.Name = "grpCustom";
      this.grpCustom.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
      this.grpCustom.Size = new System.Drawing.Size(157, 255);
      // 
      // 
      // 
      this.grpCustom.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ToolStripBackground;
      this.grpCustom.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ToolStripBackground;
      this.grpCustom.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpCustom.Style.BorderBottomWidth = 1;
      this.grpCustom.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ToolStripWindowBorder;
      this.grpCustom.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpCustom.Style.BorderLeftWidth = 1;
      this.grpCustom.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpCustom.Style.BorderRightWidth = 1;
      this.grpCustom.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpCustom.Style.BorderTopWidth = 1;
      this.grpCustom.Style.Class = "";
      this.grpCustom.Style.CornerDiameter = 4;
      this.grpCustom.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.grpCustom.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.grpCustom.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      // 
      // 
      // 
      this.grpCustom.StyleMouseDown.Class = "";
      this.grpCustom.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.grpCustom.StyleMouseOver.Class = "";
      this.grpCustom.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.grpCustom.TabIndex = 2;
      this.grpCustom.Text = "Hatch Options";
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
            "Color"});
      this.cmbColor.Location = new System.Drawing.Point(8, 189);
      this.langRes1.SetLRSable(this.cmbColor, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
      this.cmbColor.Name = "cmbColor";
      this.cmbColor.Size = new System.Drawing.Size(141, 22);
      this.cmbColor.TabIndex = 9;
      this.cmbColor.SelectedColorChanged += new System.EventHandler(this.cmbColor_SelectedColorChanged);
      // 
      // cmbLinePattern
      // 
      this.cmbLinePattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbLinePattern.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbLinePattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbLinePattern.FormattingEnabled = true;
      this.cmbLinePattern.ItemHeight = 15;
      this.cmbLinePattern.Location = new System.Drawing.Point(8, 103);
      this.langRes1.SetLRSable(this.cmbLinePattern, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
      this.cmbLinePattern.Name = "cmbLinePattern";
      this.cmbLinePattern.Size = new System.Drawing.Size(141, 21);
      this.cmbLinePattern.TabIndex = 5;
      this.cmbLinePattern.ValueChanged += new System.EventHandler(this.cmbLinePattern_PatternChanged);
      // 
      // peLineDist
      // 
      this.peLineDist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.peLineDist.ForeColor = System.Drawing.Color.Black;
      this.peLineDist.Location = new System.Drawing.Point(8, 60);
      this.langRes1.SetLRSable(this.peLineDist, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.peLineDist.Name = "peLineDist";
      this.peLineDist.ReadOnly = false;
      this.peLineDist.Size = new System.Drawing.Size(141, 20);
      this.peLineDist.TabIndex = 3;
      this.peLineDist.Tag = "@nolrs";
      this.peLineDist.Type = QUADATO.Harness.Common.UNIT_CLASS.LENGTH;
      this.peLineDist.ValueChanged += new System.EventHandler(this.peLineDist_ValueChanged);
      // 
      // peLineWidth
      // 
      this.peLineWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.peLineWidth.ForeColor = System.Drawing.Color.Black;
      this.peLineWidth.Location = new System.Drawing.Point(8, 17);
      this.langRes1.SetLRSable(this.peLineWidth, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.peLineWidth.Name = "peLineWidth";
      this.peLineWidth.ReadOnly = false;
      this.peLineWidth.Size = new System.Drawing.Size(141, 20);
      this.peLineWidth.TabIndex = 1;
      this.peLineWidth.Tag = "@nolrs";
      this.peLineWidth.Type = QUADATO.Harness.Common.UNIT_CLASS.LENGTH;
      this.peLineWidth.ValueChanged += new System.EventHandler(this.peLineWidth_ValueChanged);
      // 
      // peAngle
      // 
      this.peAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.peAngle.ForeColor = System.Drawing.Color.Black;
      this.peAngle.Location = new System.Drawing.Point(8, 146);
      this.langRes1.SetLRSable(this.peAngle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.peAngle.Name = "peAngle";
      this.peAngle.ReadOnly = false;
      this.peAngle.Size = new System.Drawing.Size(141, 20);
      this.peAngle.TabIndex = 7;
      this.peAngle.Tag = "@nolrs";
      this.peAngle.Type = QUADATO.Harness.Common.UNIT_CLASS.ANGLE;
      this.peAngle.ValueChanged += new System.EventHandler(this.peAngle_ValueChanged);
      // 
      // cmbHatchPattern
      // 
      this.cmbHatchPattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbHatchPattern.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbHatchPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbHatchPattern.FormattingEnabled = true;
      this.cmbHatchPattern.HatchPattern = QUADATO.Harness.MathLib.Styling.HPattern.Undefined;
      this.cmbHatchPattern.ItemHeight = 15;
      this.cmbHatchPattern.Location = new System.Drawing.Point(8, 22);
      this.langRes1.SetLRSable(this.cmbHatchPattern, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
      this.cmbHatchPattern.Name = "cmbHatchPattern";
      this.cmbHatchPattern.Size = new System.Drawing.Size(141, 21);
      this.cmbHatchPattern.TabIndex = 1;
      this.cmbHatchPattern.SelectedIndexChanged += new System.EventHandler(this.cmbHatchPattern_SelectedIndexChanged);
      // 
      // langRes1
      // 
      this.langRes1.ControlClass = "HatchStyleEditor";
      this.langRes1.Namespace = "Controls";
      this.langRes1.Parent = this;
      // 
      // pnlTop
      // 
      this.pnlTop.Controls.Add(this.cmbHatchPattern);
      this.pnlTop.Controls.Add(this.lblHatchStyle);
      this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTop.Location = new System.Drawing.Point(0, 0);
      this.langRes1.SetLRSable(this.pnlTop, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Size = new System.Drawing.Size(157, 51);
      this.pnlTop.TabIndex = 3;
      // 
      // HatchStyleEditor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.grpCustom);
      this.Controls.Add(this.pnlTop);
      this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.Name = "HatchStyleEditor";
      this.Size = new System.Drawing.Size(157, 303);
      this.grpCustom.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
      this.pnlTop.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private Primitives.StdControls.CheckBoxStd chkCrossLines;
    private Primitives.StdControls.LabelStd lblLineWidth;
    private Primitives.StdControls.LabelStd lblAngle;
    private Primitives.StdControls.LabelStd lblLineDist;
    private Primitives.Editors.PropertyEditors.PropEdit peAngle;
    private Primitives.Editors.PropertyEditors.PropEdit peLineWidth;
    private Primitives.Editors.PropertyEditors.PropEdit peLineDist;
    private Primitives.StdControls.LabelStd lblColor;
    private Primitives.StdControls.LabelStd lblLinePatt;
    private Primitives.Editors.Patterns.ComboBoxPatternLine cmbLinePattern;
    private Primitives.Editors.ColorPicker.ComboBoxColorPicker cmbColor;
    private Primitives.Editors.Patterns.ComboBoxPatternHatch cmbHatchPattern;
    private Primitives.StdControls.LabelStd lblHatchStyle;
    private Primitives.StdControls.GroupBoxStd grpCustom;
    private Common.LrsSystem.LangRes langRes1;
    private System.Windows.Forms.Panel pnlTop;
  }
}
