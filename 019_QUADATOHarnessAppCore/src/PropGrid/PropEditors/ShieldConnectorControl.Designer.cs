namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	partial class ShieldConnectorControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public QUADATO.Harness.Primitives.StdControls.ButtonStd btnConnectShield;
		private DevComponents.DotNetBar.LabelX lblConnectedPin;
		public QUADATO.Harness.Primitives.StdControls.ButtonStd btnDisconnectShield;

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

		private void InitializeComponent()
		{
			this.btnConnectShield = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
			this.lblConnectedPin = new DevComponents.DotNetBar.LabelX();
			this.btnDisconnectShield = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
			this.SuspendLayout();
			// 
			// btnConnectShield
			// 
			this.btnConnectShield.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnConnectShield.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnConnectShield.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnConnectShield.Enabled = false;
			this.btnConnectShield.Image = QUADATO.Harness.AppCore.Properties.Resources._16_ShieldToPin.ToBitmap();
			this.btnConnectShield.Location = new System.Drawing.Point(112, 3);
			this.btnConnectShield.Name = "btnConnectShield";
			this.btnConnectShield.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
			this.btnConnectShield.Size = new System.Drawing.Size(24, 21);
			this.btnConnectShield.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
			this.btnConnectShield.SymbolSize = 11F;
			this.btnConnectShield.TabIndex = 8;
			this.btnConnectShield.Tooltip = "Select";
			this.btnConnectShield.Click += new System.EventHandler(this.btnConnectShield_Click);
			// 
			// lblConnectedPin
			// 
			this.lblConnectedPin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblConnectedPin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblConnectedPin.Enabled = true;
			this.lblConnectedPin.Image = QUADATO.Harness.AppCore.Properties.Resources._16_Connector;
			this.lblConnectedPin.Location = new System.Drawing.Point(3, 3);
			this.lblConnectedPin.Name = "lblConnectedPin";
			this.lblConnectedPin.Size = new System.Drawing.Size(102, 18);
			this.lblConnectedPin.TabIndex = 7;
			// 
			// btnDisconnectShield
			// 
			this.btnDisconnectShield.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnDisconnectShield.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDisconnectShield.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnDisconnectShield.Enabled = false;
			this.btnDisconnectShield.Image = QUADATO.Harness.AppCore.Properties.Resources._16_Delete;
			this.btnDisconnectShield.Location = new System.Drawing.Point(138, 3);
			this.btnDisconnectShield.Name = "btnDisconnectShield";
			this.btnDisconnectShield.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
			this.btnDisconnectShield.Size = new System.Drawing.Size(24, 21);
			this.btnDisconnectShield.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
			this.btnDisconnectShield.SymbolSize = 11F;
			this.btnDisconnectShield.TabIndex = 9;
			this.btnDisconnectShield.Tooltip = "Select";
			this.btnDisconnectShield.Click += new System.EventHandler(this.btnDisconnectShield_Click);
			// 
			// ShieldConnectorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnDisconnectShield);
			this.Controls.Add(this.btnConnectShield);
			this.Controls.Add(this.lblConnectedPin);
			this.Name = "CPPositionalConstrain";
			this.Size = new System.Drawing.Size(163, 26);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
