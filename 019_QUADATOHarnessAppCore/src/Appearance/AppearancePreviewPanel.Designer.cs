using QUADATO.Harness.AppCore.PropGrid;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Appearance
{
	public partial class AppearancePreviewPanel
	{
		private System.ComponentModel.IContainer components;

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
			propGrid = new QUADATO.Harness.AppCore.PropGrid.PropGrid();
			pbPreview = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)pbPreview).BeginInit();
			SuspendLayout();
			propGrid.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			propGrid.CommandType = null;
			propGrid.Location = new System.Drawing.Point(0, 200);
			propGrid.Name = "propGrid";
			propGrid.Size = new System.Drawing.Size(192, 200);
			propGrid.TabIndex = 0;
			propGrid.Text = "propGrid1";
			pbPreview.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			pbPreview.Location = new System.Drawing.Point(0, 0);
			pbPreview.Margin = new System.Windows.Forms.Padding(0);
			pbPreview.Name = "pbPreview";
			pbPreview.Size = new System.Drawing.Size(192, 192);
			pbPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			pbPreview.TabIndex = 1;
			pbPreview.TabStop = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.SystemColors.Control;
			base.Controls.Add(pbPreview);
			base.Controls.Add(propGrid);
			Name = "AppearancePreviewPanel";
			base.Size = new System.Drawing.Size(192, 400);
			base.Resize += new System.EventHandler(AppearancePreviewPanel_Resize);
			((System.ComponentModel.ISupportInitialize)pbPreview).EndInit();
			ResumeLayout(false);
		}
	}
}
