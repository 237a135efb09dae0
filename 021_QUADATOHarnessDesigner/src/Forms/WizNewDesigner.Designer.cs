namespace QUADATO.Harness.Designer.Forms
{
    partial class WizNewDesigner
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode muss nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizNewDesigner));
            this.wizDesigner = new DevComponents.DotNetBar.Wizard();
            this.wzpName = new DevComponents.DotNetBar.WizardPage();
            this.chkOpen = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.txtName = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.lblName = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.wzpTemplate = new DevComponents.DotNetBar.WizardPage();
            this.fchTemplate = new QUADATO.Harness.Primitives.Browsers.FileChooser();
            this.rdbByTemplate = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.rdbNoTemplate = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.imlHeader = new System.Windows.Forms.ImageList(this.components);
            this.wizDesigner.SuspendLayout();
            this.wzpName.SuspendLayout();
            this.wzpTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizDesigner
            // 
            this.wizDesigner.CancelButtonTabIndex = 3;
            this.wizDesigner.CancelButtonText = "Cancel";
            this.wizDesigner.Cursor = System.Windows.Forms.Cursors.Default;
            this.wizDesigner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizDesigner.FinishButtonTabIndex = 0;
            this.wizDesigner.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            // 
            // 
            // 
            this.wizDesigner.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
            this.wizDesigner.FooterStyle.BackColorGradientAngle = 90;
            this.wizDesigner.FooterStyle.BorderBottomWidth = 1;
            this.wizDesigner.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizDesigner.FooterStyle.BorderLeftWidth = 1;
            this.wizDesigner.FooterStyle.BorderRightWidth = 1;
            this.wizDesigner.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.wizDesigner.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
            this.wizDesigner.FooterStyle.BorderTopWidth = 1;
            this.wizDesigner.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizDesigner.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizDesigner.FooterStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.wizDesigner.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizDesigner.HeaderDescriptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wizDesigner.HeaderDescriptionIndent = 16;
            // 
            // 
            // 
            this.wizDesigner.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.wizDesigner.HeaderStyle.BackColorGradientAngle = 90;
            this.wizDesigner.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.wizDesigner.HeaderStyle.BorderBottomWidth = 1;
            this.wizDesigner.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizDesigner.HeaderStyle.BorderLeftWidth = 1;
            this.wizDesigner.HeaderStyle.BorderRightWidth = 1;
            this.wizDesigner.HeaderStyle.BorderTopWidth = 1;
            this.wizDesigner.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizDesigner.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizDesigner.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.wizDesigner.HelpButtonVisible = false;
            this.wizDesigner.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.wizDesigner.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.wizDesigner, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.wizDesigner.Name = "wizWorkspace";
            this.wizDesigner.NextButtonTabIndex = 4;
            this.wizDesigner.NextButtonTabStop = false;
            this.wizDesigner.Size = new System.Drawing.Size(524, 386);
            this.wizDesigner.TabIndex = 0;
            this.wizDesigner.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.wzpName,
            this.wzpTemplate});
            this.wizDesigner.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.FinishButtonClick);
            this.wizDesigner.WizardPageChanging += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.WizardPageChanging);
            // 
            // wzpName
            // 
            this.wzpName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wzpName.Controls.Add(this.chkOpen);
            this.wzpName.Controls.Add(this.txtName);
            this.wzpName.Controls.Add(this.lblName);
            this.wzpName.Location = new System.Drawing.Point(7, 72);
            this.langRes1.SetLRSable(this.wzpName, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.wzpName.Name = "wzpName";
            this.wzpName.PageDescription = "Enter a name of the new Workspace";
            this.wzpName.PageTitle = "Workspace name";
            // 
            // 
            // 
            this.wzpName.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.wzpName.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.wzpName.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpName.Size = new System.Drawing.Size(510, 256);
            this.wzpName.TabIndex = 0;
            // 
            // chkOpen
            // 
            this.chkOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkOpen.AutoSize = true;
            // 
            // 
            // 
            this.chkOpen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkOpen.Checked = true;
            this.chkOpen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOpen.CheckValue = "Y";
            this.chkOpen.FocusCuesEnabled = false;
            this.chkOpen.IsControlInvalid = false;
            this.chkOpen.Location = new System.Drawing.Point(17, 215);
            this.langRes1.SetLRSable(this.chkOpen, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chkOpen.Name = "chkOpen";
            this.chkOpen.Size = new System.Drawing.Size(151, 16);
            this.chkOpen.TabIndex = 2;
            this.chkOpen.Text = "Open Workspace promptly";
            // 
            // txtName
            // 
            this.txtName.AccessibleName = "txtName";
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtName.Border.Class = "TextBoxBorder";
            this.txtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtName.IsControlInvalid = false;
            this.txtName.Location = new System.Drawing.Point(12, 32);
            this.langRes1.SetLRSable(this.txtName, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(485, 21);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            // 
            // 
            // 
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblName.IsControlInvalid = false;
            this.lblName.Location = new System.Drawing.Point(20, 12);
            this.langRes1.SetLRSable(this.lblName, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 16);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // wzpTemplate
            // 
            this.wzpTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wzpTemplate.Controls.Add(this.fchTemplate);
            this.wzpTemplate.Controls.Add(this.rdbByTemplate);
            this.wzpTemplate.Controls.Add(this.rdbNoTemplate);
            this.wzpTemplate.Location = new System.Drawing.Point(7, 72);
            this.langRes1.SetLRSable(this.wzpTemplate, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.wzpTemplate.Name = "wzpTemplate";
            this.wzpTemplate.NextButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wzpTemplate.PageDescription = "Create an empty document or use some predefined template";
            this.wzpTemplate.PageTitle = "Template selection";
            // 
            // 
            // 
            this.wzpTemplate.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.wzpTemplate.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.wzpTemplate.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpTemplate.Size = new System.Drawing.Size(510, 256);
            this.wzpTemplate.TabIndex = 0;
            // 
            // fchTemplate
            // 
            this.fchTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fchTemplate.CheckFileExists = true;
            this.fchTemplate.CheckPathExists = true;
            this.fchTemplate.DefaultExt = "";
            this.fchTemplate.DefaultName = "";
            this.fchTemplate.Enabled = false;
            this.fchTemplate.Filter = "";
            this.fchTemplate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.fchTemplate.InitialPath = "";
            this.fchTemplate.Location = new System.Drawing.Point(12, 68);
            this.langRes1.SetLRSable(this.fchTemplate, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.fchTemplate.Name = "fchTemplate";
            this.fchTemplate.Path = "";
            this.fchTemplate.ReadOnly = false;
            this.fchTemplate.Size = new System.Drawing.Size(490, 25);
            this.fchTemplate.TabIndex = 2;
            this.fchTemplate.PathChanged += new System.EventHandler(this.fchTemplate_PathChanged);
            // 
            // rdbByTemplate
            // 
            this.rdbByTemplate.AutoSize = true;
            // 
            // 
            // 
            this.rdbByTemplate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbByTemplate.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbByTemplate.IsControlInvalid = false;
            this.rdbByTemplate.Location = new System.Drawing.Point(32, 40);
            this.langRes1.SetLRSable(this.rdbByTemplate, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rdbByTemplate.Name = "rdbByTemplate";
            this.rdbByTemplate.Size = new System.Drawing.Size(113, 16);
            this.rdbByTemplate.TabIndex = 1;
            this.rdbByTemplate.Text = "Based on template";
            this.rdbByTemplate.CheckedChanged += new System.EventHandler(this.rdbByTemplate_CheckedChanged);
            // 
            // rdbNoTemplate
            // 
            this.rdbNoTemplate.AutoSize = true;
            // 
            // 
            // 
            this.rdbNoTemplate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbNoTemplate.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbNoTemplate.Checked = true;
            this.rdbNoTemplate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbNoTemplate.CheckValue = "Y";
            this.rdbNoTemplate.IsControlInvalid = false;
            this.rdbNoTemplate.Location = new System.Drawing.Point(32, 12);
            this.langRes1.SetLRSable(this.rdbNoTemplate, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rdbNoTemplate.Name = "rdbNoTemplate";
            this.rdbNoTemplate.Size = new System.Drawing.Size(82, 16);
            this.rdbNoTemplate.TabIndex = 0;
            this.rdbNoTemplate.Text = "No template";
            this.rdbNoTemplate.CheckedChanged += new System.EventHandler(this.rdbByTemplate_CheckedChanged);
            // 
            // langRes1
            // 
            this.langRes1.SetLRSable(this.helpProvider1, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.langRes1.ControlClass = "WizNewDesigner";
            this.langRes1.Namespace = "Designer";
            this.langRes1.Parent = this;
            // 
            // imlHeader
            // 
            this.imlHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlHeader.ImageStream")));
            this.langRes1.SetLRSable(this.imlHeader, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.imlHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imlHeader.Images.SetKeyName(0, "48_AddNewWorkspace.ico");
            this.imlHeader.Images.SetKeyName(1, "48_AddNewWorkdesk.ico");
            // 
            // WizNewDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 386);
            this.Controls.Add(this.wizDesigner);
            this.helpProvider1.SetHelpKeyword(this, "wsp_creating_new_workspace.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider1.SetHelpString(this, "wsp_creating_new_workspace.htm");
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(534, 425);
            this.Name = "WizNewDesigner";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add a new Workspace";
            this.wizDesigner.ResumeLayout(false);
            this.wzpName.ResumeLayout(false);
            this.wzpName.PerformLayout();
            this.wzpTemplate.ResumeLayout(false);
            this.wzpTemplate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected DevComponents.DotNetBar.Wizard wizDesigner;
        protected DevComponents.DotNetBar.WizardPage wzpName;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtName;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblName;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkOpen;
        private QUADATO.Harness.Core.FlexHelpProvider helpProvider1;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
        private System.Windows.Forms.ImageList imlHeader;
        protected DevComponents.DotNetBar.WizardPage wzpTemplate;
        private QUADATO.Harness.Primitives.Browsers.FileChooser fchTemplate;
        private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rdbByTemplate;
        private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rdbNoTemplate;

    }
}
