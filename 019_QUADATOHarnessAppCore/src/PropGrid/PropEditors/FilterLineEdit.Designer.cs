namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	partial class FilterLineEdit
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private DevComponents.DotNetBar.LabelX filterNameLabel;
		public QUADATO.Harness.Primitives.StdControls.ButtonStd addItemButton;
		public QUADATO.Harness.Primitives.StdControls.ButtonStd deleteItemButton;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.deleteItemButton = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
			this.addItemButton = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
			this.filterNameLabel = new DevComponents.DotNetBar.LabelX();
			this.SuspendLayout();
			// 
			// deleteItemButton
			// 
			this.deleteItemButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.deleteItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.deleteItemButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.deleteItemButton.Image = QUADATO.Harness.AppCore.Properties.Resources._16_Delete;
			this.deleteItemButton.Location = new System.Drawing.Point(110, 3);
			this.deleteItemButton.Name = "deleteItemButton";
			this.deleteItemButton.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
			this.deleteItemButton.Size = new System.Drawing.Size(24, 21);
			this.deleteItemButton.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
			this.deleteItemButton.SymbolSize = 11F;
			this.deleteItemButton.TabIndex = 6;
			this.deleteItemButton.Tooltip = "Delete item";
			this.deleteItemButton.Click += new System.EventHandler(this.DeleteItemButton_Click);
			// 
			// addItemButton
			// 
			this.addItemButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.addItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addItemButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.addItemButton.Image = QUADATO.Harness.AppCore.Properties.Resources._16_Add1;
			this.addItemButton.Location = new System.Drawing.Point(135, 3);
			this.addItemButton.Name = "addItemButton";
			this.addItemButton.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
			this.addItemButton.Size = new System.Drawing.Size(24, 21);
			this.addItemButton.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
			this.addItemButton.SymbolSize = 11F;
			this.addItemButton.TabIndex = 5;
			this.addItemButton.Tooltip = "Add item";
			this.addItemButton.Click += new System.EventHandler(this.AddItemButton_Click);
			// 
			// filterNameLabel
			// 
			this.filterNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.filterNameLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.filterNameLabel.Image = QUADATO.Harness.AppCore.Properties.Resources._16_MountingPoint1;
			this.filterNameLabel.Location = new System.Drawing.Point(3, 3);
			this.filterNameLabel.Name = "filterNameLabel";
			this.filterNameLabel.Size = new System.Drawing.Size(107, 18);
			this.filterNameLabel.TabIndex = 1;
			this.filterNameLabel.Text = "filterName";
			// 
			// FilterLineEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Controls.Add(this.deleteItemButton);
			this.Controls.Add(this.addItemButton);
			this.Controls.Add(this.filterNameLabel);
			this.Name = "FilterLineEdit";
			this.Size = new System.Drawing.Size(162, 27);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
