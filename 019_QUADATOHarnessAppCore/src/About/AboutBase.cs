using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.AppCore.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.About
{
	public class AboutBase : Form
	{
		private IContainer components;

		private Label lblVersion;

		private Label lblLicType;

		private Label lblLicKey;

		protected Label lblLicTypeVal;

		protected Label lblLicKeyVal;

		protected Label lblVersionVal;

		protected Label lblCopyrightVal;

		private LinkLabel lnkLabelWWW;

		private Label lblWebPages;

		protected Label lblPlatformVal;

		private Label lblPlatform;

		private Label lblBeta;


		public AboutBase()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Fills the texts when the control is created; in the designer the lookups are skipped, so
		/// the placeholders from InitializeComponent stay visible there.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			this.Text = LRS.Instance["About", "About"];
			if (!QUADATO.Harness.Core.Utils.Utils.IsInDesigner())
			{
				this.lblLicKeyVal.Text = Lamparna.Instance.GetLicensedProductsText(Environment.NewLine);
				this.lblLicTypeVal.Text = Lamparna.Instance.GetLicensedCustommerName();
				AppUtils.SetupDesignationLabel(lblBeta);
				this.lblLicKey.Text = LRS.Instance["Controls", "LicensedProduct", "LicensedProduct"];
				this.lblLicType.Text = LRS.Instance["Controls", "LicenseCustomer", "LicenseCustomer"];
				this.lblWebPages.Text = LRS.Instance["Controls", "WebPages", "WebPages"];
				this.lblVersion.Text = LRS.Instance["Controls", "Version", "Version"];
				this.lblCopyrightVal.Text = LRS.Instance["Controls", "Copyright_0", "Copyright_0"] + Environment.NewLine + Environment.NewLine + LRS.Instance["Controls", "Copyright_1", "Copyright_1"] + " "+ 
					LRS.Instance["Controls", "Copyright_Hoops", "Copyright_Hoops"] + " " + 
					LRS.Instance["Controls", "Copyright_Wout", "Copyright_Wout"] + " " + 
					LRS.Instance["Controls", "Copyright_OC", "Copyright_OC"] + Environment.NewLine;
				this.lblPlatform.Text = LRS.Instance["Controls", "Platform", "Platform"];
				// IntPtr.Size is the running process's pointer size in bytes: 4 gives "32 bit" and
				// 8 gives "64 bit".
				this.lblPlatformVal.Text = (IntPtr.Size * 8).ToString() + " bit";
				this.lblVersionVal.Text = QUADATO.Harness.Core.Utils.Utils.GetAboutVersionString();
			}
		}

		private void lnkLabelWWW_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.OpenWebPage(QUADATO.Harness.Core.Utils.Utils.GetWebLink(QUADATO.Harness.Core.Utils.Utils.WWWLinkActions.WWW_LINK.ToString()).ToLower());
		}

		private void OpenWebPage(string url)
		{
			try
			{
				// Starting a URL hands it to the shell's default handler; a failure is shown as an
				// error message instead of being thrown to the link handler.
				System.Diagnostics.Process.Start(url);
			}
			catch (Exception)
			{
				FlexMessageBox.Error("Studio", "ErrWebPageOpen", url);
			}
		}

		private void AboutBase_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview is on, so Escape arrives here even when a child label has focus; setting
			// DialogResult closes a dialog shown modally.
			if (e.KeyCode == Keys.Escape)
			{
				this.DialogResult = DialogResult.Cancel;
			}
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
			this.lblLicTypeVal = new Label();
			this.lblLicKeyVal = new Label();
			this.lblVersionVal = new Label();
			this.lblVersion = new Label();
			this.lblLicType = new Label();
			this.lblLicKey = new Label();
			this.lblCopyrightVal = new Label();
			this.lnkLabelWWW = new LinkLabel();
			this.lblWebPages = new Label();
			this.lblPlatformVal = new Label();
			this.lblPlatform = new Label();
			this.lblBeta = new Label();
			base.SuspendLayout();
			this.lblLicTypeVal.BackColor = Color.Transparent;
			this.lblLicTypeVal.Font = new Font("Tahoma", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.lblLicTypeVal.ForeColor = Color.White;
			this.lblLicTypeVal.Location = new Point(554, 204);
			this.lblLicTypeVal.Name = "lblLicTypeVal";
			this.lblLicTypeVal.Size = new Size(169, 34);
			this.lblLicTypeVal.TabIndex = 5;
			this.lblLicTypeVal.Tag = "uv";
			this.lblLicTypeVal.Text = "NodeLocked";
			this.lblLicTypeVal.UseMnemonic = false;
			this.lblLicKeyVal.BackColor = Color.Transparent;
			this.lblLicKeyVal.Font = new Font("Tahoma", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.lblLicKeyVal.ForeColor = Color.White;
			this.lblLicKeyVal.Location = new Point(554, 145);
			this.lblLicKeyVal.Name = "lblLicKeyVal";
			this.lblLicKeyVal.Size = new Size(178, 53);
			this.lblLicKeyVal.TabIndex = 3;
			this.lblLicKeyVal.Tag = "uv";
			this.lblLicKeyVal.Text = "12345678956466";
			this.lblLicKeyVal.UseMnemonic = false;
			this.lblVersionVal.BackColor = Color.Transparent;
			this.lblVersionVal.Font = new Font("Tahoma", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.lblVersionVal.ForeColor = Color.White;
			this.lblVersionVal.Location = new Point(555, 100);
			this.lblVersionVal.Name = "lblVersionVal";
			this.lblVersionVal.Size = new Size(300, 20);
			this.lblVersionVal.TabIndex = 1;
			this.lblVersionVal.Tag = "uv";
			this.lblVersionVal.Text = "1.0.0.0";
			this.lblVersionVal.TextAlign = ContentAlignment.MiddleLeft;
			this.lblVersionVal.UseMnemonic = false;
			this.lblVersion.BackColor = Color.Transparent;
			this.lblVersion.Font = new Font("Tahoma", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.lblVersion.ForeColor = Color.White;
			this.lblVersion.Location = new Point(407, 100);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new Size(130, 20);
			this.lblVersion.TabIndex = 0;
			this.lblVersion.Text = "Version:";
			this.lblVersion.TextAlign = ContentAlignment.MiddleRight;
			this.lblVersion.UseMnemonic = false;
			this.lblLicType.BackColor = Color.Transparent;
			this.lblLicType.Font = new Font("Tahoma", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.lblLicType.ForeColor = Color.White;
			this.lblLicType.Location = new Point(407, 204);
			this.lblLicType.Name = "lblLicType";
			this.lblLicType.Size = new Size(130, 20);
			this.lblLicType.TabIndex = 4;
			this.lblLicType.Text = "Licensed To:";
			this.lblLicType.TextAlign = ContentAlignment.TopRight;
			this.lblLicType.UseMnemonic = false;
			this.lblLicKey.BackColor = Color.Transparent;
			this.lblLicKey.Font = new Font("Tahoma", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.lblLicKey.ForeColor = Color.White;
			this.lblLicKey.Location = new Point(407, 145);
			this.lblLicKey.Name = "lblLicKey";
			this.lblLicKey.Size = new Size(130, 20);
			this.lblLicKey.TabIndex = 2;
			this.lblLicKey.Text = "Licensed Products:";
			this.lblLicKey.TextAlign = ContentAlignment.TopRight;
			this.lblLicKey.UseMnemonic = false;
			this.lblCopyrightVal.BackColor = Color.Transparent;
			this.lblCopyrightVal.Font = new Font("Tahoma", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.lblCopyrightVal.ForeColor = Color.White;
			this.lblCopyrightVal.Location = new Point(31, 369);
			this.lblCopyrightVal.Name = "lblCopyrightVal";
			this.lblCopyrightVal.Size = new Size(669, 74);
			this.lblCopyrightVal.TabIndex = 8;
			this.lblCopyrightVal.Tag = "uv";
			this.lblCopyrightVal.Text = "\r\n\r\nText";
			this.lblCopyrightVal.TextAlign = ContentAlignment.MiddleLeft;
			this.lblCopyrightVal.UseMnemonic = false;
			this.lnkLabelWWW.ActiveLinkColor = Color.Black;
			this.lnkLabelWWW.BackColor = Color.Transparent;
			this.lnkLabelWWW.DisabledLinkColor = Color.Black;
			this.lnkLabelWWW.ForeColor = Color.White;
			this.lnkLabelWWW.LinkColor = Color.White;
			this.lnkLabelWWW.Location = new Point(554, 235);
			this.lnkLabelWWW.Name = "lnkLabelWWW";
			this.lnkLabelWWW.Size = new Size(169, 20);
			this.lnkLabelWWW.TabIndex = 7;
			this.lnkLabelWWW.TabStop = true;
			this.lnkLabelWWW.Text = "www.vendor.example";
			this.lnkLabelWWW.TextAlign = ContentAlignment.MiddleLeft;
			this.lnkLabelWWW.UseMnemonic = false;
			this.lnkLabelWWW.Visible = false;
			this.lnkLabelWWW.VisitedLinkColor = Color.White;
			this.lnkLabelWWW.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkLabelWWW_LinkClicked);
			this.lblWebPages.BackColor = Color.Transparent;
			this.lblWebPages.ForeColor = Color.White;
			this.lblWebPages.Location = new Point(410, 235);
			this.lblWebPages.Name = "lblWebPages";
			this.lblWebPages.Size = new Size(127, 20);
			this.lblWebPages.TabIndex = 6;
			this.lblWebPages.Text = "      Web pages:";
			this.lblWebPages.TextAlign = ContentAlignment.MiddleRight;
			this.lblWebPages.UseMnemonic = false;
			this.lblWebPages.Visible = false;
			this.lblPlatformVal.BackColor = Color.Transparent;
			this.lblPlatformVal.Font = new Font("Tahoma", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.lblPlatformVal.ForeColor = Color.White;
			this.lblPlatformVal.Location = new Point(554, 120);
			this.lblPlatformVal.Name = "lblPlatformVal";
			this.lblPlatformVal.Size = new Size(169, 20);
			this.lblPlatformVal.TabIndex = 10;
			this.lblPlatformVal.Tag = "uv";
			this.lblPlatformVal.Text = "32 bit";
			this.lblPlatformVal.TextAlign = ContentAlignment.MiddleLeft;
			this.lblPlatformVal.UseMnemonic = false;
			this.lblPlatform.BackColor = Color.Transparent;
			this.lblPlatform.Font = new Font("Tahoma", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.lblPlatform.ForeColor = Color.White;
			this.lblPlatform.Location = new Point(407, 120);
			this.lblPlatform.Name = "lblPlatform";
			this.lblPlatform.Size = new Size(130, 20);
			this.lblPlatform.TabIndex = 9;
			this.lblPlatform.Text = "Platform:";
			this.lblPlatform.TextAlign = ContentAlignment.MiddleRight;
			this.lblPlatform.UseMnemonic = false;
			this.lblBeta.BackColor = Color.Transparent;
			this.lblBeta.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
			this.lblBeta.ForeColor = Color.White;
			this.lblBeta.Location = new Point(462, 71);
			this.lblBeta.Name = "lblBeta";
			this.lblBeta.Size = new Size(76, 18);
			this.lblBeta.TabIndex = 37;
			this.lblBeta.Text = "";
			this.lblBeta.TextAlign = ContentAlignment.MiddleRight;
			this.lblBeta.Visible = true;
			base.AutoScaleMode = AutoScaleMode.None;
			base.BackColor = Color.WhiteSmoke;
			base.BackgroundImage = Resources.aboutLib;
			base.BackgroundImageLayout = ImageLayout.None;
			base.ClientSize = new Size(734, 461);
			base.Controls.Add(this.lblBeta);
			base.Controls.Add(this.lblPlatformVal);
			base.Controls.Add(this.lblPlatform);
			base.Controls.Add(this.lblLicKeyVal);
			base.Controls.Add(this.lblWebPages);
			base.Controls.Add(this.lnkLabelWWW);
			base.Controls.Add(this.lblCopyrightVal);
			base.Controls.Add(this.lblLicTypeVal);
			base.Controls.Add(this.lblVersionVal);
			base.Controls.Add(this.lblVersion);
			base.Controls.Add(this.lblLicType);
			base.Controls.Add(this.lblLicKey);
			this.Font = new Font("Tahoma", 7f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.ForeColor = Color.White;
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.KeyPreview = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "AboutBase";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About";
			base.KeyDown += new KeyEventHandler(this.AboutBase_KeyDown);
			base.ResumeLayout(false);
		}
	}
}
