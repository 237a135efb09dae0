using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.AppCore.Import
{
    partial class ExportStep1Ctrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.TextBox txtInfo;
        private QUADATO.Harness.Primitives.Browsers.DirectoryChooser directoryChoosertxt1;
        private System.Windows.Forms.Panel panel1;
        private QUADATO.Harness.Primitives.StdControls.ComboBoxStd cmbFileType;
        private DevComponents.DotNetBar.ButtonX btnBrowseTemplate;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblTemplate;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblDir;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblFileName;
        private LangRes langRes1;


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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbFileType = new QUADATO.Harness.Primitives.StdControls.ComboBoxStd();
            this.btnBrowseTemplate = new DevComponents.DotNetBar.ButtonX();
            this.lblTemplate = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.lblDir = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.lblFileName = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.directoryChoosertxt1 = new QUADATO.Harness.Primitives.Browsers.DirectoryChooser();
            this.langRes1 = new LangRes(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtFileName
            // 
            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileName.Location = new System.Drawing.Point(21, 127);
            this.langRes1.SetLRSable(this.txtFileName, LRSOption.Translate);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(398, 20);
            this.txtFileName.TabIndex = 4;
            // 
            // txtInfo
            // 
            this.txtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInfo.Enabled = false;
            this.txtInfo.Location = new System.Drawing.Point(21, 161);
            this.langRes1.SetLRSable(this.txtInfo, LRSOption.Translate);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Size = new System.Drawing.Size(398, 63);
            this.txtInfo.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.cmbFileType);
            this.panel1.Controls.Add(this.btnBrowseTemplate);
            this.panel1.Location = new System.Drawing.Point(21, 36);
            this.langRes1.SetLRSable(this.panel1, LRSOption.Translate);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(398, 24);
            this.panel1.TabIndex = 8;
            // 
            // cmbFileType
            // 
            this.cmbFileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFileType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileType.FormattingEnabled = true;
            this.cmbFileType.ItemHeight = 15;
            this.cmbFileType.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.cmbFileType, LRSOption.Translate);
            this.cmbFileType.Margin = new System.Windows.Forms.Padding(0);
            this.cmbFileType.Name = "cmbFileType";
            this.cmbFileType.Size = new System.Drawing.Size(374, 21);
            this.cmbFileType.TabIndex = 3;
            this.cmbFileType.SelectedValueChanged += new System.EventHandler(this.cmbFileType_SelectedValueChanged);
            // 
            // btnBrowseTemplate
            // 
            this.btnBrowseTemplate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowseTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseTemplate.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnBrowseTemplate.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnBrowseTemplate.Location = new System.Drawing.Point(373, 0);
            this.langRes1.SetLRSable(this.btnBrowseTemplate, LRSOption.Default);
            this.btnBrowseTemplate.Name = "btnBrowseTemplate";
            this.btnBrowseTemplate.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnBrowseTemplate.Size = new System.Drawing.Size(25, 21);
            this.btnBrowseTemplate.TabIndex = 4;
            this.btnBrowseTemplate.Tag = "!nolrs";
            this.btnBrowseTemplate.Text = "..";
            this.btnBrowseTemplate.Click += new System.EventHandler(this.btnBrowseTemplate_Click);
            // 
            // lblTemplate
            // 
            // 
            // 
            // 
            this.lblTemplate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTemplate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblTemplate.Location = new System.Drawing.Point(25, 10);
            this.langRes1.SetLRSable(this.lblTemplate, LRSOption.Translate);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(168, 23);
            this.lblTemplate.TabIndex = 9;
            this.lblTemplate.Text = "Template:";
            // 
            // lblDir
            // 
            // 
            // 
            // 
            this.lblDir.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDir.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblDir.Location = new System.Drawing.Point(25, 58);
            this.langRes1.SetLRSable(this.lblDir, LRSOption.Translate);
            this.lblDir.Name = "lblDir";
            this.lblDir.Size = new System.Drawing.Size(168, 23);
            this.lblDir.TabIndex = 10;
            this.lblDir.Text = "Target directory:";
            // 
            // lblFileName
            // 
            // 
            // 
            // 
            this.lblFileName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFileName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblFileName.Location = new System.Drawing.Point(25, 104);
            this.langRes1.SetLRSable(this.lblFileName, LRSOption.Translate);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(168, 23);
            this.lblFileName.TabIndex = 11;
            this.lblFileName.Text = "File name:";
            // 
            // directoryChoosertxt1
            // 
            this.directoryChoosertxt1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.directoryChoosertxt1.CheckFileExists = false;
            this.directoryChoosertxt1.CheckPathExists = true;
            this.directoryChoosertxt1.DefaultExt = "";
            this.directoryChoosertxt1.DefaultName = "";
            this.directoryChoosertxt1.Filter = "";
            this.directoryChoosertxt1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.directoryChoosertxt1.InitialPath = "";
            this.directoryChoosertxt1.Location = new System.Drawing.Point(21, 81);
            this.langRes1.SetLRSable(this.directoryChoosertxt1, LRSOption.Translate);
            this.directoryChoosertxt1.Name = "directoryChoosertxt1";
            this.directoryChoosertxt1.Path = "";
            this.directoryChoosertxt1.ReadOnly = false;
            this.directoryChoosertxt1.Size = new System.Drawing.Size(398, 25);
            this.directoryChoosertxt1.TabIndex = 7;
            this.directoryChoosertxt1.PathChoosed += new System.EventHandler(this.directoryChoosertxt1_PathChoosed);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "ExportStep1Ctrl";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // ExportStep1Ctrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.lblDir);
            this.Controls.Add(this.lblTemplate);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.directoryChoosertxt1);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.txtFileName);
            this.langRes1.SetLRSable(this, LRSOption.Translate);
            this.Name = "ExportStep1Ctrl";
            this.Size = new System.Drawing.Size(447, 277);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
