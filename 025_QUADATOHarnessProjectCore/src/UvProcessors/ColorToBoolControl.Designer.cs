namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    partial class ColorToBoolControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorToBoolControl));
            this._addRemoveButtonsBar = new DevComponents.DotNetBar.Bar();
            this._addColor = new DevComponents.DotNetBar.ButtonItem();
            this._removeButton = new DevComponents.DotNetBar.ButtonItem();
            this._trueFalsePicker = new QUADATO.Harness.Primitives.StdControls.ComboBoxStd();
            this._itemTrue = new DevComponents.Editors.ComboItem();
            this._itemFalse = new DevComponents.Editors.ComboItem();
            this._trueFalseHeader = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this._addRemoveButtonsHeader = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._addRemoveButtonsBar)).BeginInit();
            this.SuspendLayout();
            // 
            // _addRemoveButtonsBar
            // 
            this._addRemoveButtonsBar.AccessibleDescription = "bar1 (_addRemoveButtonsBar)";
            this._addRemoveButtonsBar.AccessibleName = "bar1";
            this._addRemoveButtonsBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this._addRemoveButtonsBar.AntiAlias = true;
            this._addRemoveButtonsBar.BackColor = System.Drawing.Color.Transparent;
            this._addRemoveButtonsBar.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this._addRemoveButtonsBar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this._addRemoveButtonsBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._addColor,
            this._removeButton});
            this._addRemoveButtonsBar.Location = new System.Drawing.Point(247, 3);
            this._addRemoveButtonsBar.Name = "_addRemoveButtonsBar";
            this._addRemoveButtonsBar.RoundCorners = false;
            this._addRemoveButtonsBar.SingleLineColor = System.Drawing.Color.Transparent;
            this._addRemoveButtonsBar.Size = new System.Drawing.Size(51, 25);
            this._addRemoveButtonsBar.Stretch = true;
            this._addRemoveButtonsBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this._addRemoveButtonsBar.TabIndex = 4;
            this._addRemoveButtonsBar.TabStop = false;
            this._addRemoveButtonsBar.Text = "bar1";
            // 
            // _addColor
            // 
            this._addColor.Icon = ((System.Drawing.Icon)(resources.GetObject("_addColor.Icon")));
            this._addColor.Name = "_addColor";
            this._addColor.Text = "Add";
            this._addColor.Click += new System.EventHandler(this._addColor_Click);
            // 
            // _removeButton
            // 
            this._removeButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_removeButton.Icon")));
            this._removeButton.Name = "_removeButton";
            this._removeButton.Text = "Remove";
            this._removeButton.Click += new System.EventHandler(this._removeButton_Click);
            // 
            // _trueFalsePicker
            // 
            this._trueFalsePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._trueFalsePicker.DisplayMember = "Text";
            this._trueFalsePicker.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._trueFalsePicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._trueFalsePicker.FormattingEnabled = true;
            this._trueFalsePicker.ItemHeight = 14;
            this._trueFalsePicker.Items.AddRange(new object[] {
            this._itemTrue,
            this._itemFalse});
            this._trueFalsePicker.Location = new System.Drawing.Point(185, 84);
            this._trueFalsePicker.Name = "_trueFalsePicker";
            this._trueFalsePicker.Size = new System.Drawing.Size(113, 20);
            this._trueFalsePicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this._trueFalsePicker.TabIndex = 5;
            // 
            // _itemTrue
            // 
            this._itemTrue.Text = "True";
            // 
            // _itemFalse
            // 
            this._itemFalse.Text = "False";
            // 
            // _trueFalseHeader
            // 
            this._trueFalseHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this._trueFalseHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._trueFalseHeader.ForeColor = System.Drawing.SystemColors.WindowText;
            this._trueFalseHeader.Location = new System.Drawing.Point(3, 81);
            this._trueFalseHeader.Name = "_trueFalseHeader";
            this._trueFalseHeader.Size = new System.Drawing.Size(176, 23);
            this._trueFalseHeader.TabIndex = 6;
            this._trueFalseHeader.Text = "will turn into";
            // 
            // _addRemoveButtonsHeader
            // 
            this._addRemoveButtonsHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this._addRemoveButtonsHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._addRemoveButtonsHeader.ForeColor = System.Drawing.SystemColors.WindowText;
            this._addRemoveButtonsHeader.Location = new System.Drawing.Point(1, 5);
            this._addRemoveButtonsHeader.Name = "_addRemoveButtonsHeader";
            this._addRemoveButtonsHeader.Size = new System.Drawing.Size(170, 19);
            this._addRemoveButtonsHeader.TabIndex = 7;
            this._addRemoveButtonsHeader.Text = "Following colors";
            // 
            // _imageList
            // 
            this._imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this._imageList.ImageSize = new System.Drawing.Size(16, 16);
            this._imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ColorToBoolControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._addRemoveButtonsHeader);
            this.Controls.Add(this._trueFalseHeader);
            this.Controls.Add(this._trueFalsePicker);
            this.Controls.Add(this._addRemoveButtonsBar);
            this.Name = "ColorToBoolControl";
            this.Size = new System.Drawing.Size(298, 105);
            ((System.ComponentModel.ISupportInitialize)(this._addRemoveButtonsBar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Bar _addRemoveButtonsBar;
        private DevComponents.DotNetBar.ButtonItem _addColor;
        private DevComponents.DotNetBar.ButtonItem _removeButton;
        private QUADATO.Harness.Primitives.StdControls.ComboBoxStd _trueFalsePicker;
        private DevComponents.Editors.ComboItem _itemTrue;
        private DevComponents.Editors.ComboItem _itemFalse;
        private QUADATO.Harness.Primitives.StdControls.LabelStd _trueFalseHeader;
        private QUADATO.Harness.Primitives.StdControls.LabelStd _addRemoveButtonsHeader;
        private System.Windows.Forms.ImageList _imageList;
    }
}
