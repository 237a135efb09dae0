/*
 * Shows a borderless 640x480 splash form and fills its labels once the form's control is created.
 * The labels show localized captions, the version string, the process bitness and, when the
 * licence reports an expiry date, the time left on it. InitializeComponent builds and places the
 * labels first; OnCreateControl then replaces their text.
 */
using QUADATO.Harness.AppCore;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Lampy;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATO.Harness.Studio.Forms
{
    public class SplashScreen : Form
    {
        private IContainer components;

        private Label lblPlatformVal;

        private Label lblPlatform;

        private Label lblExpiration;

        private Label lblVersionVal;

        private Label lblVersion;

        private Label lblBeta;

        public SplashScreen()
        {
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            lblVersion.Text = Singleton<LRS>.Instance["Controls", "Version", "Version"];
            lblVersionVal.Text = Core.Utils.Utils.GetAboutVersionString();
            lblPlatform.Text = Singleton<LRS>.Instance["Controls", "Platform", "Platform"];
            // IntPtr.Size is the pointer size in bytes, so a 64-bit process gives 8 * 8 = "64 bit"
            // and a 32-bit one gives "32 bit".
            lblPlatformVal.Text = IntPtr.Size * 8 + " bit";
            AppUtils.SetupDesignationLabel(lblBeta);
            // GetInfo sets every out value; without an expiry date the expiry text stays hidden.
            string pLicenceID = null;
            string text = string.Empty;
            LAMPA_TYPE pType = LAMPA_TYPE.NONE;
            LAMPA_TYPE pLicenceMode = LAMPA_TYPE.NONE;
            bool pHasExpDate = false;
            DateTime? pExpDate = default(DateTime?);
            bool pHasQAExpDate = false;
            DateTime? pQAExpDate = default(DateTime?);
            Lamparna.Instance.GetInfo(out pLicenceID, out text, out pType, out pHasExpDate, out pExpDate, out pLicenceMode, out pHasQAExpDate, out pQAExpDate);
            if (pHasExpDate && pExpDate.HasValue)
            {
                // Only the whole Days and Hours parts of the span are shown: an expiry 2 days 12
                // hours away gives 2 and 12, and a date already past gives negative parts.
                TimeSpan timeSpan = pExpDate.Value.Subtract(DateTime.Now.ToUniversalTime());
                lblExpiration.Text = string.Format(Singleton<LRS>.Instance["Core", "licence_expires", "licence_expires"], pLicenceID, timeSpan.Days, timeSpan.Hours);
            }
            // This check runs after the licence check, so when both dates exist the QA expiry text
            // replaces the licence expiry text.
            if (pHasQAExpDate && pQAExpDate.HasValue)
            {
                TimeSpan timeSpan2 = pQAExpDate.Value.Subtract(DateTime.Now.ToUniversalTime());
                lblExpiration.Text = string.Format(Singleton<LRS>.Instance["Core", "licence_expires", "licence_expires"], pLicenceID, timeSpan2.Days, timeSpan2.Hours);
            }
            // Processes pending window messages so the new label text can be painted before
            // control returns to the caller.
            Application.DoEvents();
        }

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
            this.lblPlatformVal = new System.Windows.Forms.Label();
            this.lblPlatform = new System.Windows.Forms.Label();
            this.lblExpiration = new System.Windows.Forms.Label();
            this.lblVersionVal = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblBeta = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPlatformVal
            // 
            this.lblPlatformVal.BackColor = System.Drawing.Color.Transparent;
            this.lblPlatformVal.ForeColor = System.Drawing.Color.White;
            this.lblPlatformVal.Location = new System.Drawing.Point(94, 451);
            this.lblPlatformVal.Name = "lblPlatformVal";
            this.lblPlatformVal.Size = new System.Drawing.Size(137, 20);
            this.lblPlatformVal.TabIndex = 35;
            this.lblPlatformVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPlatform
            // 
            this.lblPlatform.BackColor = System.Drawing.Color.Transparent;
            this.lblPlatform.ForeColor = System.Drawing.Color.White;
            this.lblPlatform.Location = new System.Drawing.Point(8, 451);
            this.lblPlatform.Name = "lblPlatform";
            this.lblPlatform.Size = new System.Drawing.Size(80, 20);
            this.lblPlatform.TabIndex = 34;
            this.lblPlatform.Text = "Platform: ";
            this.lblPlatform.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExpiration
            // 
            this.lblExpiration.BackColor = System.Drawing.Color.Transparent;
            this.lblExpiration.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblExpiration.ForeColor = System.Drawing.Color.White;
            this.lblExpiration.Location = new System.Drawing.Point(237, 451);
            this.lblExpiration.Name = "lblExpiration";
            this.lblExpiration.Size = new System.Drawing.Size(394, 20);
            this.lblExpiration.TabIndex = 32;
            this.lblExpiration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVersionVal
            // 
            this.lblVersionVal.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionVal.ForeColor = System.Drawing.Color.White;
            this.lblVersionVal.Location = new System.Drawing.Point(94, 428);
            this.lblVersionVal.Name = "lblVersionVal";
            this.lblVersionVal.Size = new System.Drawing.Size(300, 20);
            this.lblVersionVal.TabIndex = 33;
            this.lblVersionVal.Text = "1.0.0.0";
            this.lblVersionVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Location = new System.Drawing.Point(8, 428);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(80, 20);
            this.lblVersion.TabIndex = 31;
            this.lblVersion.Text = "Version: ";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBeta
            // 
            this.lblBeta.BackColor = System.Drawing.Color.Transparent;
            this.lblBeta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblBeta.ForeColor = System.Drawing.Color.White;
            this.lblBeta.Location = new System.Drawing.Point(551, 412);
            this.lblBeta.Name = "lblBeta";
            this.lblBeta.Size = new System.Drawing.Size(80, 20);
            this.lblBeta.TabIndex = 36;
            this.lblBeta.Text = "";
            this.lblBeta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SplashScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::QUADATO.Harness.Studio.Properties.Resources.splash_studio_2015;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.lblBeta);
            this.Controls.Add(this.lblPlatformVal);
            this.Controls.Add(this.lblPlatform);
            this.Controls.Add(this.lblExpiration);
            this.Controls.Add(this.lblVersionVal);
            this.Controls.Add(this.lblVersion);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashScreen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            this.ResumeLayout(false);
        }
    }
}
