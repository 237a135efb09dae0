namespace QUADATO.Harness.Studio.Controls
{
   partial class CtrlWelcome
   {
      private System.ComponentModel.IContainer components;
      private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grbOpenProject;
      private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grbNewProject;
      private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grbInfo;
      private System.Windows.Forms.ListBox lsbOpen;
      private System.Windows.Forms.ListBox lsbNew;
      private System.Windows.Forms.PictureBox picLogo;
      private QUADATO.Harness.Common.Actions.Action acNewProject;
      private QUADATO.Harness.Common.Actions.Action acOpenProject;
      private QUADATO.Harness.Common.Actions.Action acClearHistory;
      private QUADATO.Harness.Primitives.StdControls.LabelLinkStd lnkDocumentation;
      private QUADATO.Harness.Primitives.StdControls.LabelLinkStd lnkAbout;
      private QUADATO.Harness.Primitives.StdControls.LabelLinkStd lnkWebPages;
      private PreviewProps ppOpen;
      private PreviewProps ppNew;
      private DevComponents.DotNetBar.LabelX lblCurrentVersion;
      private System.Windows.Forms.Panel pnlOpen;
      private DevComponents.DotNetBar.Bar barOpen;
      private DevComponents.DotNetBar.ButtonItem btnRemove;
      private DevComponents.DotNetBar.ButtonItem btnOpen;
      private System.Windows.Forms.ImageList imlOpenNew;
      private System.Windows.Forms.Panel pnlNew;
      private DevComponents.DotNetBar.Bar barNew;
      private DevComponents.DotNetBar.ButtonItem lnkBrowse;
      private DevComponents.DotNetBar.ButtonItem btnNew;
      private DevComponents.DotNetBar.ButtonItem btnOpenFromHistory;
      private DevComponents.DotNetBar.ButtonItem btnNewFromTemplate;
      private QUADATO.Harness.Primitives.StdControls.LabelLinkStd lnkWhatsNew;
      private QUADATO.Harness.Primitives.StdControls.LabelLinkStd lnkSPDownload;
      private DevComponents.DotNetBar.LabelX lblLicensedTo;
      private DevComponents.DotNetBar.LabelX lblLicensedProducts;
      private System.Windows.Forms.Panel pnlInfo;
      private DevComponents.DotNetBar.LabelX lblPlatform;
      private System.Windows.Forms.PictureBox pctboxPinkPanter;
      private System.Windows.Forms.ImageList imlEnvironments;
      private System.Windows.Forms.PictureBox picREP;
      private System.Windows.Forms.PictureBox picNB;
      private System.Windows.Forms.PictureBox picDSK;
      private System.Windows.Forms.PictureBox picWSP;
      private DevComponents.DotNetBar.ButtonItem btnDBGDefaultProj;
      private QUADATO.Harness.Common.Actions.Action acTest;
      private QUADATO.Harness.Common.Actions.Action acRestoreProject;
      private System.Windows.Forms.PictureBox picCD;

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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlWelcome));
         this.alpBaseLC.Parent = this;
         this.acNewProject = new QUADATO.Harness.Common.Actions.Action(this.components);
         this.acOpenProject = new QUADATO.Harness.Common.Actions.Action(this.components);
         this.acClearHistory = new QUADATO.Harness.Common.Actions.Action(this.components);
         this.acTest = new QUADATO.Harness.Common.Actions.Action(this.components);
         this.acRestoreProject = new QUADATO.Harness.Common.Actions.Action(this.components);
         this.lnkDocumentation = new QUADATO.Harness.Primitives.StdControls.LabelLinkStd(this.components);
         this.lnkWebPages = new QUADATO.Harness.Primitives.StdControls.LabelLinkStd(this.components);
         this.lnkAbout = new QUADATO.Harness.Primitives.StdControls.LabelLinkStd(this.components);
         this.lblCurrentVersion = new DevComponents.DotNetBar.LabelX();
         this.btnRemove = new DevComponents.DotNetBar.ButtonItem();
         this.btnOpen = new DevComponents.DotNetBar.ButtonItem();
         this.lnkBrowse = new DevComponents.DotNetBar.ButtonItem();
         this.btnNew = new DevComponents.DotNetBar.ButtonItem();
         this.btnOpenFromHistory = new DevComponents.DotNetBar.ButtonItem();
         this.btnNewFromTemplate = new DevComponents.DotNetBar.ButtonItem();
         this.lnkWhatsNew = new QUADATO.Harness.Primitives.StdControls.LabelLinkStd(this.components);
         this.lblLicensedProducts = new DevComponents.DotNetBar.LabelX();
         this.lblLicensedTo = new DevComponents.DotNetBar.LabelX();
         this.lnkSPDownload = new QUADATO.Harness.Primitives.StdControls.LabelLinkStd(this.components);
         this.lblPlatform = new DevComponents.DotNetBar.LabelX();
         this.btnDBGDefaultProj = new DevComponents.DotNetBar.ButtonItem();
         this.grbInfo = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
         this.picLogo = new System.Windows.Forms.PictureBox();
         this.pnlInfo = new System.Windows.Forms.Panel();
         this.picREP = new System.Windows.Forms.PictureBox();
         this.picNB = new System.Windows.Forms.PictureBox();
         this.picDSK = new System.Windows.Forms.PictureBox();
         this.picWSP = new System.Windows.Forms.PictureBox();
         this.pctboxPinkPanter = new System.Windows.Forms.PictureBox();
         this.grbNewProject = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
         this.pnlNew = new System.Windows.Forms.Panel();
         this.lsbNew = new System.Windows.Forms.ListBox();
         this.barNew = new DevComponents.DotNetBar.Bar();
         this.imlOpenNew = new System.Windows.Forms.ImageList(this.components);
         this.ppNew = new QUADATO.Harness.Studio.Controls.PreviewProps();
         this.grbOpenProject = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
         this.pnlOpen = new System.Windows.Forms.Panel();
         this.lsbOpen = new System.Windows.Forms.ListBox();
         this.barOpen = new DevComponents.DotNetBar.Bar();
         this.ppOpen = new QUADATO.Harness.Studio.Controls.PreviewProps();
         this.imlEnvironments = new System.Windows.Forms.ImageList(this.components);
         this.picCD = new System.Windows.Forms.PictureBox();
         ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
         this.grbInfo.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
         this.pnlInfo.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.picREP)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.picNB)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.picDSK)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.picWSP)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pctboxPinkPanter)).BeginInit();
         this.grbNewProject.SuspendLayout();
         this.pnlNew.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.barNew)).BeginInit();
         this.grbOpenProject.SuspendLayout();
         this.pnlOpen.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.barOpen)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.picCD)).BeginInit();
         this.SuspendLayout();
         // 
         // langRes1
         // 
         this.langRes1.SetLRSable(this._toolTipInfo, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         // 
         // alpBaseLC
         // 
         this.alpBaseLC.Actions.Add(this.acNewProject);
         this.alpBaseLC.Actions.Add(this.acOpenProject);
         this.alpBaseLC.Actions.Add(this.acClearHistory);
         this.alpBaseLC.Actions.Add(this.acTest);
         this.alpBaseLC.Actions.Add(this.acRestoreProject);
         // 
         // langRes1
         // 
         this.langRes1.ControlClass = "CtrlWelcome";
         this.langRes1.Namespace = "Studio";
         // 
         // 
         // 
         this.acCmdRecord.CParent = this.components;
         this.langRes1.SetLRSable(this.acCmdRecord, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         // 
         // 
         // 
         this.acCmdPlay.CParent = this.components;
         this.langRes1.SetLRSable(this.acCmdPlay, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         // 
         // 
         // 
         this.acCmdPlayOne.CParent = this.components;
         this.langRes1.SetLRSable(this.acCmdPlayOne, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         // 
         // 
         // 
         this.acCmdStop.CParent = this.components;
         this.langRes1.SetLRSable(this.acCmdStop, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         // 
         // acNewProject
         // 
         // 
         // 
         // 
         this.acNewProject.CParent = this.components;
         this.acNewProject.GlobalShortCut = true;
         this.acNewProject.HelpTopic = "Creating_New_Project.htm";
         this.langRes1.SetLRSable(this.acNewProject, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.acNewProject.MappedAction = "New_Glob";
         this.acNewProject.Name = "acNewProject";
         this.acNewProject.Text = "NewProject";
         this.acNewProject.ToolTipText = "NewProject";
         this.acNewProject.Execute += new System.EventHandler(this.acNewProject_Execute);
         // 
         // acOpenProject
         // 
         // 
         // 
         // 
         this.acOpenProject.CParent = this.components;
         this.acOpenProject.HelpTopic = "Creating_New_Project.htm";
         this.langRes1.SetLRSable(this.acOpenProject, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.acOpenProject.Name = "acOpenProject";
         this.acOpenProject.Text = "Open Project";
         this.acOpenProject.ToolTipText = "Open Project";
         this.acOpenProject.Execute += new System.EventHandler(this.acOpenProject_Execute);
         // 
         // acClearHistory
         // 
         // 
         // 
         // 
         this.acClearHistory.CParent = this.components;
         this.langRes1.SetLRSable(this.acClearHistory, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.acClearHistory.Name = "acClearHistory";
         this.acClearHistory.Text = "ClearHist";
         this.acClearHistory.ToolTipText = "Clear project history";
         this.acClearHistory.Execute += new System.EventHandler(this.acClearHistory_Execute);
         // 
         // acTest
         // 
         // 
         // 
         // 
         this.acTest.CParent = this.components;
         this.acTest.LRSable = false;
         this.langRes1.SetLRSable(this.acTest, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
         this.acTest.Name = "acTest";
         this.acTest.Text = "Test";
         this.acTest.Execute += new System.EventHandler(this.acTest_Execute);
         // 
         // acRestoreProject
         // 
         // 
         // 
         // 
         this.acRestoreProject.CParent = this.components;
         this.langRes1.SetLRSable(this.acRestoreProject, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.acRestoreProject.Name = "acRestoreProject";
         this.acRestoreProject.Text = "RestoreProject";
         this.acRestoreProject.ToolTipText = "RestoreProjectTooltip";
         this.acRestoreProject.Execute += new System.EventHandler(this.acRestoreProject_Execute);
         // 
         // lnkDocumentation
         // 
         this.alpBaseLC.SetAction(this.lnkDocumentation, null);
         this.lnkDocumentation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lnkDocumentation.AutoRight = false;
         this.lnkDocumentation.AutoSize = true;
         this.lnkDocumentation.Hide();
         // 
         // 
         // 
         this.lnkDocumentation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lnkDocumentation.Cursor = System.Windows.Forms.Cursors.Hand;
         this.lnkDocumentation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
         this.lnkDocumentation.ForeColor = System.Drawing.SystemColors.WindowText;
         this.lnkDocumentation.IsControlInvalid = false;
         this.lnkDocumentation.Location = new System.Drawing.Point(560, 96);
         this.langRes1.SetLRSable(this.lnkDocumentation, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.lnkDocumentation.Name = "lnkDocumentation";
         this.lnkDocumentation.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.lnkDocumentation.Size = new System.Drawing.Size(145, 16);
         this.lnkDocumentation.TabIndex = 4;
         this.lnkDocumentation.Text = "Harness proD Documentation";
         this.lnkDocumentation.TextAlignment = System.Drawing.StringAlignment.Far;
         this.lnkDocumentation.Click += new System.EventHandler(this.lnkDocumentation_Click);
         // 
         // lnkWebPages
         // 
         this.alpBaseLC.SetAction(this.lnkWebPages, null);
         this.lnkWebPages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lnkWebPages.AutoRight = false;
         this.lnkWebPages.AutoSize = true;
         this.lnkWebPages.Hide();
         // 
         // 
         // 
         this.lnkWebPages.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lnkWebPages.Cursor = System.Windows.Forms.Cursors.Hand;
         this.lnkWebPages.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
         this.lnkWebPages.ForeColor = System.Drawing.SystemColors.WindowText;
         this.lnkWebPages.IsControlInvalid = false;
         this.lnkWebPages.Location = new System.Drawing.Point(544, 50);
         this.langRes1.SetLRSable(this.lnkWebPages, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.lnkWebPages.Name = "lnkWebPages";
         this.lnkWebPages.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.lnkWebPages.Size = new System.Drawing.Size(161, 16);
         this.lnkWebPages.TabIndex = 5;
         this.lnkWebPages.Text = "QUADATO Harness proD Web Pages";
         this.lnkWebPages.TextAlignment = System.Drawing.StringAlignment.Far;
         this.lnkWebPages.Click += new System.EventHandler(this.lnkWebPages_Click);
         // 
         // lnkAbout
         // 
         this.alpBaseLC.SetAction(this.lnkAbout, null);
         this.lnkAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lnkAbout.AutoRight = false;
         this.lnkAbout.AutoSize = true;
         this.lnkAbout.Hide();
         // 
         // 
         // 
         this.lnkAbout.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lnkAbout.Cursor = System.Windows.Forms.Cursors.Hand;
         this.lnkAbout.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
         this.lnkAbout.ForeColor = System.Drawing.SystemColors.WindowText;
         this.lnkAbout.IsControlInvalid = false;
         this.lnkAbout.Location = new System.Drawing.Point(563, 118);
         this.langRes1.SetLRSable(this.lnkAbout, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.lnkAbout.Name = "lnkAbout";
         this.lnkAbout.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.lnkAbout.Size = new System.Drawing.Size(142, 16);
         this.lnkAbout.TabIndex = 6;
         this.lnkAbout.Text = "About Harness Expert Studio";
         this.lnkAbout.TextAlignment = System.Drawing.StringAlignment.Far;
         this.lnkAbout.Click += new System.EventHandler(this.lnkAbout_Click);
         // 
         // lblCurrentVersion
         // 
         this.alpBaseLC.SetAction(this.lblCurrentVersion, null);
         this.lblCurrentVersion.AutoSize = true;
         // 
         // 
         // 
         this.lblCurrentVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblCurrentVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
         this.lblCurrentVersion.Location = new System.Drawing.Point(24, 84);
         this.langRes1.SetLRSable(this.lblCurrentVersion, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
         this.lblCurrentVersion.Name = "lblCurrentVersion";
         this.lblCurrentVersion.Size = new System.Drawing.Size(92, 16);
         this.lblCurrentVersion.TabIndex = 9;
         this.lblCurrentVersion.Text = "Current version:";
         // 
         // imlOpenNew
         // 
         this.imlOpenNew.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlOpenNew.ImageStream")));
         this.langRes1.SetLRSable(this.imlOpenNew, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.imlOpenNew.TransparentColor = System.Drawing.Color.Transparent;
         this.imlOpenNew.Images.SetKeyName(0, "16_NewProject.ico");
         this.imlOpenNew.Images.SetKeyName(1, "16_OpenProject.ico");
         this.imlOpenNew.Images.SetKeyName(2, "16_RemoveProjectFromHistory.ico");
         this.imlOpenNew.Images.SetKeyName(3, "16_OpenProjectFromHistory.ico");
         this.imlOpenNew.Images.SetKeyName(4, "16_NewProjectFromTemplate.ico");
         // 
         // btnRemove
         // 
         this.alpBaseLC.SetAction(this.btnRemove, null);
         this.btnRemove.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
         this.btnRemove.ImageIndex = 2;
         this.btnRemove.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
         this.langRes1.SetLRSable(this.btnRemove, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.btnRemove.Name = "btnRemove";
         this.btnRemove.Text = "Remove";
         this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
         // 
         // btnOpen
         // 
         this.alpBaseLC.SetAction(this.btnOpen, null);
         this.btnOpen.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
         this.btnOpen.ImageIndex = 1;
         this.langRes1.SetLRSable(this.btnOpen, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.btnOpen.Name = "btnOpen";
         this.btnOpen.Text = "Open an existing project";
         this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
         // 
         // lnkBrowse
         // 
         this.alpBaseLC.SetAction(this.lnkBrowse, null);
         this.lnkBrowse.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
         this.langRes1.SetLRSable(this.lnkBrowse, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.lnkBrowse.Name = "lnkBrowse";
         this.lnkBrowse.Text = "Browse ...";
         this.lnkBrowse.Click += new System.EventHandler(this.lnkBrowse_Click);
         // 
         // btnNew
         // 
         this.alpBaseLC.SetAction(this.btnNew, null);
         this.btnNew.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
         this.btnNew.ImageIndex = 0;
         this.langRes1.SetLRSable(this.btnNew, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.btnNew.Name = "btnNew";
         this.btnNew.Text = "New project";
         this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
         // 
         // btnOpenFromHistory
         // 
         this.alpBaseLC.SetAction(this.btnOpenFromHistory, null);
         this.btnOpenFromHistory.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
         this.btnOpenFromHistory.ImageIndex = 3;
         this.langRes1.SetLRSable(this.btnOpenFromHistory, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.btnOpenFromHistory.Name = "btnOpenFromHistory";
         this.btnOpenFromHistory.Text = "Open from project history";
         this.btnOpenFromHistory.Click += new System.EventHandler(this.btnOpenFromHistory_Click);
         // 
         // btnNewFromTemplate
         // 
         this.alpBaseLC.SetAction(this.btnNewFromTemplate, null);
         this.btnNewFromTemplate.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
         this.btnNewFromTemplate.ImageIndex = 4;
         this.langRes1.SetLRSable(this.btnNewFromTemplate, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.btnNewFromTemplate.Name = "btnNewFromTemplate";
         this.btnNewFromTemplate.Text = "New project from template";
         this.btnNewFromTemplate.Click += new System.EventHandler(this.btnNewFromTemplate_Click);
         // 
         // lnkWhatsNew
         // 
         this.alpBaseLC.SetAction(this.lnkWhatsNew, null);
         this.lnkWhatsNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lnkWhatsNew.AutoRight = false;
         this.lnkWhatsNew.AutoSize = true;
         this.lnkWhatsNew.Hide();
         // 
         // 
         // 
         this.lnkWhatsNew.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lnkWhatsNew.Cursor = System.Windows.Forms.Cursors.Hand;
         this.lnkWhatsNew.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
         this.lnkWhatsNew.ForeColor = System.Drawing.SystemColors.WindowText;
         this.lnkWhatsNew.IsControlInvalid = false;
         this.lnkWhatsNew.Location = new System.Drawing.Point(555, 24);
         this.langRes1.SetLRSable(this.lnkWhatsNew, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.lnkWhatsNew.Name = "lnkWhatsNew";
         this.lnkWhatsNew.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.lnkWhatsNew.Size = new System.Drawing.Size(150, 16);
         this.lnkWhatsNew.TabIndex = 10;
         this.lnkWhatsNew.Text = "What\'s New in QUADATO HpD 4.0";
         this.lnkWhatsNew.TextAlignment = System.Drawing.StringAlignment.Far;
         this.lnkWhatsNew.Click += new System.EventHandler(this.lnkWhatsNew_Click);
         // 
         // lblLicensedProducts
         // 
         this.alpBaseLC.SetAction(this.lblLicensedProducts, null);
         this.lblLicensedProducts.AutoSize = true;
         // 
         // 
         // 
         this.lblLicensedProducts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblLicensedProducts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
         this.lblLicensedProducts.Location = new System.Drawing.Point(24, 124);
         this.langRes1.SetLRSable(this.lblLicensedProducts, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
         this.lblLicensedProducts.Name = "lblLicensedProducts";
         this.lblLicensedProducts.Size = new System.Drawing.Size(106, 16);
         this.lblLicensedProducts.TabIndex = 11;
         this.lblLicensedProducts.Text = "Licensed products:";
         // 
         // lblLicensedTo
         // 
         this.alpBaseLC.SetAction(this.lblLicensedTo, null);
         this.lblLicensedTo.AutoSize = true;
         // 
         // 
         // 
         this.lblLicensedTo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblLicensedTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
         this.lblLicensedTo.Location = new System.Drawing.Point(24, 144);
         this.langRes1.SetLRSable(this.lblLicensedTo, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
         this.lblLicensedTo.Name = "lblLicensedTo";
         this.lblLicensedTo.Size = new System.Drawing.Size(69, 16);
         this.lblLicensedTo.TabIndex = 12;
         this.lblLicensedTo.Text = "Licensed to:";
         this.lblLicensedTo.UseMnemonic = false;
         // 
         // lnkSPDownload
         // 
         this.alpBaseLC.SetAction(this.lnkSPDownload, null);
         this.lnkSPDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lnkSPDownload.AutoRight = false;
         this.lnkSPDownload.AutoSize = true;
         this.lnkSPDownload.Hide();
         // 
         // 
         // 
         this.lnkSPDownload.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lnkSPDownload.Cursor = System.Windows.Forms.Cursors.Hand;
         this.lnkSPDownload.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
         this.lnkSPDownload.ForeColor = System.Drawing.SystemColors.WindowText;
         this.lnkSPDownload.IsControlInvalid = false;
         this.lnkSPDownload.Location = new System.Drawing.Point(487, 72);
         this.langRes1.SetLRSable(this.lnkSPDownload, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.lnkSPDownload.Name = "lnkSPDownload";
         this.lnkSPDownload.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.lnkSPDownload.Size = new System.Drawing.Size(218, 16);
         this.lnkSPDownload.TabIndex = 13;
         this.lnkSPDownload.Text = "QUADATO Harness proD Service pack download";
         this.lnkSPDownload.TextAlignment = System.Drawing.StringAlignment.Far;
         this.lnkSPDownload.Click += new System.EventHandler(this.lnkSPDownload_Click);
         // 
         // lblPlatform
         // 
         this.alpBaseLC.SetAction(this.lblPlatform, null);
         this.lblPlatform.AutoSize = true;
         // 
         // 
         // 
         this.lblPlatform.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblPlatform.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
         this.lblPlatform.Location = new System.Drawing.Point(24, 104);
         this.langRes1.SetLRSable(this.lblPlatform, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
         this.lblPlatform.Name = "lblPlatform";
         this.lblPlatform.Size = new System.Drawing.Size(54, 16);
         this.lblPlatform.TabIndex = 16;
         this.lblPlatform.Text = "Platform:";
         // 
         // btnDBGDefaultProj
         // 
         this.alpBaseLC.SetAction(this.btnDBGDefaultProj, null);
         this.langRes1.SetLRSable(this.btnDBGDefaultProj, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.btnDBGDefaultProj.Name = "btnDBGDefaultProj";
         this.btnDBGDefaultProj.Text = "DBG: Set default project";
         this.btnDBGDefaultProj.Tooltip = "Write path of selected project to args.txt";
         this.btnDBGDefaultProj.Click += new System.EventHandler(this.btnDBGDefaultProj_Click);
         // 
         // grbInfo
         // 
         this.grbInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.grbInfo.Controls.Add(this.picLogo);
         this.grbInfo.Controls.Add(this.pnlInfo);
         this.grbInfo.DisabledBackColor = System.Drawing.Color.Empty;
         this.grbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
         this.grbInfo.DrawTitleBox = false;
         this.grbInfo.IsControlInvalid = false;
         this.grbInfo.Location = new System.Drawing.Point(16, 456);
         this.langRes1.SetLRSable(this.grbInfo, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.grbInfo.Name = "grbInfo";
         this.grbInfo.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
         this.grbInfo.Size = new System.Drawing.Size(1139, 227);
         // 
         // 
         // 
         this.grbInfo.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.grbInfo.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.grbInfo.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.grbInfo.Style.BorderBottomWidth = 1;
         this.grbInfo.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.grbInfo.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.grbInfo.Style.BorderLeftWidth = 1;
         this.grbInfo.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.grbInfo.Style.BorderRightWidth = 1;
         this.grbInfo.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.grbInfo.Style.BorderTopWidth = 1;
         this.grbInfo.Style.CornerDiameter = 4;
         this.grbInfo.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.grbInfo.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         this.grbInfo.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // 
         // 
         this.grbInfo.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.grbInfo.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.grbInfo.TabIndex = 3;
         this.grbInfo.Text = "Harness Expert info";
         // 
         // picLogo
         // 
         this.picLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.picLogo.BackColor = System.Drawing.SystemColors.Window;
         this.picLogo.Image = global::QUADATO.Harness.Studio.Properties.Resources._03_welcome_logo;
         this.picLogo.Location = new System.Drawing.Point(742, 8);
         this.langRes1.SetLRSable(this.picLogo, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.picLogo.Margin = new System.Windows.Forms.Padding(0);
         this.picLogo.Name = "picLogo";
         this.picLogo.Size = new System.Drawing.Size(376, 188);
         this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
         this.picLogo.TabIndex = 3;
         this.picLogo.TabStop = false;
         // 
         // pnlInfo
         // 
         this.pnlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
         this.pnlInfo.BackColor = System.Drawing.SystemColors.Window;
         this.pnlInfo.Controls.Add(this.picCD);
         this.pnlInfo.Controls.Add(this.picREP);
         this.pnlInfo.Controls.Add(this.picNB);
         this.pnlInfo.Controls.Add(this.picDSK);
         this.pnlInfo.Controls.Add(this.picWSP);
         this.pnlInfo.Controls.Add(this.lblCurrentVersion);
         this.pnlInfo.Controls.Add(this.lblPlatform);
         this.pnlInfo.Controls.Add(this.lblLicensedProducts);
         this.pnlInfo.Controls.Add(this.lblLicensedTo);
         this.pnlInfo.Controls.Add(this.lnkDocumentation);
         this.pnlInfo.Controls.Add(this.lnkSPDownload);
         this.pnlInfo.Controls.Add(this.lnkWebPages);
         this.pnlInfo.Controls.Add(this.lnkAbout);
         this.pnlInfo.Controls.Add(this.lnkWhatsNew);
         this.pnlInfo.Controls.Add(this.pctboxPinkPanter);
         this.pnlInfo.Location = new System.Drawing.Point(20, 8);
         this.langRes1.SetLRSable(this.pnlInfo, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.pnlInfo.Name = "pnlInfo";
         this.pnlInfo.Size = new System.Drawing.Size(724, 188);
         this.pnlInfo.TabIndex = 15;
         // 
         // picREP
         // 
         this.picREP.Location = new System.Drawing.Point(200, 20);
         this.langRes1.SetLRSable(this.picREP, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.picREP.Name = "picREP";
         this.picREP.Size = new System.Drawing.Size(48, 48);
         this.picREP.TabIndex = 22;
         this.picREP.TabStop = false;
         // 
         // picNB
         // 
         this.picNB.Location = new System.Drawing.Point(140, 20);
         this.langRes1.SetLRSable(this.picNB, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.picNB.Name = "picNB";
         this.picNB.Size = new System.Drawing.Size(48, 48);
         this.picNB.TabIndex = 21;
         this.picNB.TabStop = false;
         // 
         // picDSK
         // 
         this.picDSK.Location = new System.Drawing.Point(80, 20);
         this.langRes1.SetLRSable(this.picDSK, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.picDSK.Name = "picDSK";
         this.picDSK.Size = new System.Drawing.Size(48, 48);
         this.picDSK.TabIndex = 20;
         this.picDSK.TabStop = false;
         // 
         // picWSP
         // 
         this.picWSP.Location = new System.Drawing.Point(20, 20);
         this.langRes1.SetLRSable(this.picWSP, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.picWSP.Name = "picWSP";
         this.picWSP.Size = new System.Drawing.Size(48, 48);
         this.picWSP.TabIndex = 19;
         this.picWSP.TabStop = false;
         // 
         // pctboxPinkPanter
         // 
         this.pctboxPinkPanter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.pctboxPinkPanter.Image = ((System.Drawing.Image)(resources.GetObject("pctboxPinkPanter.Image")));
         this.pctboxPinkPanter.Location = new System.Drawing.Point(194, 32);
         this.langRes1.SetLRSable(this.pctboxPinkPanter, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
         this.pctboxPinkPanter.Name = "pctboxPinkPanter";
         this.pctboxPinkPanter.Size = new System.Drawing.Size(280, 88);
         this.pctboxPinkPanter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
         this.pctboxPinkPanter.TabIndex = 17;
         this.pctboxPinkPanter.TabStop = false;
         this.pctboxPinkPanter.Visible = false;
         // 
         // grbNewProject
         // 
         this.grbNewProject.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.grbNewProject.Controls.Add(this.pnlNew);
         this.grbNewProject.Controls.Add(this.ppNew);
         this.grbNewProject.DisabledBackColor = System.Drawing.Color.Empty;
         this.grbNewProject.Dock = System.Windows.Forms.DockStyle.Top;
         this.grbNewProject.DrawTitleBox = false;
         this.grbNewProject.IsControlInvalid = false;
         this.grbNewProject.Location = new System.Drawing.Point(16, 236);
         this.langRes1.SetLRSable(this.grbNewProject, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.grbNewProject.Name = "grbNewProject";
         this.grbNewProject.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
         this.grbNewProject.Size = new System.Drawing.Size(1139, 220);
         // 
         // 
         // 
         this.grbNewProject.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.grbNewProject.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.grbNewProject.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.grbNewProject.Style.BorderBottomWidth = 1;
         this.grbNewProject.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.grbNewProject.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.grbNewProject.Style.BorderLeftWidth = 1;
         this.grbNewProject.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.grbNewProject.Style.BorderRightWidth = 1;
         this.grbNewProject.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.grbNewProject.Style.BorderTopWidth = 1;
         this.grbNewProject.Style.CornerDiameter = 4;
         this.grbNewProject.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.grbNewProject.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         this.grbNewProject.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // 
         // 
         this.grbNewProject.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.grbNewProject.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.grbNewProject.TabIndex = 1;
         this.grbNewProject.Text = "New project";
         // 
         // pnlNew
         // 
         this.pnlNew.Controls.Add(this.lsbNew);
         this.pnlNew.Controls.Add(this.barNew);
         this.pnlNew.Dock = System.Windows.Forms.DockStyle.Fill;
         this.pnlNew.Location = new System.Drawing.Point(10, 2);
         this.langRes1.SetLRSable(this.pnlNew, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.pnlNew.Name = "pnlNew";
         this.pnlNew.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
         this.pnlNew.Size = new System.Drawing.Size(745, 198);
         this.pnlNew.TabIndex = 9;
         // 
         // lsbNew
         // 
         this.lsbNew.Dock = System.Windows.Forms.DockStyle.Fill;
         this.lsbNew.FormattingEnabled = true;
         this.lsbNew.HorizontalScrollbar = true;
         this.lsbNew.IntegralHeight = false;
         this.lsbNew.Location = new System.Drawing.Point(12, 25);
         this.langRes1.SetLRSable(this.lsbNew, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.lsbNew.Name = "lsbNew";
         this.lsbNew.Size = new System.Drawing.Size(721, 167);
         this.lsbNew.TabIndex = 4;
         this.lsbNew.SelectedIndexChanged += new System.EventHandler(this.lsbNew_SelectedIndexChanged);
         this.lsbNew.DoubleClick += new System.EventHandler(this.lsbNew_DoubleClick);
         this.lsbNew.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lsbNew_KeyDown);
         // 
         // barNew
         // 
         this.barNew.Dock = System.Windows.Forms.DockStyle.Top;
         this.barNew.DockSide = DevComponents.DotNetBar.eDockSide.Document;
         this.barNew.Font = new System.Drawing.Font("Segoe UI", 9F);
         this.barNew.Images = this.imlOpenNew;
         this.barNew.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNew,
            this.btnNewFromTemplate,
            this.lnkBrowse});
         this.barNew.Location = new System.Drawing.Point(12, 0);
         this.langRes1.SetLRSable(this.barNew, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.barNew.Name = "barNew";
         this.barNew.RoundCorners = false;
         this.barNew.Size = new System.Drawing.Size(721, 25);
         this.barNew.Stretch = true;
         this.barNew.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.barNew.TabIndex = 5;
         this.barNew.TabStop = false;
         this.barNew.Text = "bar1";
         // 
         // ppNew
         // 
         this.ppNew.Dock = System.Windows.Forms.DockStyle.Right;
         this.ppNew.Location = new System.Drawing.Point(755, 2);
         this.langRes1.SetLRSable(this.ppNew, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
         this.ppNew.Name = "ppNew";
         this.ppNew.Size = new System.Drawing.Size(380, 198);
         this.ppNew.TabIndex = 8;
         // 
         // grbOpenProject
         // 
         this.grbOpenProject.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.grbOpenProject.Controls.Add(this.pnlOpen);
         this.grbOpenProject.Controls.Add(this.ppOpen);
         this.grbOpenProject.DisabledBackColor = System.Drawing.Color.Empty;
         this.grbOpenProject.Dock = System.Windows.Forms.DockStyle.Top;
         this.grbOpenProject.DrawTitleBox = false;
         this.grbOpenProject.IsControlInvalid = false;
         this.grbOpenProject.Location = new System.Drawing.Point(16, 16);
         this.langRes1.SetLRSable(this.grbOpenProject, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.grbOpenProject.Name = "grbOpenProject";
         this.grbOpenProject.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
         this.grbOpenProject.Size = new System.Drawing.Size(1139, 220);
         // 
         // 
         // 
         this.grbOpenProject.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.grbOpenProject.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.grbOpenProject.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.grbOpenProject.Style.BorderBottomWidth = 1;
         this.grbOpenProject.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.grbOpenProject.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.grbOpenProject.Style.BorderLeftWidth = 1;
         this.grbOpenProject.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.grbOpenProject.Style.BorderRightWidth = 1;
         this.grbOpenProject.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.grbOpenProject.Style.BorderTopWidth = 1;
         this.grbOpenProject.Style.CornerDiameter = 4;
         this.grbOpenProject.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.grbOpenProject.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         this.grbOpenProject.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // 
         // 
         this.grbOpenProject.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.grbOpenProject.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.grbOpenProject.TabIndex = 0;
         this.grbOpenProject.Text = "Open project";
         // 
         // pnlOpen
         // 
         this.pnlOpen.Controls.Add(this.lsbOpen);
         this.pnlOpen.Controls.Add(this.barOpen);
         this.pnlOpen.Dock = System.Windows.Forms.DockStyle.Fill;
         this.pnlOpen.Location = new System.Drawing.Point(10, 2);
         this.langRes1.SetLRSable(this.pnlOpen, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.pnlOpen.Name = "pnlOpen";
         this.pnlOpen.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
         this.pnlOpen.Size = new System.Drawing.Size(745, 198);
         this.pnlOpen.TabIndex = 7;
         // 
         // lsbOpen
         // 
         this.lsbOpen.Dock = System.Windows.Forms.DockStyle.Fill;
         this.lsbOpen.FormattingEnabled = true;
         this.lsbOpen.HorizontalScrollbar = true;
         this.lsbOpen.IntegralHeight = false;
         this.lsbOpen.Location = new System.Drawing.Point(12, 25);
         this.langRes1.SetLRSable(this.lsbOpen, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.lsbOpen.Name = "lsbOpen";
         this.lsbOpen.AccessibleName = "lsbOpen";
         this.lsbOpen.Size = new System.Drawing.Size(721, 167);
         this.lsbOpen.TabIndex = 2;
         this.lsbOpen.SelectedIndexChanged += new System.EventHandler(this.lsbOpen_SelectedIndexChanged);
         this.lsbOpen.DoubleClick += new System.EventHandler(this.lsbOpen_DoubleClick);
         this.lsbOpen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lsbOpen_KeyDown);
         // 
         // barOpen
         // 
         this.barOpen.Dock = System.Windows.Forms.DockStyle.Top;
         this.barOpen.DockSide = DevComponents.DotNetBar.eDockSide.Document;
         this.barOpen.Font = new System.Drawing.Font("Segoe UI", 9F);
         this.barOpen.Images = this.imlOpenNew;
         this.barOpen.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOpen,
            this.btnOpenFromHistory,
            this.btnDBGDefaultProj,
            this.btnRemove});
         this.barOpen.Location = new System.Drawing.Point(12, 0);
         this.langRes1.SetLRSable(this.barOpen, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.barOpen.Name = "barOpen";
         this.barOpen.RoundCorners = false;
         this.barOpen.Size = new System.Drawing.Size(721, 25);
         this.barOpen.Stretch = true;
         this.barOpen.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.barOpen.TabIndex = 6;
         this.barOpen.TabStop = false;
         this.barOpen.Text = "bar1";
         // 
         // ppOpen
         // 
         this.ppOpen.Dock = System.Windows.Forms.DockStyle.Right;
         this.ppOpen.Location = new System.Drawing.Point(755, 2);
         this.langRes1.SetLRSable(this.ppOpen, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
         this.ppOpen.Name = "ppOpen";
         this.ppOpen.Size = new System.Drawing.Size(380, 198);
         this.ppOpen.TabIndex = 5;
         // 
         // imlEnvironments
         // 
         this.imlEnvironments.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlEnvironments.ImageStream")));
         this.langRes1.SetLRSable(this.imlEnvironments, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.imlEnvironments.TransparentColor = System.Drawing.Color.Transparent;
         this.imlEnvironments.Images.SetKeyName(0, "02A_WspOn.ico");
         this.imlEnvironments.Images.SetKeyName(1, "02C_WdskOn.ico");
         this.imlEnvironments.Images.SetKeyName(2, "02E_NailOn.ico");
         this.imlEnvironments.Images.SetKeyName(3, "02G_ReportOn.ico");
         this.imlEnvironments.Images.SetKeyName(4, "02B_WspOff.ico");
         this.imlEnvironments.Images.SetKeyName(5, "02D_WdskOff.ico");
         this.imlEnvironments.Images.SetKeyName(6, "02F_NailOff.ico");
         this.imlEnvironments.Images.SetKeyName(7, "02H_ReportOff.ico");
         this.imlEnvironments.Images.SetKeyName(8, "48_CableDrawingOn.ico");
         this.imlEnvironments.Images.SetKeyName(9, "48_CableDrawingOff.ico");
         // 
         // picCD
         // 
         this.picCD.Location = new System.Drawing.Point(260, 20);
         this.langRes1.SetLRSable(this.picCD, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.picCD.Name = "picCD";
         this.picCD.Size = new System.Drawing.Size(48, 48);
         this.picCD.TabIndex = 23;
         this.picCD.TabStop = false;
         // 
         // CtrlWelcome
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.Controls.Add(this.grbInfo);
         this.Controls.Add(this.grbNewProject);
         this.Controls.Add(this.grbOpenProject);
         this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
         this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
         this.Name = "CtrlWelcome";
         this.Padding = new System.Windows.Forms.Padding(16);
         this.Size = new System.Drawing.Size(1171, 699);
         ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
         this.grbInfo.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
         this.pnlInfo.ResumeLayout(false);
         this.pnlInfo.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.picREP)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.picNB)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.picDSK)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.picWSP)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pctboxPinkPanter)).EndInit();
         this.grbNewProject.ResumeLayout(false);
         this.pnlNew.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.barNew)).EndInit();
         this.grbOpenProject.ResumeLayout(false);
         this.pnlOpen.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.barOpen)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.picCD)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion
   }
}
