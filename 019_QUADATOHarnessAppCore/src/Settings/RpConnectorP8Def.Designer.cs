namespace QUADATO.Harness.AppCore.Settings
{
    public partial class RpConnectorP8Def
    {
        protected QUADATO.Harness.Primitives.StdControls.LabelStd lblShapeColor;
        private QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker cpiShapeColor;
        protected QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbCylinder;
        protected QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbBox;
        protected QUADATO.Harness.Primitives.StdControls.LabelStd lblShapeType;
        protected QUADATO.Harness.Primitives.StdControls.LabelStd lblShapeSize;
        private QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit peShapeSize;
        private QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker cpiPinColor;
        protected QUADATO.Harness.Primitives.StdControls.LabelStd lblPinColor;
        private QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit pePinSize;
        protected QUADATO.Harness.Primitives.StdControls.LabelStd lblPinSize;
        private DevComponents.DotNetBar.Controls.CheckBoxX chFlat;
        protected QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbNone;
        private Harness.Common.LrsSystem.LangRes langRes1;
		private Primitives.StdControls.NudStd iiPinCount;
		protected Primitives.StdControls.LabelStd lblPinCount;

		private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblShapeColor = new Harness.Primitives.StdControls.LabelStd();
            this.cpiShapeColor = new Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker();
            this.rbCylinder = new Harness.Primitives.StdControls.RadioButtonStd();
            this.rbBox = new Harness.Primitives.StdControls.RadioButtonStd();
            this.lblShapeType = new Harness.Primitives.StdControls.LabelStd();
            this.lblShapeSize = new Harness.Primitives.StdControls.LabelStd();
            this.peShapeSize = new Harness.Primitives.Editors.PropertyEditors.PropEdit();
            this.cpiPinColor = new Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker();
            this.lblPinColor = new Harness.Primitives.StdControls.LabelStd();
            this.pePinSize = new Harness.Primitives.Editors.PropertyEditors.PropEdit();
            this.lblPinSize = new Harness.Primitives.StdControls.LabelStd();
            this.chFlat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbNone = new Harness.Primitives.StdControls.RadioButtonStd();
            this.langRes1 = new Harness.Common.LrsSystem.LangRes(this.components);
            this.lblPinCount = new Harness.Primitives.StdControls.LabelStd();
            this.iiPinCount = new Harness.Primitives.StdControls.NudStd();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPinCount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblShapeColor
            // 
            this.lblShapeColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShapeColor.AutoSize = true;
            this.lblShapeColor.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblShapeColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShapeColor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblShapeColor.IsControlInvalid = false;
            this.langRes1.SetLRSable(this.lblShapeColor, Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblShapeColor.Location = new System.Drawing.Point(3, 165);
            this.lblShapeColor.Name = "lblShapeColor";
            this.lblShapeColor.Size = new System.Drawing.Size(83, 16);
            this.lblShapeColor.TabIndex = 3;
            this.lblShapeColor.Text = "Connector color:";
            // 
            // cpiShapeColor
            // 
            this.cpiShapeColor.AlphaEnabled = true;
            this.cpiShapeColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cpiShapeColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cpiShapeColor.DropDownHeight = 1;
            this.cpiShapeColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cpiShapeColor.DropDownWidth = 1;
            this.cpiShapeColor.FormattingEnabled = true;
            this.cpiShapeColor.IntegralHeight = false;
            this.cpiShapeColor.IsControlInvalid = false;
            this.cpiShapeColor.Items.AddRange(new object[] {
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
            this.langRes1.SetLRSable(this.cpiShapeColor, Harness.Common.LrsSystem.LRSOption.Ignore);
            this.cpiShapeColor.Location = new System.Drawing.Point(3, 185);
            this.cpiShapeColor.Name = "cpiShapeColor";
            this.cpiShapeColor.ShowAlpha = true;
            this.cpiShapeColor.Size = new System.Drawing.Size(172, 21);
            this.cpiShapeColor.TabIndex = 16;
            this.cpiShapeColor.SelectedColorChanged += new System.EventHandler(this.cpiBackgroundColor_SelectedColorChanged);
            // 
            // rbCylinder
            // 
            this.rbCylinder.AutoSize = true;
            // 
            // 
            // 
            this.rbCylinder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbCylinder.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbCylinder.Checked = true;
            this.rbCylinder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbCylinder.CheckValue = "Y";
            this.rbCylinder.IsControlInvalid = false;
            this.langRes1.SetLRSable(this.rbCylinder, Harness.Common.LrsSystem.LRSOption.Translate);
            this.rbCylinder.Location = new System.Drawing.Point(3, 95);
            this.rbCylinder.Name = "rbCylinder";
            this.rbCylinder.Size = new System.Drawing.Size(62, 16);
            this.rbCylinder.TabIndex = 14;
            this.rbCylinder.Text = "Cylinder";
            this.rbCylinder.CheckedChanged += new System.EventHandler(this.rbBox_CheckedChanged);
            // 
            // rbBox
            // 
            this.rbBox.AutoSize = true;
            // 
            // 
            // 
            this.rbBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbBox.IsControlInvalid = false;
            this.langRes1.SetLRSable(this.rbBox, Harness.Common.LrsSystem.LRSOption.Translate);
            this.rbBox.Location = new System.Drawing.Point(3, 74);
            this.rbBox.Name = "rbBox";
            this.rbBox.Size = new System.Drawing.Size(40, 16);
            this.rbBox.TabIndex = 13;
            this.rbBox.Text = "Box";
            this.rbBox.CheckedChanged += new System.EventHandler(this.rbBox_CheckedChanged);
            // 
            // lblShapeType
            // 
            this.lblShapeType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShapeType.AutoSize = true;
            this.lblShapeType.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblShapeType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShapeType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblShapeType.IsControlInvalid = false;
            this.langRes1.SetLRSable(this.lblShapeType, Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblShapeType.Location = new System.Drawing.Point(3, 31);
            this.lblShapeType.Name = "lblShapeType";
            this.lblShapeType.Size = new System.Drawing.Size(88, 16);
            this.lblShapeType.TabIndex = 8;
            this.lblShapeType.Text = "Connector shape:";
            // 
            // lblShapeSize
            // 
            this.lblShapeSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShapeSize.AutoSize = true;
            this.lblShapeSize.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblShapeSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShapeSize.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblShapeSize.IsControlInvalid = false;
            this.langRes1.SetLRSable(this.lblShapeSize, Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblShapeSize.Location = new System.Drawing.Point(3, 119);
            this.lblShapeSize.Name = "lblShapeSize";
            this.lblShapeSize.Size = new System.Drawing.Size(77, 16);
            this.lblShapeSize.TabIndex = 9;
            this.lblShapeSize.Text = "Connector size:";
            // 
            // peShapeSize
            // 
            this.peShapeSize.AllowNegative = false;
            this.peShapeSize.AllowZero = false;
            this.peShapeSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.peShapeSize.EnterSelectsNextControl = true;
            this.peShapeSize.ForeColor = System.Drawing.Color.Black;
            this.peShapeSize.IsControlInvalid = false;
            this.langRes1.SetLRSable(this.peShapeSize, Harness.Common.LrsSystem.LRSOption.Ignore);
            this.peShapeSize.Location = new System.Drawing.Point(3, 139);
            this.peShapeSize.MultiLine = false;
            this.peShapeSize.Name = "peShapeSize";
            this.peShapeSize.ReadOnly = false;
            this.peShapeSize.Size = new System.Drawing.Size(172, 20);
            this.peShapeSize.TabIndex = 15;
            this.peShapeSize.Tag = "@nolrs";
            this.peShapeSize.Type = Harness.Common.UNIT_CLASS.LENGTH;
            this.peShapeSize.Leave += new System.EventHandler(this.peSize_Leave);
            // 
            // cpiPinColor
            // 
            this.cpiPinColor.AlphaEnabled = true;
            this.cpiPinColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cpiPinColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cpiPinColor.DropDownHeight = 1;
            this.cpiPinColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cpiPinColor.DropDownWidth = 1;
            this.cpiPinColor.FormattingEnabled = true;
            this.cpiPinColor.IntegralHeight = false;
            this.cpiPinColor.IsControlInvalid = false;
            this.cpiPinColor.Items.AddRange(new object[] {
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
            this.langRes1.SetLRSable(this.cpiPinColor, Harness.Common.LrsSystem.LRSOption.Ignore);
            this.cpiPinColor.Location = new System.Drawing.Point(3, 328);
            this.cpiPinColor.Name = "cpiPinColor";
            this.cpiPinColor.ShowAlpha = true;
            this.cpiPinColor.Size = new System.Drawing.Size(172, 21);
            this.cpiPinColor.TabIndex = 19;
            this.cpiPinColor.SelectedColorChanged += new System.EventHandler(this.cpiPinColor_SelectedColorChanged);
            // 
            // lblPinColor
            // 
            this.lblPinColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPinColor.AutoSize = true;
            this.lblPinColor.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblPinColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPinColor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPinColor.IsControlInvalid = false;
            this.langRes1.SetLRSable(this.lblPinColor, Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblPinColor.Location = new System.Drawing.Point(3, 308);
            this.lblPinColor.Name = "lblPinColor";
            this.lblPinColor.Size = new System.Drawing.Size(48, 16);
            this.lblPinColor.TabIndex = 11;
            this.lblPinColor.Text = "Pin color:";
            // 
            // pePinSize
            // 
            this.pePinSize.AllowNegative = false;
            this.pePinSize.AllowZero = false;
            this.pePinSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pePinSize.EnterSelectsNextControl = true;
            this.pePinSize.ForeColor = System.Drawing.Color.Black;
            this.pePinSize.IsControlInvalid = false;
            this.langRes1.SetLRSable(this.pePinSize, Harness.Common.LrsSystem.LRSOption.Ignore);
            this.pePinSize.Location = new System.Drawing.Point(3, 282);
            this.pePinSize.MultiLine = false;
            this.pePinSize.Name = "pePinSize";
            this.pePinSize.ReadOnly = false;
            this.pePinSize.Size = new System.Drawing.Size(172, 20);
            this.pePinSize.TabIndex = 18;
            this.pePinSize.Tag = "@nolrs";
            this.pePinSize.Type = Harness.Common.UNIT_CLASS.LENGTH;
            this.pePinSize.Leave += new System.EventHandler(this.pePinSize_Leave);
            // 
            // lblPinSize
            // 
            this.lblPinSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPinSize.AutoSize = true;
            this.lblPinSize.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblPinSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPinSize.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPinSize.IsControlInvalid = false;
            this.langRes1.SetLRSable(this.lblPinSize, Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblPinSize.Location = new System.Drawing.Point(3, 262);
            this.lblPinSize.Name = "lblPinSize";
            this.lblPinSize.Size = new System.Drawing.Size(71, 16);
            this.lblPinSize.TabIndex = 13;
            this.lblPinSize.Text = "Superpin size:";
            // 
            // chFlat
            // 
            this.chFlat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.chFlat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.langRes1.SetLRSable(this.chFlat, Harness.Common.LrsSystem.LRSOption.Translate);
            this.chFlat.Location = new System.Drawing.Point(3, 3);
            this.chFlat.Name = "chFlat";
            this.chFlat.Size = new System.Drawing.Size(170, 25);
            this.chFlat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chFlat.TabIndex = 11;
            this.chFlat.Text = "Flat connector";
            this.chFlat.CheckedChanged += new System.EventHandler(this.chFlat_CheckedChanged);
            // 
            // rbNone
            // 
            this.rbNone.AutoSize = true;
            // 
            // 
            // 
            this.rbNone.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbNone.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbNone.IsControlInvalid = false;
            this.langRes1.SetLRSable(this.rbNone, Harness.Common.LrsSystem.LRSOption.Translate);
            this.rbNone.Location = new System.Drawing.Point(3, 53);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(48, 16);
            this.rbNone.TabIndex = 12;
            this.rbNone.Text = "None";
            this.rbNone.CheckedChanged += new System.EventHandler(this.rbBox_CheckedChanged);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "RPConnectorDef";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // lblPinCount
            // 
            this.lblPinCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPinCount.AutoSize = true;
            this.lblPinCount.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblPinCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPinCount.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPinCount.IsControlInvalid = false;
            this.langRes1.SetLRSable(this.lblPinCount, Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblPinCount.Location = new System.Drawing.Point(3, 215);
            this.lblPinCount.Name = "lblPinCount";
            this.lblPinCount.Size = new System.Drawing.Size(52, 16);
            this.lblPinCount.TabIndex = 17;
            this.lblPinCount.Text = "Pin count:";
            // 
            // iiPinCount
            // 
            this.iiPinCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.iiPinCount.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiPinCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiPinCount.ButtonCalculator.Tooltip = "";
            this.iiPinCount.ButtonClear.Tooltip = "";
            this.iiPinCount.ButtonCustom.Tooltip = "";
            this.iiPinCount.ButtonCustom2.Tooltip = "";
            this.iiPinCount.ButtonDropDown.Tooltip = "";
            this.iiPinCount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiPinCount.ButtonFreeText.Tooltip = "";
            this.iiPinCount.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.iiPinCount.IsControlInvalid = false;
            this.langRes1.SetLRSable(this.iiPinCount, Harness.Common.LrsSystem.LRSOption.Ignore);
            this.iiPinCount.Location = new System.Drawing.Point(3, 235);
            this.iiPinCount.MaxValue = 100;
            this.iiPinCount.MinValue = 0;
            this.iiPinCount.Name = "iiPinCount";
            this.iiPinCount.ShowUpDown = true;
            this.iiPinCount.Size = new System.Drawing.Size(172, 21);
            this.iiPinCount.TabIndex = 17;
            this.iiPinCount.Value = 100;
            this.iiPinCount.Leave += new System.EventHandler(this.iiPinCount_Leave);
            this.iiPinCount.Enabled = false;
            // 
            // RpConnectorP8Def
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.iiPinCount);
            this.Controls.Add(this.lblPinCount);
            this.Controls.Add(this.rbNone);
            this.Controls.Add(this.chFlat);
            this.Controls.Add(this.pePinSize);
            this.Controls.Add(this.lblPinSize);
            this.Controls.Add(this.cpiPinColor);
            this.Controls.Add(this.lblPinColor);
            this.Controls.Add(this.peShapeSize);
            this.Controls.Add(this.lblShapeSize);
            this.Controls.Add(this.lblShapeType);
            this.Controls.Add(this.rbCylinder);
            this.Controls.Add(this.rbBox);
            this.Controls.Add(this.cpiShapeColor);
            this.Controls.Add(this.lblShapeColor);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0xEE)));
            this.langRes1.SetLRSable(this, Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "RpConnectorP8Def";
            this.Size = new System.Drawing.Size(178, 365);
            this.Leave += new System.EventHandler(this.RPConnectorDef_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPinCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
