namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    partial class StringToColorControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringToColorControl));
            this._tlpLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this._tableLayoutBarGrid = new System.Windows.Forms.TableLayoutPanel();
            this._addRemoveButtonBar = new DevComponents.DotNetBar.Bar();
            this._addButton = new DevComponents.DotNetBar.ButtonItem();
            this._removeButton = new DevComponents.DotNetBar.ButtonItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._defaultColorPicker = new QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker();
            this._defaultColorHeader = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this._tlpLayoutMain.SuspendLayout();
            this._tableLayoutBarGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._addRemoveButtonBar)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tlpLayoutMain
            // 
            this._tlpLayoutMain.ColumnCount = 1;
            this._tlpLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlpLayoutMain.Controls.Add(this._tableLayoutBarGrid, 0, 0);
            this._tlpLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tlpLayoutMain.Location = new System.Drawing.Point(0, 0);
            this._tlpLayoutMain.Name = "_tlpLayoutMain";
            this._tlpLayoutMain.RowCount = 2;
            this._tlpLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlpLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tlpLayoutMain.Size = new System.Drawing.Size(199, 130);
            this._tlpLayoutMain.TabIndex = 0;
            // 
            // _tableLayoutBarGrid
            // 
            this._tableLayoutBarGrid.ColumnCount = 1;
            this._tableLayoutBarGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutBarGrid.Controls.Add(this._addRemoveButtonBar, 0, 0);
            this._tableLayoutBarGrid.Controls.Add(this.tableLayoutPanel1, 0, 2);
            this._tableLayoutBarGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutBarGrid.Location = new System.Drawing.Point(3, 3);
            this._tableLayoutBarGrid.Name = "_tableLayoutBarGrid";
            this._tableLayoutBarGrid.RowCount = 3;
            this._tableLayoutBarGrid.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutBarGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutBarGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this._tableLayoutBarGrid.Size = new System.Drawing.Size(193, 124);
            this._tableLayoutBarGrid.TabIndex = 1;
            // 
            // _addRemoveButtonBar
            // 
            this._addRemoveButtonBar.AntiAlias = true;
            this._addRemoveButtonBar.BackColor = System.Drawing.Color.Transparent;
            this._addRemoveButtonBar.Dock = System.Windows.Forms.DockStyle.Right;
            this._addRemoveButtonBar.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this._addRemoveButtonBar.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this._addRemoveButtonBar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this._addRemoveButtonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._addButton,
            this._removeButton});
            this._addRemoveButtonBar.Location = new System.Drawing.Point(140, 3);
            this._addRemoveButtonBar.Name = "_addRemoveButtonBar";
            this._addRemoveButtonBar.RoundCorners = false;
            this._addRemoveButtonBar.SingleLineColor = System.Drawing.Color.Transparent;
            this._addRemoveButtonBar.Size = new System.Drawing.Size(50, 25);
            this._addRemoveButtonBar.Stretch = true;
            this._addRemoveButtonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._addRemoveButtonBar.TabIndex = 0;
            this._addRemoveButtonBar.TabStop = false;
            this._addRemoveButtonBar.Text = "bar1";
            // 
            // _addButton
            // 
            this._addButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_addButton.Icon")));
            this._addButton.ImageIndex = 0;
            this._addButton.Name = "_addButton";
            this._addButton.Text = "Add";
            this._addButton.Click += new System.EventHandler(this._addButton_Click);
            // 
            // _removeButton
            // 
            this._removeButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_removeButton.Icon")));
            this._removeButton.Name = "_removeButton";
            this._removeButton.Text = "Remove";
            this._removeButton.Click += new System.EventHandler(this._removeButton_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.20576F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.79424F));
            this.tableLayoutPanel1.Controls.Add(this._defaultColorPicker, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this._defaultColorHeader, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 93);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(187, 28);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // _defaultColorPicker
            // 
            this._defaultColorPicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._defaultColorPicker.DisplayMember = "Text";
            this._defaultColorPicker.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._defaultColorPicker.DropDownHeight = 1;
            this._defaultColorPicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._defaultColorPicker.DropDownWidth = 1;
            this._defaultColorPicker.FormattingEnabled = true;
            this._defaultColorPicker.IntegralHeight = false;
            this._defaultColorPicker.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color",
            "Color"});
            this._defaultColorPicker.Location = new System.Drawing.Point(96, 3);
            this._defaultColorPicker.Name = "_defaultColorPicker";
            this._defaultColorPicker.ShowAlpha = true;
            this._defaultColorPicker.Size = new System.Drawing.Size(88, 22);
            this._defaultColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._defaultColorPicker.TabIndex = 1;
            // 
            // _defaultColorHeader
            // 
            this._defaultColorHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._defaultColorHeader.ForeColor = System.Drawing.SystemColors.WindowText;
            this._defaultColorHeader.Location = new System.Drawing.Point(3, 3);
            this._defaultColorHeader.Name = "_defaultColorHeader";
            this._defaultColorHeader.Size = new System.Drawing.Size(75, 20);
            this._defaultColorHeader.TabIndex = 0;
            this._defaultColorHeader.Text = "Default color";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "16_Add.ico");
            this.imageList1.Images.SetKeyName(1, "16_Delete.ico");
            // 
            // StringToColorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tlpLayoutMain);
            this.Name = "StringToColorControl";
            this.Size = new System.Drawing.Size(199, 130);
            this._tlpLayoutMain.ResumeLayout(false);
            this._tableLayoutBarGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._addRemoveButtonBar)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel _tlpLayoutMain;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutBarGrid;
        private DevComponents.DotNetBar.Bar _addRemoveButtonBar;
        private DevComponents.DotNetBar.ButtonItem _addButton;
        private DevComponents.DotNetBar.ButtonItem _removeButton;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker _defaultColorPicker;
        private QUADATO.Harness.Primitives.StdControls.LabelStd _defaultColorHeader;
    }
}
