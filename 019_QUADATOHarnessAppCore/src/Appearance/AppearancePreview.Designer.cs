using QUADATO.Harness.Graphics.GraphicsControls;
using System;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Appearance
{
	public partial class AppearancePreview
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (_gc != null)
				{
					((IDisposable)_gc).Dispose();
					_gc = null;
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.BackColor = System.Drawing.Color.SteelBlue;
			Name = "MaterialPreview";
			base.Resize += new System.EventHandler(Control_Resize);
			ResumeLayout(false);
		}
	}
}
