/*
 * About dialog with the aboutLib background; its layout runs after the base layout, and
 * OnCreateControl overwrites its placeholder license texts outside the designer.
 */
using QUADATO.Harness.AppCore.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.About
{
	public class AboutHexLib : AboutBase
	{
		private IContainer components;

		public AboutHexLib()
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
			base.BackgroundImage = Resources.aboutLib;
			base.ClientSize = new Size(734, 461);
			base.Name = "AboutHexLib";
			base.ResumeLayout(false);
		}
	}
}
