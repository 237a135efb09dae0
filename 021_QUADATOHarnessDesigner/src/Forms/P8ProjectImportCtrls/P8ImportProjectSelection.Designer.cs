using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Core;
using QUADATO.Harness.Primitives.Browsers;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.Designer.Forms.P8ProjectImportCtrls
{
  partial class P8ImportProjectSelection
  {
    private System.ComponentModel.IContainer components = null;

    private RadioButtonStd rbP8Project;
    private RadioButtonStd rbHpdexFile;
    private FileChooser pathChooser;
    private CheckBoxStd chbRapid;
    private GroupBoxStd grpOptions;
    private ComboBoxStd productComboBox;
    private LabelStd productLabel;
    private FlexHelpProvider helpProvider1;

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
      this.rbHpdexFile = new RadioButtonStd();
      this.pathChooser = new FileChooser();
      this.rbP8Project = new RadioButtonStd();
      this.productComboBox = new ComboBoxStd();
      this.productLabel = new LabelStd();
      this.grpOptions = new GroupBoxStd();
      this.chbRapid = new CheckBoxStd();

      this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
      this.grpOptions.SuspendLayout();
      this.SuspendLayout();
      // 
      // rbHpdExportFile
      // 
      this.rbHpdexFile.AutoSize = true;
      this.rbHpdexFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rbHpdexFile.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      // 
      // 
      // 
      this.rbHpdexFile.IsControlInvalid = false;
      this.rbHpdexFile.Location = new System.Drawing.Point(17, 24);
      this.rbHpdexFile.Name = "rbHpdExportFile";
      this.rbHpdexFile.Size = new System.Drawing.Size(157, 15);
      this.rbHpdexFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.rbHpdexFile.TabIndex = 2;
      this.rbHpdexFile.Text = "Quadato Platform export file";
      this.rbHpdexFile.CheckedChanged += new System.EventHandler(this.rbHpdexFile_CheckedChanged);
      // 
      // pathControl
      // 
      this.pathChooser.Anchor =
        ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
      this.pathChooser.CheckFileExists = false;
      this.pathChooser.CheckPathExists = false;
      this.pathChooser.DefaultExt = "";
      this.pathChooser.DefaultName = "";
      this.pathChooser.Filter = "";
      this.pathChooser.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
      this.pathChooser.InitialPath = "";
      this.pathChooser.Location = new System.Drawing.Point(17, 52);
      this.pathChooser.Name = "pathChooser";
      this.pathChooser.Path = "";
      this.pathChooser.ReadOnly = false;
      this.pathChooser.Size = new System.Drawing.Size(495, 25);
      this.pathChooser.TabIndex = 0;
      // 
      // rbP8Project
      // 
      this.rbP8Project.AutoSize = true;
      this.rbP8Project.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rbP8Project.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      // 
      // 
      // 
      this.rbP8Project.IsControlInvalid = false;
      this.rbP8Project.Location = new System.Drawing.Point(17, 0);
      this.rbP8Project.Name = "rbPlatformProject";
      this.rbP8Project.Size = new System.Drawing.Size(125, 15);
      this.rbP8Project.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.rbP8Project.TabIndex = 1;
      this.rbP8Project.Text = "Quadato Platform project";
      this.rbP8Project.CheckedChanged += new System.EventHandler(this.rbP8Project_CheckedChanged);
      // 
      // productComboBox
      // 
      this.productComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.productComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.productComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.productComboBox.FormattingEnabled = true;
      // 
      // 
      // 
      this.productComboBox.IsControlInvalid = false;
      this.productComboBox.ItemHeight = 15;
      this.productComboBox.Location = new System.Drawing.Point(20, 65);
      this.productComboBox.Margin = new System.Windows.Forms.Padding(0);
      this.productComboBox.Name = "productComboBox";
      this.productComboBox.Size = new System.Drawing.Size(200, 21);
      this.productComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.productComboBox.TabIndex = 3;
      // 
      // productLabel
      // 
      // 
      // 
      // 
      this.productLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.productLabel.ForeColor = System.Drawing.SystemColors.WindowText;
      // 
      // 
      // 
      this.productLabel.IsControlInvalid = false;
      this.productLabel.Location = new System.Drawing.Point(20, 40);
      this.productLabel.Margin = new System.Windows.Forms.Padding(0);
      this.productLabel.Name = "productLabel";
      this.productLabel.Size = new System.Drawing.Size(250, 21);
      this.productLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.productLabel.TabIndex = 7;
      // 
      // grpOptions
      // 
      this.grpOptions.Anchor =
        ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
      this.grpOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.grpOptions.Controls.Add(this.chbRapid);
      this.grpOptions.Controls.Add(this.productComboBox);
      this.grpOptions.Controls.Add(this.productLabel);
      // 
      // 
      // 
      this.grpOptions.DisabledBackColor = System.Drawing.Color.Empty;
      this.grpOptions.DrawTitleBox = false;
      this.grpOptions.IsControlInvalid = false;
      this.grpOptions.Location = new System.Drawing.Point(17, 87);
      this.grpOptions.Name = "grpOptions";
      this.grpOptions.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
      this.grpOptions.Size = new System.Drawing.Size(495, 127);
      // 
      // 
      // 
      this.grpOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.grpOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.grpOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOptions.Style.BorderBottomWidth = 1;
      this.grpOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.grpOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOptions.Style.BorderLeftWidth = 1;
      this.grpOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOptions.Style.BorderRightWidth = 1;
      this.grpOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOptions.Style.BorderTopWidth = 1;
      this.grpOptions.Style.CornerDiameter = 4;
      this.grpOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.grpOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.grpOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      // 
      // 
      // 
      this.grpOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.grpOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.grpOptions.TabIndex = 5;
      this.grpOptions.Text = "Import actions";
      // 
      // chbRapid
      // 
      this.chbRapid.BackColor = System.Drawing.Color.Transparent;
      this.chbRapid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chbRapid.Checked = true;
      this.chbRapid.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chbRapid.CheckValue = "Y";
      this.chbRapid.FocusCuesEnabled = false;
      // 
      // 
      // 
      this.chbRapid.IsControlInvalid = false;
      this.chbRapid.Location = new System.Drawing.Point(21, 8);
      this.chbRapid.Name = "chbRapid";
      this.chbRapid.Size = new System.Drawing.Size(220, 18);
      this.chbRapid.TabIndex = 6;
      this.chbRapid.Text = "Use Rapid Prototypes";
      // 
      // P8ImportProjectSelection
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.rbHpdexFile);
      this.Controls.Add(this.pathChooser);
      this.Controls.Add(this.rbP8Project);
      this.Controls.Add(this.grpOptions);
      this.Name = "P8ImportProjectSelection";
      this.Size = new System.Drawing.Size(532, 382);
      this.grpOptions.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
