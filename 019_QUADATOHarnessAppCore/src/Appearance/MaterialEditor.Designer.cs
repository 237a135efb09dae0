using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.Editors;
using QUADATO.Harness.Primitives.Editors.ColorPicker;
using QUADATO.Harness.Primitives.StdControls;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.AppCore.Bindings;

namespace QUADATO.Harness.AppCore.Appearance
{
	partial class MaterialEditor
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblName = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lblDiffuseColor = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lblSpecularColor = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lblAmbientColor = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lblSpecularExponent = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lblEmissiveColor = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lblDiffuseMap = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lblNormalMap = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lblReflectionMap = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.tbarSpecularExponent = new System.Windows.Forms.TrackBar();
			this.btnCancel = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
			this.btnOk = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
			this.tbName = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
			this.btnReset = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
			this.lblSpecularExponentValue = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.cpEmissive = new QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker();
			this.cpSpecular = new QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker();
			this.cpAmbient = new QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker();
			this.cpDiffuse = new QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker();
			this.lblTransparencyValue = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.tbarTransparency = new System.Windows.Forms.TrackBar();
			this.lblTransparency = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.groupMaterialProperties = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
			this.groupMaterialTextures = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
			this.ipReflectionMap = new QUADATO.Harness.AppCore.Appearance.ImagePicker();
			this.ipNormalMap = new QUADATO.Harness.AppCore.Appearance.ImagePicker();
			this.ipDiffuseMap = new QUADATO.Harness.AppCore.Appearance.ImagePicker();
			this.groupMaterialNamePreview = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
			this.materialPreview = new QUADATO.Harness.AppCore.Appearance.MaterialPreview();
			this.helpProvider1 = new global::QUADATO.Harness.Core.FlexHelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.tbarSpecularExponent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbarTransparency)).BeginInit();
			this.groupMaterialProperties.SuspendLayout();
			this.groupMaterialTextures.SuspendLayout();
			this.groupMaterialNamePreview.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblName.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblName.IsControlInvalid = false;
			this.lblName.Location = new System.Drawing.Point(7, 5);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(75, 23);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name";
			// 
			// lblDiffuseColor
			// 
			this.lblDiffuseColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDiffuseColor.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblDiffuseColor.IsControlInvalid = false;
			this.lblDiffuseColor.Location = new System.Drawing.Point(5, 5);
			this.lblDiffuseColor.Name = "lblDiffuseColor";
			this.lblDiffuseColor.Size = new System.Drawing.Size(139, 21);
			this.lblDiffuseColor.TabIndex = 0;
			this.lblDiffuseColor.Text = "Diffuse color";
			// 
			// lblSpecularColor
			// 
			this.lblSpecularColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblSpecularColor.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblSpecularColor.IsControlInvalid = false;
			this.lblSpecularColor.Location = new System.Drawing.Point(173, 5);
			this.lblSpecularColor.Name = "lblSpecularColor";
			this.lblSpecularColor.Size = new System.Drawing.Size(134, 21);
			this.lblSpecularColor.TabIndex = 0;
			this.lblSpecularColor.Text = "Specular color";
			// 
			// lblAmbientColor
			// 
			this.lblAmbientColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblAmbientColor.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblAmbientColor.IsControlInvalid = false;
			this.lblAmbientColor.Location = new System.Drawing.Point(5, 59);
			this.lblAmbientColor.Name = "lblAmbientColor";
			this.lblAmbientColor.Size = new System.Drawing.Size(137, 21);
			this.lblAmbientColor.TabIndex = 0;
			this.lblAmbientColor.Text = "Ambient color";
			// 
			// lblSpecularExponent
			// 
			this.lblSpecularExponent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblSpecularExponent.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblSpecularExponent.IsControlInvalid = false;
			this.lblSpecularExponent.Location = new System.Drawing.Point(173, 59);
			this.lblSpecularExponent.Name = "lblSpecularExponent";
			this.lblSpecularExponent.Size = new System.Drawing.Size(98, 21);
			this.lblSpecularExponent.TabIndex = 0;
			this.lblSpecularExponent.Text = "Specular exponent";
			// 
			// lblEmissiveColor
			// 
			this.lblEmissiveColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblEmissiveColor.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblEmissiveColor.IsControlInvalid = false;
			this.lblEmissiveColor.Location = new System.Drawing.Point(5, 113);
			this.lblEmissiveColor.Name = "lblEmissiveColor";
			this.lblEmissiveColor.Size = new System.Drawing.Size(75, 23);
			this.lblEmissiveColor.TabIndex = 0;
			this.lblEmissiveColor.Text = "Emissive color";
			// 
			// lblDiffuseMap
			// 
			this.lblDiffuseMap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDiffuseMap.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblDiffuseMap.IsControlInvalid = false;
			this.lblDiffuseMap.Location = new System.Drawing.Point(13, 5);
			this.lblDiffuseMap.Name = "lblDiffuseMap";
			this.lblDiffuseMap.Size = new System.Drawing.Size(134, 23);
			this.lblDiffuseMap.TabIndex = 0;
			this.lblDiffuseMap.Text = "Diffuse map";
			// 
			// lblNormalMap
			// 
			this.lblNormalMap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblNormalMap.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblNormalMap.IsControlInvalid = false;
			this.lblNormalMap.Location = new System.Drawing.Point(206, 5);
			this.lblNormalMap.Name = "lblNormalMap";
			this.lblNormalMap.Size = new System.Drawing.Size(157, 23);
			this.lblNormalMap.TabIndex = 0;
			this.lblNormalMap.Text = "NormalMap";
			// 
			// lblReflectionMap
			// 
			this.lblReflectionMap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblReflectionMap.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblReflectionMap.IsControlInvalid = false;
			this.lblReflectionMap.Location = new System.Drawing.Point(402, 5);
			this.lblReflectionMap.Name = "lblReflectionMap";
			this.lblReflectionMap.Size = new System.Drawing.Size(134, 23);
			this.lblReflectionMap.TabIndex = 0;
			this.lblReflectionMap.Text = "ReflectionMap";
			// 
			// tbarSpecularExponent
			// 
			this.tbarSpecularExponent.Location = new System.Drawing.Point(177, 82);
			this.tbarSpecularExponent.Maximum = 100;
			this.tbarSpecularExponent.Name = "tbarSpecularExponent";
			this.tbarSpecularExponent.Size = new System.Drawing.Size(140, 45);
			this.tbarSpecularExponent.TabIndex = 6;
			this.tbarSpecularExponent.TickFrequency = 5;
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.IsControlInvalid = false;
			this.btnCancel.Location = new System.Drawing.Point(460, 460);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 28);
			this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnCancel.TabIndex = 14;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnOk.IsControlInvalid = false;
			this.btnOk.Location = new System.Drawing.Point(246, 460);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(100, 28);
			this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnOk.TabIndex = 11;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// tbName
			// 
			this.tbName.Border.Class = "TextBoxBorder";
			this.tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbName.ButtonCustom.Tooltip = "";
			this.tbName.ButtonCustom2.Tooltip = "";
			this.tbName.IsControlInvalid = false;
			this.tbName.Location = new System.Drawing.Point(12, 34);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(156, 21);
			this.tbName.TabIndex = 1;
			// 
			// btnReset
			// 
			this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnReset.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnReset.IsControlInvalid = false;
			this.btnReset.Location = new System.Drawing.Point(350, 460);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(100, 28);
			this.btnReset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnReset.TabIndex = 12;
			this.btnReset.Text = "Reset";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// lblSpecularExponentValue
			// 
			this.lblSpecularExponentValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblSpecularExponentValue.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblSpecularExponentValue.IsControlInvalid = false;
			this.lblSpecularExponentValue.Location = new System.Drawing.Point(269, 59);
			this.lblSpecularExponentValue.Name = "lblSpecularExponentValue";
			this.lblSpecularExponentValue.Size = new System.Drawing.Size(52, 21);
			this.lblSpecularExponentValue.TabIndex = 26;
			this.lblSpecularExponentValue.Text = "100.00%";
			this.lblSpecularExponentValue.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// cpEmissive
			// 
			this.cpEmissive.AlphaEnabled = true;
			this.cpEmissive.DisplayMember = "Text";
			this.cpEmissive.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cpEmissive.DropDownHeight = 1;
			this.cpEmissive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cpEmissive.DropDownWidth = 1;
			this.cpEmissive.FormattingEnabled = true;
			this.cpEmissive.IntegralHeight = false;
			this.cpEmissive.IsControlInvalid = false;
			this.cpEmissive.Items.AddRange(new object[] {
            "Color"});
			this.cpEmissive.Location = new System.Drawing.Point(9, 136);
			this.cpEmissive.Name = "cpEmissive";
			this.cpEmissive.ShowAlpha = false;
			this.cpEmissive.Size = new System.Drawing.Size(135, 21);
			this.cpEmissive.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cpEmissive.TabIndex = 4;
			// 
			// cpSpecular
			// 
			this.cpSpecular.AlphaEnabled = true;
			this.cpSpecular.DisplayMember = "Text";
			this.cpSpecular.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cpSpecular.DropDownHeight = 1;
			this.cpSpecular.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cpSpecular.DropDownWidth = 1;
			this.cpSpecular.FormattingEnabled = true;
			this.cpSpecular.IntegralHeight = false;
			this.cpSpecular.IsControlInvalid = false;
			this.cpSpecular.Items.AddRange(new object[] {
            "Color"});
			this.cpSpecular.Location = new System.Drawing.Point(178, 28);
			this.cpSpecular.Name = "cpSpecular";
			this.cpSpecular.ShowAlpha = false;
			this.cpSpecular.Size = new System.Drawing.Size(134, 21);
			this.cpSpecular.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cpSpecular.TabIndex = 5;
			// 
			// cpAmbient
			// 
			this.cpAmbient.AlphaEnabled = true;
			this.cpAmbient.DisplayMember = "Text";
			this.cpAmbient.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cpAmbient.DropDownHeight = 1;
			this.cpAmbient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cpAmbient.DropDownWidth = 1;
			this.cpAmbient.FormattingEnabled = true;
			this.cpAmbient.IntegralHeight = false;
			this.cpAmbient.IsControlInvalid = false;
			this.cpAmbient.Items.AddRange(new object[] {
            "Color"});
			this.cpAmbient.Location = new System.Drawing.Point(9, 82);
			this.cpAmbient.Name = "cpAmbient";
			this.cpAmbient.ShowAlpha = false;
			this.cpAmbient.Size = new System.Drawing.Size(137, 21);
			this.cpAmbient.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cpAmbient.TabIndex = 3;
			// 
			// cpDiffuse
			// 
			this.cpDiffuse.AlphaEnabled = true;
			this.cpDiffuse.DisplayMember = "Text";
			this.cpDiffuse.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cpDiffuse.DropDownHeight = 1;
			this.cpDiffuse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cpDiffuse.DropDownWidth = 1;
			this.cpDiffuse.FormattingEnabled = true;
			this.cpDiffuse.IntegralHeight = false;
			this.cpDiffuse.IsControlInvalid = false;
			this.cpDiffuse.Items.AddRange(new object[] {
            "Color"});
			this.cpDiffuse.Location = new System.Drawing.Point(9, 28);
			this.cpDiffuse.Name = "cpDiffuse";
			this.cpDiffuse.ShowAlpha = false;
			this.cpDiffuse.Size = new System.Drawing.Size(137, 21);
			this.cpDiffuse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cpDiffuse.TabIndex = 2;
			// 
			// lblTransparencyValue
			// 
			this.lblTransparencyValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTransparencyValue.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblTransparencyValue.IsControlInvalid = false;
			this.lblTransparencyValue.Location = new System.Drawing.Point(261, 133);
			this.lblTransparencyValue.Name = "lblTransparencyValue";
			this.lblTransparencyValue.Size = new System.Drawing.Size(64, 23);
			this.lblTransparencyValue.TabIndex = 32;
			this.lblTransparencyValue.Text = "100.00%";
			this.lblTransparencyValue.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// tbarTransparency
			// 
			this.tbarTransparency.Location = new System.Drawing.Point(178, 156);
			this.tbarTransparency.Maximum = 100;
			this.tbarTransparency.Name = "tbarTransparency";
			this.tbarTransparency.Size = new System.Drawing.Size(140, 45);
			this.tbarTransparency.TabIndex = 7;
			this.tbarTransparency.TickFrequency = 5;
			// 
			// lblTransparency
			// 
			this.lblTransparency.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTransparency.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblTransparency.IsControlInvalid = false;
			this.lblTransparency.Location = new System.Drawing.Point(173, 133);
			this.lblTransparency.Name = "lblTransparency";
			this.lblTransparency.Size = new System.Drawing.Size(98, 23);
			this.lblTransparency.TabIndex = 30;
			this.lblTransparency.Text = "Transparency";
			// 
			// groupMaterialProperties
			// 
			this.groupMaterialProperties.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupMaterialProperties.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupMaterialProperties.Controls.Add(this.lblDiffuseColor);
			this.groupMaterialProperties.Controls.Add(this.lblTransparencyValue);
			this.groupMaterialProperties.Controls.Add(this.lblSpecularColor);
			this.groupMaterialProperties.Controls.Add(this.tbarTransparency);
			this.groupMaterialProperties.Controls.Add(this.lblAmbientColor);
			this.groupMaterialProperties.Controls.Add(this.lblTransparency);
			this.groupMaterialProperties.Controls.Add(this.lblSpecularExponent);
			this.groupMaterialProperties.Controls.Add(this.lblEmissiveColor);
			this.groupMaterialProperties.Controls.Add(this.cpDiffuse);
			this.groupMaterialProperties.Controls.Add(this.cpAmbient);
			this.groupMaterialProperties.Controls.Add(this.lblSpecularExponentValue);
			this.groupMaterialProperties.Controls.Add(this.cpSpecular);
			this.groupMaterialProperties.Controls.Add(this.cpEmissive);
			this.groupMaterialProperties.Controls.Add(this.tbarSpecularExponent);
			this.groupMaterialProperties.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupMaterialProperties.DrawTitleBox = false;
			this.groupMaterialProperties.IsControlInvalid = false;
			this.groupMaterialProperties.Location = new System.Drawing.Point(225, 9);
			this.groupMaterialProperties.Name = "groupMaterialProperties";
			this.groupMaterialProperties.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
			this.groupMaterialProperties.Size = new System.Drawing.Size(340, 240);
			this.groupMaterialProperties.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupMaterialProperties.Style.BackColorGradientAngle = 90;
			this.groupMaterialProperties.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupMaterialProperties.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupMaterialProperties.Style.BorderBottomWidth = 1;
			this.groupMaterialProperties.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupMaterialProperties.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupMaterialProperties.Style.BorderLeftWidth = 1;
			this.groupMaterialProperties.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupMaterialProperties.Style.BorderRightWidth = 1;
			this.groupMaterialProperties.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupMaterialProperties.Style.BorderTopWidth = 1;
			this.groupMaterialProperties.Style.CornerDiameter = 4;
			this.groupMaterialProperties.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupMaterialProperties.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupMaterialProperties.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupMaterialProperties.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupMaterialProperties.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupMaterialProperties.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupMaterialProperties.TabIndex = 33;
			this.groupMaterialProperties.Text = "groupMaterialProperties";
			// 
			// groupMaterialTextures
			// 
			this.groupMaterialTextures.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupMaterialTextures.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupMaterialTextures.Controls.Add(this.lblDiffuseMap);
			this.groupMaterialTextures.Controls.Add(this.lblNormalMap);
			this.groupMaterialTextures.Controls.Add(this.ipReflectionMap);
			this.groupMaterialTextures.Controls.Add(this.lblReflectionMap);
			this.groupMaterialTextures.Controls.Add(this.ipNormalMap);
			this.groupMaterialTextures.Controls.Add(this.ipDiffuseMap);
			this.groupMaterialTextures.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupMaterialTextures.DrawTitleBox = false;
			this.groupMaterialTextures.IsControlInvalid = false;
			this.groupMaterialTextures.Location = new System.Drawing.Point(14, 255);
			this.groupMaterialTextures.Name = "groupMaterialTextures";
			this.groupMaterialTextures.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
			this.groupMaterialTextures.Size = new System.Drawing.Size(551, 189);
			this.groupMaterialTextures.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupMaterialTextures.Style.BackColorGradientAngle = 90;
			this.groupMaterialTextures.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupMaterialTextures.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupMaterialTextures.Style.BorderBottomWidth = 1;
			this.groupMaterialTextures.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupMaterialTextures.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupMaterialTextures.Style.BorderLeftWidth = 1;
			this.groupMaterialTextures.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupMaterialTextures.Style.BorderRightWidth = 1;
			this.groupMaterialTextures.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupMaterialTextures.Style.BorderTopWidth = 1;
			this.groupMaterialTextures.Style.CornerDiameter = 4;
			this.groupMaterialTextures.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupMaterialTextures.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupMaterialTextures.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupMaterialTextures.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupMaterialTextures.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupMaterialTextures.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupMaterialTextures.TabIndex = 34;
			this.groupMaterialTextures.Text = "groupMaterialTextures";
			// 
			// ipReflectionMap
			// 
			this.ipReflectionMap.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.ipReflectionMap.AutoExpandOnClick = true;
			this.ipReflectionMap.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.ipReflectionMap.FocusCuesEnabled = false;
			this.ipReflectionMap.ImageFixedSize = new System.Drawing.Size(50, 50);
			this.ipReflectionMap.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.ipReflectionMap.Location = new System.Drawing.Point(407, 34);
			this.ipReflectionMap.Name = "ipReflectionMap";
			this.ipReflectionMap.Size = new System.Drawing.Size(115, 115);
			this.ipReflectionMap.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ipReflectionMap.TabIndex = 10;
			// 
			// ipNormalMap
			// 
			this.ipNormalMap.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.ipNormalMap.AutoExpandOnClick = true;
			this.ipNormalMap.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.ipNormalMap.FocusCuesEnabled = false;
			this.ipNormalMap.ImageFixedSize = new System.Drawing.Size(50, 50);
			this.ipNormalMap.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.ipNormalMap.Location = new System.Drawing.Point(211, 34);
			this.ipNormalMap.Name = "ipNormalMap";
			this.ipNormalMap.Size = new System.Drawing.Size(115, 115);
			this.ipNormalMap.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ipNormalMap.TabIndex = 9;
			// 
			// ipDiffuseMap
			// 
			this.ipDiffuseMap.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.ipDiffuseMap.AutoExpandOnClick = true;
			this.ipDiffuseMap.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.ipDiffuseMap.FocusCuesEnabled = false;
			this.ipDiffuseMap.ImageFixedSize = new System.Drawing.Size(50, 50);
			this.ipDiffuseMap.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.ipDiffuseMap.Location = new System.Drawing.Point(18, 34);
			this.ipDiffuseMap.Name = "ipDiffuseMap";
			this.ipDiffuseMap.Size = new System.Drawing.Size(115, 115);
			this.ipDiffuseMap.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ipDiffuseMap.TabIndex = 8;
			// 
			// groupMaterialNamePreview
			// 
			this.groupMaterialNamePreview.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupMaterialNamePreview.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupMaterialNamePreview.Controls.Add(this.materialPreview);
			this.groupMaterialNamePreview.Controls.Add(this.lblName);
			this.groupMaterialNamePreview.Controls.Add(this.tbName);
			this.groupMaterialNamePreview.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupMaterialNamePreview.DrawTitleBox = false;
			this.groupMaterialNamePreview.IsControlInvalid = false;
			this.groupMaterialNamePreview.Location = new System.Drawing.Point(14, 9);
			this.groupMaterialNamePreview.Name = "groupMaterialNamePreview";
			this.groupMaterialNamePreview.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
			this.groupMaterialNamePreview.Size = new System.Drawing.Size(195, 240);
			this.groupMaterialNamePreview.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupMaterialNamePreview.Style.BackColorGradientAngle = 90;
			this.groupMaterialNamePreview.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupMaterialNamePreview.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupMaterialNamePreview.Style.BorderBottomWidth = 1;
			this.groupMaterialNamePreview.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupMaterialNamePreview.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupMaterialNamePreview.Style.BorderLeftWidth = 1;
			this.groupMaterialNamePreview.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupMaterialNamePreview.Style.BorderRightWidth = 1;
			this.groupMaterialNamePreview.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupMaterialNamePreview.Style.BorderTopWidth = 1;
			this.groupMaterialNamePreview.Style.CornerDiameter = 4;
			this.groupMaterialNamePreview.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupMaterialNamePreview.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupMaterialNamePreview.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupMaterialNamePreview.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupMaterialNamePreview.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupMaterialNamePreview.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupMaterialNamePreview.TabIndex = 35;
			this.groupMaterialNamePreview.Text = "groupMaterialNamePreview";
			// 
			// materialPreview
			// 
			this.materialPreview.BackColor = System.Drawing.Color.SteelBlue;
			this.materialPreview.Location = new System.Drawing.Point(12, 65);
			this.materialPreview.Name = "materialPreview";
			this.materialPreview.Size = new System.Drawing.Size(156, 141);
			this.materialPreview.TabIndex = 19;
			this.materialPreview.TabStop = false;
			// 
			// MaterialEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(584, 506);
			this.Controls.Add(this.groupMaterialNamePreview);
			this.Controls.Add(this.groupMaterialTextures);
			this.Controls.Add(this.groupMaterialProperties);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MaterialEditor";
			this.helpProvider1.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Material editor";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MaterialEditor_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.tbarSpecularExponent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbarTransparency)).EndInit();
			this.groupMaterialProperties.ResumeLayout(false);
			this.groupMaterialProperties.PerformLayout();
			this.groupMaterialTextures.ResumeLayout(false);
			this.groupMaterialNamePreview.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private LabelStd lblName;
		private TextBoxStd tbName;
		private LabelStd lblDiffuseColor;
		private LabelStd lblSpecularColor;
		private LabelStd lblAmbientColor;
		private LabelStd lblSpecularExponent;
		private LabelStd lblEmissiveColor;
		private LabelStd lblDiffuseMap;
		private LabelStd lblNormalMap;
		private LabelStd lblReflectionMap;
		private ComboBoxColorPicker cpDiffuse;
		private ComboBoxColorPicker cpAmbient;
		private ComboBoxColorPicker cpSpecular;
		private ComboBoxColorPicker cpEmissive;
		private MaterialPreview materialPreview;
		private TrackBar tbarSpecularExponent;
		private ButtonStd btnOk;
		private ButtonStd btnReset;
		private ButtonStd btnCancel;
		private LabelStd lblSpecularExponentValue;
		private ImagePicker ipDiffuseMap;
		private ImagePicker ipNormalMap;
		private ImagePicker ipReflectionMap;
		private LabelStd lblTransparencyValue;
		private TrackBar tbarTransparency;
		private LabelStd lblTransparency;
		private GroupBoxStd groupMaterialProperties;
		private GroupBoxStd groupMaterialTextures;
		private GroupBoxStd groupMaterialNamePreview;
		private global::QUADATO.Harness.Core.FlexHelpProvider helpProvider1;
	}
}
