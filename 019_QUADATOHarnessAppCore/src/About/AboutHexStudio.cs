/*
 * About dialog with the aboutStu background; the empty and "Debug" license texts appear only in
 * the designer, because OnCreateControl replaces them at runtime.
 */
using QUADATO.Harness.AppCore.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.About
{
	public class AboutHexStudio : AboutBase
	{
		private IContainer components;

		public AboutHexStudio()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			base.SuspendLayout();
			this.lblLicTypeVal.Text = "";
			this.lblLicKeyVal.Text = "Debug";
			base.AutoScaleMode = AutoScaleMode.Inherit;
			base.BackgroundImage = Resources.aboutStu;
			base.ClientSize = new Size(734, 461);
			base.Name = "AboutHexStudio";
			base.ResumeLayout(false);
		}
	}
}
