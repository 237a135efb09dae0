namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	partial class FixedLengthsEditor
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private ToleranceEditor toleranceEditor1;
		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkSnap;
		private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpTolerance;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.toleranceEditor1 = new ToleranceEditor();
			this.chkSnap = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.grpTolerance = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
			this.SuspendLayout();
			// 
			// toleranceEditor1
			// 
			this.toleranceEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.toleranceEditor1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toleranceEditor1.Location = new System.Drawing.Point(10, 39);
			this.toleranceEditor1.Name = "toleranceEditor1";
			this.toleranceEditor1.ReadOnly = false;
			this.toleranceEditor1.Size = new System.Drawing.Size(250, 54);
			this.toleranceEditor1.TabIndex = 1;
			// 
			// chkSnap
			// 
			this.chkSnap.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.chkSnap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkSnap.FocusCuesEnabled = false;
			this.chkSnap.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkSnap.IsControlInvalid = false;
			this.chkSnap.Location = new System.Drawing.Point(0, 0);
			this.chkSnap.Name = "chkSnap";
			this.chkSnap.Size = new System.Drawing.Size(104, 15);
			this.chkSnap.TabIndex = 0;
			this.chkSnap.Text = "#SnapReqLength";
			this.chkSnap.CheckedChanged += new System.EventHandler(this.chkSnap_CheckedChanged);
			// 
			// grpTolerance
			// 
			this.grpTolerance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpTolerance.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.grpTolerance.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpTolerance.DrawTitleBox = false;
			this.grpTolerance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpTolerance.IsControlInvalid = false;
			this.grpTolerance.Location = new System.Drawing.Point(0, 20);
			this.grpTolerance.Name = "grpTolerance";
			this.grpTolerance.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
			this.grpTolerance.Size = new System.Drawing.Size(270, 80);
			this.grpTolerance.Style.BackColor2SchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(51));
			this.grpTolerance.Style.BackColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(51));
			this.grpTolerance.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpTolerance.Style.BorderBottomWidth = 1;
			this.grpTolerance.Style.BorderColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(52));
			this.grpTolerance.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpTolerance.Style.BorderLeftWidth = 1;
			this.grpTolerance.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpTolerance.Style.BorderRightWidth = 1;
			this.grpTolerance.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpTolerance.Style.BorderTopWidth = 1;
			this.grpTolerance.Style.CornerDiameter = 4;
			this.grpTolerance.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpTolerance.Style.TextColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(7));
			this.grpTolerance.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpTolerance.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpTolerance.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpTolerance.TabIndex = 2;
			this.grpTolerance.Text = "#ReqLengthTolerance";
			// 
			// FixedLengthsEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.toleranceEditor1);
			this.Controls.Add(this.grpTolerance);
			this.Controls.Add(this.chkSnap);
			this.Name = "FixedLengthsEditor";
			this.Size = new System.Drawing.Size(270, 106);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
