namespace QUADATO.Harness.AppCore.Shared {
	partial class WizardBaseForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardBaseForm));
            this.wizard1 = new DevComponents.DotNetBar.Wizard();
            this.wizard = new DevComponents.DotNetBar.Wizard();
            this.wzpColMapping = new DevComponents.DotNetBar.WizardPage();
            this.llbSaveTemplate = new QUADATO.Harness.Primitives.StdControls.LabelLinkStd(this.components);
            this.chbCaseSensitive = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chbRapid = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.grpDatasource = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.colMap = new QUADATO.Harness.AppCore.Import.flexColMap();
            this.grpOptions = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.chbHighest = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chbDeleteNL = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.rbUpdate = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.chbUpdateChanged = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.rbDeleteAll = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.grpAttachedparts = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.chbMandatory = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chbOptional = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.wzpSource = new DevComponents.DotNetBar.WizardPage();
            this.lblImportType = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbFileType = new QUADATO.Harness.Primitives.StdControls.ComboBoxStd();
            this.btnBrowseTemplate = new DevComponents.DotNetBar.ButtonX();
            this.lblSourceFile = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.fchSourceFile = new QUADATO.Harness.Primitives.Browsers.FileChooser();
            this.btnBrowseTemplateN = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.wizzImport = new DevComponents.DotNetBar.Wizard();
            this.wzpProgress = new DevComponents.DotNetBar.WizardPage();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.biCopyAll = new DevComponents.DotNetBar.ButtonItem();
            this.biSave = new DevComponents.DotNetBar.ButtonItem();
            this.tivResult = new QUADATO.Harness.AppCore.Import.TaskItemView();
            this.prgIMport = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.wzpDataset = new DevComponents.DotNetBar.WizardPage();
            this.iftDataSelection = new QUADATO.Harness.AppCore.ActuatorControls.ImportFileToTable();
            this.wzpDataSetBndl = new DevComponents.DotNetBar.WizardPage();
            this.iftDataSelectionBndl = new QUADATO.Harness.AppCore.ActuatorControls.ImportFileToTable();
            this.wzpColMappingBndl = new DevComponents.DotNetBar.WizardPage();
            this.chbRapidBndl = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chbCaseSensitiveBndl = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.grpOptionsBndl = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.chbHighestBndl = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chbDeleteNLBndl = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.rbUpdateBndl = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.chbUpdateChangedBndl = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.rbDeleteAllBndl = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.grpAttachedpartsBndl = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.chbMandatoryBndl = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chbOptionalBndl = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.grpDataSourceBndl = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.colMapBndl = new QUADATO.Harness.AppCore.Import.flexColMap();
            this.llbSaveTemplateBndl = new QUADATO.Harness.Primitives.StdControls.LabelLinkStd(this.components);
            this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
            this.imlIcons = new System.Windows.Forms.ImageList(this.components);
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.wzpColMapping.SuspendLayout();
            this.grpDatasource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colMap)).BeginInit();
            this.grpOptions.SuspendLayout();
            this.grpAttachedparts.SuspendLayout();
            this.wzpSource.SuspendLayout();
            this.panel1.SuspendLayout();
            this.wizzImport.SuspendLayout();
            this.wzpProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.wzpDataset.SuspendLayout();
            this.wzpDataSetBndl.SuspendLayout();
            this.wzpColMappingBndl.SuspendLayout();
            this.grpOptionsBndl.SuspendLayout();
            this.grpAttachedpartsBndl.SuspendLayout();
            this.grpDataSourceBndl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colMapBndl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(232)))), ((int)(((byte)(245)))));
            this.wizard1.ButtonStyle = DevComponents.DotNetBar.eWizardStyle.Office2007;
            this.wizard1.CancelButtonText = "Cancel";
            this.wizard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard1.FinishButtonTabIndex = 3;
            this.wizard1.FooterStyle.BackColor = System.Drawing.Color.Transparent;
            this.wizard1.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizard1.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.wizard1.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
            this.wizard1.FooterStyle.BorderTopWidth = 1;
            this.wizard1.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizard1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            this.wizard1.HeaderCaptionFont = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wizard1.HeaderDescriptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wizard1.HeaderDescriptionIndent = 16;
            this.wizard1.HeaderHeight = 55;
            this.wizard1.HeaderStyle.BackColor = System.Drawing.SystemColors.Window;
            this.wizard1.HeaderStyle.BackColorGradientAngle = 90;
            this.wizard1.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.wizard1.HeaderStyle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(157)))), ((int)(((byte)(182)))));
            this.wizard1.HeaderStyle.BorderBottomWidth = 1;
            this.wizard1.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizard1.HeaderStyle.BorderLeftWidth = 1;
            this.wizard1.HeaderStyle.BorderRightWidth = 1;
            this.wizard1.HeaderStyle.BorderTopWidth = 1;
            this.wizard1.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizard1.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizard1.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.wizard1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.wizard1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(607, 509);
            this.wizard1.TabIndex = 0;
            // 
            // wizard
            // 
            this.wizard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(232)))), ((int)(((byte)(245)))));
            this.wizard.ButtonStyle = DevComponents.DotNetBar.eWizardStyle.Office2007;
            this.wizard.CancelButtonText = "Cancel";
            this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard.FinishButtonTabIndex = 3;
            this.wizard.FooterStyle.BackColor = System.Drawing.Color.Transparent;
            this.wizard.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizard.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.wizard.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
            this.wizard.FooterStyle.BorderTopWidth = 1;
            this.wizard.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            this.wizard.HeaderCaptionFont = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wizard.HeaderDescriptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wizard.HeaderDescriptionIndent = 16;
            this.wizard.HeaderHeight = 55;
            this.wizard.HeaderStyle.BackColor = System.Drawing.SystemColors.Window;
            this.wizard.HeaderStyle.BackColorGradientAngle = 90;
            this.wizard.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.wizard.HeaderStyle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(157)))), ((int)(((byte)(182)))));
            this.wizard.HeaderStyle.BorderBottomWidth = 1;
            this.wizard.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizard.HeaderStyle.BorderLeftWidth = 1;
            this.wizard.HeaderStyle.BorderRightWidth = 1;
            this.wizard.HeaderStyle.BorderTopWidth = 1;
            this.wizard.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizard.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizard.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.wizard.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.wizard, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.wizard.Name = "wizard1";
            this.wizard.Size = new System.Drawing.Size(607, 509);
            this.wizard.TabIndex = 0;
            // 
            // wzpColMapping
            // 
            this.wzpColMapping.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wzpColMapping.AntiAlias = false;
            this.wzpColMapping.BackColor = System.Drawing.Color.Transparent;
            this.wzpColMapping.Controls.Add(this.llbSaveTemplate);
            this.wzpColMapping.Controls.Add(this.chbCaseSensitive);
            this.wzpColMapping.Controls.Add(this.chbRapid);
            this.wzpColMapping.Controls.Add(this.grpDatasource);
            this.wzpColMapping.Controls.Add(this.grpOptions);
            this.wzpColMapping.Controls.Add(this.grpAttachedparts);
            this.wzpColMapping.Location = new System.Drawing.Point(7, 92);
            this.langRes1.SetLRSable(this.wzpColMapping, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.wzpColMapping.Name = "wzpColMapping";
            this.wzpColMapping.PageDescription = "< Wizard step description >";
            this.wzpColMapping.PageTitle = "< Wizard step title >";
            this.wzpColMapping.Size = new System.Drawing.Size(593, 359);
            this.wzpColMapping.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpColMapping.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpColMapping.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpColMapping.TabIndex = 0;
            // 
            // llbSaveTemplate
            // 
            this.llbSaveTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.None)));
            this.llbSaveTemplate.AutoRight = false;
            this.llbSaveTemplate.AutoSize = true;
            this.llbSaveTemplate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.llbSaveTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.llbSaveTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.llbSaveTemplate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.llbSaveTemplate.Location = new System.Drawing.Point(428, 345);
            this.langRes1.SetLRSable(this.llbSaveTemplate, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.llbSaveTemplate.Name = "llbSaveTemplate";
            this.llbSaveTemplate.TabIndex = 3;
            this.llbSaveTemplate.Text = "#Save settings as template";
            this.llbSaveTemplate.Click += new System.EventHandler(this.llbSaveTemplate_LinkClicked);
            // 
            // chbCaseSensitive
            // 
            this.chbCaseSensitive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.None)));
            this.chbCaseSensitive.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCaseSensitive.FocusCuesEnabled = false;
            this.chbCaseSensitive.Location = new System.Drawing.Point(202, 345);
            this.langRes1.SetLRSable(this.chbCaseSensitive, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chbCaseSensitive.Name = "chbCaseSensitive";
            this.chbCaseSensitive.Size = new System.Drawing.Size(220, 16);
            this.chbCaseSensitive.TabIndex = 4;
            this.chbCaseSensitive.Text = "#Case Sensitive Names";
            // 
            // chbRapid
            // 
            this.chbRapid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.None)));
            this.chbRapid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbRapid.FocusCuesEnabled = false;
            this.chbRapid.Location = new System.Drawing.Point(15, 345);
            this.langRes1.SetLRSable(this.chbRapid, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chbRapid.Name = "chbRapid";
            this.chbRapid.Size = new System.Drawing.Size(173, 16);
            this.chbRapid.TabIndex = 4;
            this.chbRapid.Text = "#Use Rapid Prototypes";
            // 
            // grpDatasource
            // 
            this.grpDatasource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDatasource.BackColor = System.Drawing.Color.Transparent;
            this.grpDatasource.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpDatasource.Controls.Add(this.colMap);
            this.grpDatasource.DrawTitleBox = false;
            this.grpDatasource.Location = new System.Drawing.Point(4, 3);
            this.langRes1.SetLRSable(this.grpDatasource, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grpDatasource.Name = "grpDatasource";
            this.grpDatasource.Padding = new System.Windows.Forms.Padding(10, 2, 10, 10);
            this.grpDatasource.Size = new System.Drawing.Size(576, 239);
            this.grpDatasource.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpDatasource.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpDatasource.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDatasource.Style.BorderBottomWidth = 1;
            this.grpDatasource.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpDatasource.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDatasource.Style.BorderLeftWidth = 1;
            this.grpDatasource.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDatasource.Style.BorderRightWidth = 1;
            this.grpDatasource.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDatasource.Style.BorderTopWidth = 1;
            this.grpDatasource.Style.CornerDiameter = 4;
            this.grpDatasource.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDatasource.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpDatasource.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpDatasource.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDatasource.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDatasource.TabIndex = 0;
            this.grpDatasource.Text = "#Datasource";
            // 
            // colMap
            // 
            this.colMap.AllowDeselect = true;
            this.colMap.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.colMap.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.colMap.BackColor = System.Drawing.Color.WhiteSmoke;
            this.colMap.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.colMap.ColumnInfo = "2,1,0,0,0,90,Columns:0{Width:20;AllowResizing:False;}\t";
            this.colMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colMap.ExtendLastCol = true;
            this.colMap.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.colMap.Location = new System.Drawing.Point(10, 2);
            this.langRes1.SetLRSable(this.colMap, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.colMap.Name = "colMap";
            this.colMap.Rows.Count = 2;
            this.colMap.Rows.DefaultSize = 18;
            this.colMap.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.colMap.Size = new System.Drawing.Size(554, 209);
            this.colMap.StyleInfo = resources.GetString("colMap.StyleInfo");
            this.colMap.TabIndex = 0;
            // 
            // grpOptions
            // 
            this.grpOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpOptions.BackColor = System.Drawing.Color.Transparent;
            this.grpOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpOptions.Controls.Add(this.chbHighest);
            this.grpOptions.Controls.Add(this.chbDeleteNL);
            this.grpOptions.Controls.Add(this.rbUpdate);
            this.grpOptions.Controls.Add(this.chbUpdateChanged);
            this.grpOptions.Controls.Add(this.rbDeleteAll);
            this.grpOptions.DrawTitleBox = false;
            this.grpOptions.Location = new System.Drawing.Point(4, 248);
            this.langRes1.SetLRSable(this.grpOptions, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grpOptions.Size = new System.Drawing.Size(418, 93);
            this.grpOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderBottomWidth = 1;
            this.grpOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderLeftWidth = 1;
            this.grpOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderRightWidth = 1;
            this.grpOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderTopWidth = 1;
            this.grpOptions.Style.CornerDiameter = 4;
            this.grpOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpOptions.TabIndex = 1;
            this.grpOptions.Text = "#Import actions";
            // 
            // chbHighest
            // 
            this.chbHighest.AutoSize = true;
            this.chbHighest.BackColor = System.Drawing.Color.Transparent;
            this.chbHighest.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbHighest.FocusCuesEnabled = false;
            this.chbHighest.Location = new System.Drawing.Point(197, 52);
            this.langRes1.SetLRSable(this.chbHighest, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chbHighest.Name = "chbHighest";
            this.chbHighest.Size = new System.Drawing.Size(189, 16);
            this.chbHighest.TabIndex = 4;
            this.chbHighest.Text = "#Check the highest library version";
            // 
            // chbDeleteNL
            // 
            this.chbDeleteNL.AutoSize = true;
            this.chbDeleteNL.BackColor = System.Drawing.Color.Transparent;
            this.chbDeleteNL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDeleteNL.FocusCuesEnabled = false;
            this.chbDeleteNL.Location = new System.Drawing.Point(197, 8);
            this.langRes1.SetLRSable(this.chbDeleteNL, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chbDeleteNL.Name = "chbDeleteNL";
            this.chbDeleteNL.Size = new System.Drawing.Size(139, 16);
            this.chbDeleteNL.TabIndex = 2;
            this.chbDeleteNL.Text = "#Delete items not in list";
            // 
            // rbUpdate
            // 
            this.rbUpdate.AutoSize = true;
            this.rbUpdate.BackColor = System.Drawing.Color.Transparent;
            this.rbUpdate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbUpdate.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbUpdate.Checked = true;
            this.rbUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbUpdate.CheckValue = "Y";
            this.rbUpdate.Location = new System.Drawing.Point(13, 7);
            this.langRes1.SetLRSable(this.rbUpdate, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rbUpdate.Name = "rbUpdate";
            this.rbUpdate.Size = new System.Drawing.Size(106, 16);
            this.rbUpdate.TabIndex = 0;
            this.rbUpdate.Text = "#Update existing";
            this.rbUpdate.CheckedChanged += new System.EventHandler(this.rbChange_CheckedChanged);
            // 
            // chbUpdateChanged
            // 
            this.chbUpdateChanged.AutoSize = true;
            this.chbUpdateChanged.BackColor = System.Drawing.Color.Transparent;
            this.chbUpdateChanged.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbUpdateChanged.FocusCuesEnabled = false;
            this.chbUpdateChanged.Location = new System.Drawing.Point(197, 30);
            this.langRes1.SetLRSable(this.chbUpdateChanged, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chbUpdateChanged.Name = "chbUpdateChanged";
            this.chbUpdateChanged.Size = new System.Drawing.Size(139, 16);
            this.chbUpdateChanged.TabIndex = 3;
            this.chbUpdateChanged.Text = "#Update changed items";
            // 
            // rbDeleteAll
            // 
            this.rbDeleteAll.AutoSize = true;
            this.rbDeleteAll.BackColor = System.Drawing.Color.Transparent;
            this.rbDeleteAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbDeleteAll.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbDeleteAll.Location = new System.Drawing.Point(13, 30);
            this.langRes1.SetLRSable(this.rbDeleteAll, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rbDeleteAll.Name = "rbDeleteAll";
            this.rbDeleteAll.Size = new System.Drawing.Size(139, 16);
            this.rbDeleteAll.TabIndex = 1;
            this.rbDeleteAll.Text = "#Clear all before import";
            this.rbDeleteAll.CheckedChanged += new System.EventHandler(this.rbDeleteAll_CheckedChanged);
            // 
            // grpAttachedparts
            // 
            this.grpAttachedparts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.grpAttachedparts.BackColor = System.Drawing.Color.Transparent;
            this.grpAttachedparts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpAttachedparts.Controls.Add(this.chbMandatory);
            this.grpAttachedparts.Controls.Add(this.chbOptional);
            this.grpAttachedparts.DrawTitleBox = false;
            this.grpAttachedparts.Location = new System.Drawing.Point(428, 248);
            this.langRes1.SetLRSable(this.grpAttachedparts, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grpAttachedparts.Name = "grpAttachedparts";
            this.grpAttachedparts.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grpAttachedparts.Size = new System.Drawing.Size(155, 93);
            this.grpAttachedparts.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpAttachedparts.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpAttachedparts.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAttachedparts.Style.BorderBottomWidth = 1;
            this.grpAttachedparts.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpAttachedparts.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAttachedparts.Style.BorderLeftWidth = 1;
            this.grpAttachedparts.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAttachedparts.Style.BorderRightWidth = 1;
            this.grpAttachedparts.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAttachedparts.Style.BorderTopWidth = 1;
            this.grpAttachedparts.Style.CornerDiameter = 4;
            this.grpAttachedparts.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpAttachedparts.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpAttachedparts.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpAttachedparts.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpAttachedparts.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpAttachedparts.TabIndex = 2;
            this.grpAttachedparts.Text = "#Add attached parts";
            // 
            // chbMandatory
            // 
            this.chbMandatory.AutoSize = true;
            this.chbMandatory.BackColor = System.Drawing.Color.Transparent;
            this.chbMandatory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbMandatory.Checked = true;
            this.chbMandatory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbMandatory.CheckValue = "Y";
            this.chbMandatory.FocusCuesEnabled = false;
            this.chbMandatory.Location = new System.Drawing.Point(13, 8);
            this.langRes1.SetLRSable(this.chbMandatory, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chbMandatory.Name = "chbMandatory";
            this.chbMandatory.Size = new System.Drawing.Size(82, 16);
            this.chbMandatory.TabIndex = 0;
            this.chbMandatory.Text = "#Mandatory";
            // 
            // chbOptional
            // 
            this.chbOptional.AutoSize = true;
            this.chbOptional.BackColor = System.Drawing.Color.Transparent;
            this.chbOptional.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbOptional.FocusCuesEnabled = false;
            this.chbOptional.Location = new System.Drawing.Point(13, 32);
            this.langRes1.SetLRSable(this.chbOptional, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chbOptional.Name = "chbOptional";
            this.chbOptional.Size = new System.Drawing.Size(71, 16);
            this.chbOptional.TabIndex = 1;
            this.chbOptional.Text = "#Optional";
            // 
            // wzpSource
            // 
            this.wzpSource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wzpSource.AntiAlias = false;
            this.wzpSource.Controls.Add(this.lblImportType);
            this.wzpSource.Controls.Add(this.panel1);
            this.wzpSource.Controls.Add(this.lblSourceFile);
            this.wzpSource.Controls.Add(this.fchSourceFile);
            this.wzpSource.Controls.Add(this.btnBrowseTemplateN);
            this.wzpSource.Location = new System.Drawing.Point(7, 92);
            this.langRes1.SetLRSable(this.wzpSource, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.wzpSource.Name = "wzpSource";
            this.wzpSource.PageDescription = "Select a file to import from and optionaly choose its type";
            this.wzpSource.PageTitle = "Data Source";
            this.wzpSource.Size = new System.Drawing.Size(593, 359);
            this.wzpSource.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpSource.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpSource.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpSource.TabIndex = 0;
            // 
            // lblImportType
            // 
            this.lblImportType.AutoSize = true;
            this.lblImportType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblImportType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblImportType.Location = new System.Drawing.Point(16, 92);
            this.langRes1.SetLRSable(this.lblImportType, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblImportType.Name = "lblImportType";
            this.lblImportType.Size = new System.Drawing.Size(60, 16);
            this.lblImportType.TabIndex = 2;
            this.lblImportType.Text = "#Template:";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.cmbFileType);
            this.panel1.Controls.Add(this.btnBrowseTemplate);
            this.panel1.Location = new System.Drawing.Point(8, 112);
            this.langRes1.SetLRSable(this.panel1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(576, 24);
            this.panel1.TabIndex = 6;
            // 
            // cmbFileType
            // 
            this.cmbFileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFileType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbFileType.FormattingEnabled = true;
            this.cmbFileType.ItemHeight = 15;
            this.cmbFileType.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.cmbFileType, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.cmbFileType.Margin = new System.Windows.Forms.Padding(0);
            this.cmbFileType.Name = "cmbFileType";
            this.cmbFileType.Size = new System.Drawing.Size(552, 21);
            this.cmbFileType.TabIndex = 3;
            // 
            // btnBrowseTemplate
            // 
            this.btnBrowseTemplate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowseTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.None)));
            this.btnBrowseTemplate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowseTemplate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnBrowseTemplate.Location = new System.Drawing.Point(551, 0);
            this.langRes1.SetLRSable(this.btnBrowseTemplate, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnBrowseTemplate.Name = "btnBrowseTemplate";
            this.btnBrowseTemplate.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnBrowseTemplate.Size = new System.Drawing.Size(25, 21);
            this.btnBrowseTemplate.TabIndex = 4;
            this.btnBrowseTemplate.Tag = "!nolrs";
            this.btnBrowseTemplate.Text = "..";
            this.btnBrowseTemplate.Click += new System.EventHandler(this.btnBrowseTemplate_Click);
            // 
            // lblSourceFile
            // 
            this.lblSourceFile.AutoSize = true;
            this.lblSourceFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSourceFile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblSourceFile.Location = new System.Drawing.Point(16, 20);
            this.langRes1.SetLRSable(this.lblSourceFile, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblSourceFile.Name = "lblSourceFile";
            this.lblSourceFile.Size = new System.Drawing.Size(65, 16);
            this.lblSourceFile.TabIndex = 0;
            this.lblSourceFile.Text = "#Source file:";
            // 
            // fchSourceFile
            // 
            this.fchSourceFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fchSourceFile.CheckFileExists = false;
            this.fchSourceFile.CheckPathExists = false;
            this.fchSourceFile.DefaultExt = "";
            this.fchSourceFile.DefaultName = "";
            this.fchSourceFile.Filter = "";
            this.fchSourceFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.fchSourceFile.InitialPath = "";
            this.fchSourceFile.Location = new System.Drawing.Point(8, 40);
            this.langRes1.SetLRSable(this.fchSourceFile, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.fchSourceFile.Name = "fchSourceFile";
            this.fchSourceFile.Path = "";
            this.fchSourceFile.ReadOnly = false;
            this.fchSourceFile.Size = new System.Drawing.Size(576, 25);
            this.fchSourceFile.TabIndex = 1;
            this.fchSourceFile.Tag = "!nolrs";
            this.fchSourceFile.PathChoosed += new System.EventHandler(this.fchSourceFile_PathChoosed);
            // 
            // btnBrowseTemplateN
            // 
            this.btnBrowseTemplateN.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowseTemplateN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.None)));
            this.btnBrowseTemplateN.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowseTemplateN.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnBrowseTemplateN.Location = new System.Drawing.Point(382, 204);
            this.langRes1.SetLRSable(this.btnBrowseTemplateN, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnBrowseTemplateN.Margin = new System.Windows.Forms.Padding(0);
            this.btnBrowseTemplateN.Name = "btnBrowseTemplateN";
            this.btnBrowseTemplateN.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnBrowseTemplateN.Size = new System.Drawing.Size(24, 19);
            this.btnBrowseTemplateN.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBrowseTemplateN.TabIndex = 5;
            this.btnBrowseTemplateN.Tag = "!nolrs";
            this.btnBrowseTemplateN.Text = "..";
            this.btnBrowseTemplateN.Visible = false;
            this.btnBrowseTemplateN.Click += new System.EventHandler(this.btnBrowseTemplateN_Click);
            // 
            // wizzImport
            // 
            this.wizzImport.CancelButtonText = "Cancel";
            this.wizzImport.Cursor = System.Windows.Forms.Cursors.Default;
            this.wizzImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizzImport.FinishButtonTabIndex = 3;
            this.wizzImport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wizzImport.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
            this.wizzImport.FooterStyle.BackColorGradientAngle = 90;
            this.wizzImport.FooterStyle.BorderBottomWidth = 1;
            this.wizzImport.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizzImport.FooterStyle.BorderLeftWidth = 1;
            this.wizzImport.FooterStyle.BorderRightWidth = 1;
            this.wizzImport.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.wizzImport.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
            this.wizzImport.FooterStyle.BorderTopWidth = 1;
            this.wizzImport.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizzImport.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizzImport.FooterStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.wizzImport.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wizzImport.HeaderDescriptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wizzImport.HeaderDescriptionIndent = 16;
            this.wizzImport.HeaderHeight = 80;
            this.wizzImport.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.wizzImport.HeaderStyle.BackColorGradientAngle = 90;
            this.wizzImport.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.wizzImport.HeaderStyle.BorderBottomWidth = 1;
            this.wizzImport.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizzImport.HeaderStyle.BorderLeftWidth = 1;
            this.wizzImport.HeaderStyle.BorderRightWidth = 1;
            this.wizzImport.HeaderStyle.BorderTopWidth = 1;
            this.wizzImport.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizzImport.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizzImport.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.wizzImport.HelpButtonVisible = false;
            this.wizzImport.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.wizzImport.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.wizzImport, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.wizzImport.Name = "wizzImport";
            this.wizzImport.Size = new System.Drawing.Size(607, 509);
            this.wizzImport.TabIndex = 0;
            this.wizzImport.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.wzpSource,
            this.wzpDataset,
            this.wzpColMapping,
            this.wzpProgress});
            this.wizzImport.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.wizzImport_FinishButtonClick);
            this.wizzImport.CancelButtonClick += new System.ComponentModel.CancelEventHandler(this.wizzImport_CancelButtonClick);
            this.wizzImport.WizardPageChanging += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.wizzImport_WizardPageChanging);
            this.wizzImport.WizardPageChanged += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.wizzImport_WizardPageChanged);
            // 
            // wzpProgress
            // 
            this.wzpProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wzpProgress.AntiAlias = false;
            this.wzpProgress.Controls.Add(this.contextMenuBar1);
            this.wzpProgress.Controls.Add(this.prgIMport);
            this.wzpProgress.Controls.Add(this.tivResult);
            this.wzpProgress.Location = new System.Drawing.Point(7, 92);
            this.langRes1.SetLRSable(this.wzpProgress, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.wzpProgress.Name = "wzpProgress";
            this.wzpProgress.PageDescription = "Please wait while importing. Post import results";
            this.wzpProgress.PageTitle = "Import result";
            this.wzpProgress.Size = new System.Drawing.Size(593, 359);
            this.wzpProgress.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpProgress.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpProgress.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpProgress.TabIndex = 0;
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1});
            this.contextMenuBar1.Location = new System.Drawing.Point(264, 200);
            this.langRes1.SetLRSable(this.contextMenuBar1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(104, 25);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.contextMenuBar1.TabIndex = 2;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Tag = "";
            this.contextMenuBar1.Text = "#contextMenuBar1";
            this.contextMenuBar1.WrapItemsDock = true;
            // 
            // buttonItem1
            // 
            this.buttonItem1.AutoExpandOnClick = true;
            this.langRes1.SetLRSable(this.buttonItem1, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biCopyAll,
            this.biSave});
            this.buttonItem1.Tag = "!nolrs";
            this.buttonItem1.Text = "#buttonItem1";
            // 
            // biCopyAll
            // 
            this.biCopyAll.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_CopyDoc;
            this.langRes1.SetLRSable(this.biCopyAll, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.biCopyAll.Name = "biCopyAll";
            this.biCopyAll.Text = "#Copy selected to clipboard";
            this.biCopyAll.Click += new System.EventHandler(this.biCopyAll_Click);
            // 
            // biSave
            // 
            this.biSave.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Save;
            this.langRes1.SetLRSable(this.biSave, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.biSave.Name = "biSave";
            this.biSave.Text = "#Save result";
            this.biSave.Click += new System.EventHandler(this.biSave_Click);
            // 
            // tivResult
            // 
            this.tivResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.contextMenuBar1.SetContextMenuEx(this.tivResult, this.buttonItem1);
            this.tivResult.Location = new System.Drawing.Point(9, 40);
            this.langRes1.SetLRSable(this.tivResult, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.tivResult.Name = "tivResult";
            this.tivResult.Size = new System.Drawing.Size(573, 316);
            this.tivResult.TabIndex = 1;
            // 
            // prgIMport
            // 
            this.prgIMport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.None)));
            this.prgIMport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.prgIMport.Location = new System.Drawing.Point(9, 8);
            this.langRes1.SetLRSable(this.prgIMport, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.prgIMport.Name = "prgIMport";
            this.prgIMport.Size = new System.Drawing.Size(572, 24);
            this.prgIMport.TabIndex = 0;
            // 
            // wzpDataset
            // 
            this.wzpDataset.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wzpDataset.AntiAlias = false;
            this.wzpDataset.BackColor = System.Drawing.Color.Transparent;
            this.wzpDataset.Controls.Add(this.iftDataSelection);
            this.wzpDataset.Location = new System.Drawing.Point(7, 92);
            this.langRes1.SetLRSable(this.wzpDataset, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.wzpDataset.Name = "wzpDataset";
            this.wzpDataset.PageDescription = "Choose a separator and define data region";
            this.wzpDataset.PageTitle = "Valid data selection";
            this.wzpDataset.Size = new System.Drawing.Size(593, 359);
            this.wzpDataset.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpDataset.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpDataset.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpDataset.TabIndex = 11;
            // 
            // iftDataSelection
            // 
            this.iftDataSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.iftDataSelection.BackColor = System.Drawing.Color.Transparent;
            this.iftDataSelection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.iftDataSelection.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.iftDataSelection, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.iftDataSelection.Name = "iftDataSelection";
            this.iftDataSelection.Size = new System.Drawing.Size(593, 370);
            this.iftDataSelection.TabIndex = 0;
            this.iftDataSelection.VisibleChanged += new System.EventHandler(this.iftDataSelection_VisibleChanged);
            // 
            // wzpDataSetBndl
            // 
            this.wzpDataSetBndl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wzpDataSetBndl.AntiAlias = false;
            this.wzpDataSetBndl.BackColor = System.Drawing.Color.Transparent;
            this.wzpDataSetBndl.Controls.Add(this.iftDataSelectionBndl);
            this.wzpDataSetBndl.Location = new System.Drawing.Point(7, 72);
            this.langRes1.SetLRSable(this.wzpDataSetBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.wzpDataSetBndl.Name = "wzpDataSetBndl";
            this.wzpDataSetBndl.PageDescription = "Choose a separator and define data region";
            this.wzpDataSetBndl.PageTitle = "Valid data selection";
            this.wzpDataSetBndl.Size = new System.Drawing.Size(593, 271);
            this.wzpDataSetBndl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpDataSetBndl.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpDataSetBndl.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpDataSetBndl.TabIndex = 0;
            // 
            // iftDataSelectionBndl
            // 
            this.iftDataSelectionBndl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.iftDataSelectionBndl.BackColor = System.Drawing.Color.Transparent;
            this.iftDataSelectionBndl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.iftDataSelectionBndl.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.iftDataSelectionBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.iftDataSelectionBndl.Name = "iftDataSelectionBndl";
            this.iftDataSelectionBndl.Size = new System.Drawing.Size(593, 271);
            this.iftDataSelectionBndl.TabIndex = 1;
            this.iftDataSelectionBndl.VisibleChanged += new System.EventHandler(this.iftDataSelectionBndl_VisibleChanged);
            // 
            // wzpColMappingBndl
            // 
            this.wzpColMappingBndl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wzpColMappingBndl.AntiAlias = false;
            this.wzpColMappingBndl.BackColor = System.Drawing.Color.Transparent;
            this.wzpColMappingBndl.Controls.Add(this.chbRapidBndl);
            this.wzpColMappingBndl.Controls.Add(this.chbCaseSensitiveBndl);
            this.wzpColMappingBndl.Controls.Add(this.grpOptionsBndl);
            this.wzpColMappingBndl.Controls.Add(this.grpAttachedpartsBndl);
            this.wzpColMappingBndl.Controls.Add(this.grpDataSourceBndl);
            this.wzpColMappingBndl.Controls.Add(this.llbSaveTemplateBndl);
            this.wzpColMappingBndl.Location = new System.Drawing.Point(7, 72);
            this.langRes1.SetLRSable(this.wzpColMappingBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.wzpColMappingBndl.Name = "wzpColMappingBndl";
            this.wzpColMappingBndl.PageDescription = "< Wizard step description >";
            this.wzpColMappingBndl.PageTitle = "< Wizard step title >";
            this.wzpColMappingBndl.Size = new System.Drawing.Size(593, 271);
            this.wzpColMappingBndl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpColMappingBndl.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpColMappingBndl.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpColMappingBndl.TabIndex = 0;
            // 
            // chbRapidBndl
            // 
            this.chbRapidBndl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.None)));
            this.chbRapidBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbRapidBndl.Enabled = false;
            this.chbRapidBndl.FocusCuesEnabled = false;
            this.chbRapidBndl.Location = new System.Drawing.Point(17, 255);
            this.langRes1.SetLRSable(this.chbRapidBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chbRapidBndl.Name = "chbRapidBndl";
            this.chbRapidBndl.Size = new System.Drawing.Size(173, 16);
            this.chbRapidBndl.TabIndex = 12;
            this.chbRapidBndl.Text = "#Use Rapid Prototypes";
            // 
            // chbCaseSensitiveBndl
            // 
            this.chbCaseSensitiveBndl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.None)));
            this.chbCaseSensitiveBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCaseSensitiveBndl.Enabled = false;
            this.chbCaseSensitiveBndl.FocusCuesEnabled = false;
            this.chbCaseSensitiveBndl.Location = new System.Drawing.Point(201, 255);
            this.langRes1.SetLRSable(this.chbCaseSensitiveBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chbCaseSensitiveBndl.Name = "chbCaseSensitiveBndl";
            this.chbCaseSensitiveBndl.Size = new System.Drawing.Size(220, 16);
            this.chbCaseSensitiveBndl.TabIndex = 11;
            this.chbCaseSensitiveBndl.Text = "#Case Sensitive Names";
            // 
            // grpOptionsBndl
            // 
            this.grpOptionsBndl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpOptionsBndl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpOptionsBndl.Controls.Add(this.chbHighestBndl);
            this.grpOptionsBndl.Controls.Add(this.chbDeleteNLBndl);
            this.grpOptionsBndl.Controls.Add(this.rbUpdateBndl);
            this.grpOptionsBndl.Controls.Add(this.chbUpdateChangedBndl);
            this.grpOptionsBndl.Controls.Add(this.rbDeleteAllBndl);
            this.grpOptionsBndl.DrawTitleBox = false;
            this.grpOptionsBndl.Location = new System.Drawing.Point(3, 156);
            this.langRes1.SetLRSable(this.grpOptionsBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grpOptionsBndl.Name = "grpOptionsBndl";
            this.grpOptionsBndl.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grpOptionsBndl.Size = new System.Drawing.Size(418, 93);
            this.grpOptionsBndl.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpOptionsBndl.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpOptionsBndl.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptionsBndl.Style.BorderBottomWidth = 1;
            this.grpOptionsBndl.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpOptionsBndl.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptionsBndl.Style.BorderLeftWidth = 1;
            this.grpOptionsBndl.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptionsBndl.Style.BorderRightWidth = 1;
            this.grpOptionsBndl.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptionsBndl.Style.BorderTopWidth = 1;
            this.grpOptionsBndl.Style.CornerDiameter = 4;
            this.grpOptionsBndl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpOptionsBndl.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpOptionsBndl.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpOptionsBndl.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpOptionsBndl.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpOptionsBndl.TabIndex = 8;
            this.grpOptionsBndl.Text = "#Import actions";
            // 
            // chbHighestBndl
            // 
            this.chbHighestBndl.AutoSize = true;
            this.chbHighestBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbHighestBndl.Enabled = false;
            this.chbHighestBndl.FocusCuesEnabled = false;
            this.chbHighestBndl.Location = new System.Drawing.Point(197, 52);
            this.langRes1.SetLRSable(this.chbHighestBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chbHighestBndl.Name = "chbHighestBndl";
            this.chbHighestBndl.Size = new System.Drawing.Size(188, 15);
            this.chbHighestBndl.TabIndex = 4;
            this.chbHighestBndl.Text = "#Check the highest library version";
            // 
            // chbDeleteNLBndl
            // 
            this.chbDeleteNLBndl.AutoSize = true;
            this.chbDeleteNLBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDeleteNLBndl.FocusCuesEnabled = false;
            this.chbDeleteNLBndl.Location = new System.Drawing.Point(197, 8);
            this.langRes1.SetLRSable(this.chbDeleteNLBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chbDeleteNLBndl.Name = "chbDeleteNLBndl";
            this.chbDeleteNLBndl.Size = new System.Drawing.Size(136, 15);
            this.chbDeleteNLBndl.TabIndex = 2;
            this.chbDeleteNLBndl.Text = "#Delete items not in list";
            // 
            // rbUpdateBndl
            // 
            this.rbUpdateBndl.AutoSize = true;
            this.rbUpdateBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbUpdateBndl.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbUpdateBndl.Checked = true;
            this.rbUpdateBndl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbUpdateBndl.CheckValue = "Y";
            this.rbUpdateBndl.Enabled = false;
            this.rbUpdateBndl.Location = new System.Drawing.Point(13, 7);
            this.langRes1.SetLRSable(this.rbUpdateBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rbUpdateBndl.Name = "rbUpdateBndl";
            this.rbUpdateBndl.Size = new System.Drawing.Size(104, 15);
            this.rbUpdateBndl.TabIndex = 0;
            this.rbUpdateBndl.Text = "#Update existing";
            // 
            // chbUpdateChangedBndl
            // 
            this.chbUpdateChangedBndl.AutoSize = true;
            this.chbUpdateChangedBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbUpdateChangedBndl.FocusCuesEnabled = false;
            this.chbUpdateChangedBndl.Location = new System.Drawing.Point(197, 30);
            this.langRes1.SetLRSable(this.chbUpdateChangedBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chbUpdateChangedBndl.Name = "chbUpdateChangedBndl";
            this.chbUpdateChangedBndl.Size = new System.Drawing.Size(138, 15);
            this.chbUpdateChangedBndl.TabIndex = 3;
            this.chbUpdateChangedBndl.Text = "#Update changed items";
            // 
            // rbDeleteAllBndl
            // 
            this.rbDeleteAllBndl.AutoSize = true;
            this.rbDeleteAllBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbDeleteAllBndl.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbDeleteAllBndl.Enabled = false;
            this.rbDeleteAllBndl.Location = new System.Drawing.Point(13, 30);
            this.langRes1.SetLRSable(this.rbDeleteAllBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rbDeleteAllBndl.Name = "rbDeleteAllBndl";
            this.rbDeleteAllBndl.Size = new System.Drawing.Size(137, 15);
            this.rbDeleteAllBndl.TabIndex = 1;
            this.rbDeleteAllBndl.Text = "#Clear all before import";
            // 
            // grpAttachedpartsBndl
            // 
            this.grpAttachedpartsBndl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.grpAttachedpartsBndl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpAttachedpartsBndl.Controls.Add(this.chbMandatoryBndl);
            this.grpAttachedpartsBndl.Controls.Add(this.chbOptionalBndl);
            this.grpAttachedpartsBndl.DrawTitleBox = false;
            this.grpAttachedpartsBndl.Location = new System.Drawing.Point(427, 156);
            this.langRes1.SetLRSable(this.grpAttachedpartsBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grpAttachedpartsBndl.Name = "grpAttachedpartsBndl";
            this.grpAttachedpartsBndl.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grpAttachedpartsBndl.Size = new System.Drawing.Size(155, 93);
            this.grpAttachedpartsBndl.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpAttachedpartsBndl.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpAttachedpartsBndl.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAttachedpartsBndl.Style.BorderBottomWidth = 1;
            this.grpAttachedpartsBndl.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpAttachedpartsBndl.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAttachedpartsBndl.Style.BorderLeftWidth = 1;
            this.grpAttachedpartsBndl.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAttachedpartsBndl.Style.BorderRightWidth = 1;
            this.grpAttachedpartsBndl.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAttachedpartsBndl.Style.BorderTopWidth = 1;
            this.grpAttachedpartsBndl.Style.CornerDiameter = 4;
            this.grpAttachedpartsBndl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpAttachedpartsBndl.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpAttachedpartsBndl.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpAttachedpartsBndl.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpAttachedpartsBndl.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpAttachedpartsBndl.TabIndex = 9;
            this.grpAttachedpartsBndl.Text = "#Add attached parts";
            // 
            // chbMandatoryBndl
            // 
            this.chbMandatoryBndl.AutoSize = true;
            this.chbMandatoryBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbMandatoryBndl.Checked = true;
            this.chbMandatoryBndl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbMandatoryBndl.CheckValue = "Y";
            this.chbMandatoryBndl.Enabled = false;
            this.chbMandatoryBndl.FocusCuesEnabled = false;
            this.chbMandatoryBndl.Location = new System.Drawing.Point(13, 8);
            this.langRes1.SetLRSable(this.chbMandatoryBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chbMandatoryBndl.Name = "chbMandatoryBndl";
            this.chbMandatoryBndl.Size = new System.Drawing.Size(81, 15);
            this.chbMandatoryBndl.TabIndex = 0;
            this.chbMandatoryBndl.Text = "#Mandatory";
            // 
            // chbOptionalBndl
            // 
            this.chbOptionalBndl.AutoSize = true;
            this.chbOptionalBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbOptionalBndl.Enabled = false;
            this.chbOptionalBndl.FocusCuesEnabled = false;
            this.chbOptionalBndl.Location = new System.Drawing.Point(13, 32);
            this.langRes1.SetLRSable(this.chbOptionalBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chbOptionalBndl.Name = "chbOptionalBndl";
            this.chbOptionalBndl.Size = new System.Drawing.Size(70, 15);
            this.chbOptionalBndl.TabIndex = 1;
            this.chbOptionalBndl.Text = "#Optional";
            // 
            // grpDataSourceBndl
            // 
            this.grpDataSourceBndl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDataSourceBndl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpDataSourceBndl.Controls.Add(this.colMapBndl);
            this.grpDataSourceBndl.DrawTitleBox = false;
            this.grpDataSourceBndl.Location = new System.Drawing.Point(4, 3);
            this.langRes1.SetLRSable(this.grpDataSourceBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grpDataSourceBndl.Name = "grpDataSourceBndl";
            this.grpDataSourceBndl.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grpDataSourceBndl.Size = new System.Drawing.Size(576, 149);
            this.grpDataSourceBndl.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpDataSourceBndl.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpDataSourceBndl.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDataSourceBndl.Style.BorderBottomWidth = 1;
            this.grpDataSourceBndl.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpDataSourceBndl.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDataSourceBndl.Style.BorderLeftWidth = 1;
            this.grpDataSourceBndl.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDataSourceBndl.Style.BorderRightWidth = 1;
            this.grpDataSourceBndl.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDataSourceBndl.Style.BorderTopWidth = 1;
            this.grpDataSourceBndl.Style.CornerDiameter = 4;
            this.grpDataSourceBndl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDataSourceBndl.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpDataSourceBndl.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpDataSourceBndl.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDataSourceBndl.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDataSourceBndl.TabIndex = 4;
            this.grpDataSourceBndl.Text = "#Datasource";
            // 
            // colMapBndl
            // 
            this.colMapBndl.AllowDeselect = true;
            this.colMapBndl.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.colMapBndl.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.colMapBndl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.colMapBndl.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.colMapBndl.ColumnInfo = "2,1,0,0,0,90,Columns:0{Width:20;AllowResizing:False;}\t";
            this.colMapBndl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colMapBndl.ExtendLastCol = true;
            this.colMapBndl.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.colMapBndl.Location = new System.Drawing.Point(10, 2);
            this.langRes1.SetLRSable(this.colMapBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.colMapBndl.Name = "colMapBndl";
            this.colMapBndl.Rows.Count = 2;
            this.colMapBndl.Rows.DefaultSize = 18;
            this.colMapBndl.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.colMapBndl.Size = new System.Drawing.Size(564, 145);
            this.colMapBndl.StyleInfo = resources.GetString("colMapBndl.StyleInfo");
            this.colMapBndl.TabIndex = 0;
            // 
            // llbSaveTemplateBndl
            // 
            this.llbSaveTemplateBndl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.None)));
            this.llbSaveTemplateBndl.AutoRight = false;
            this.llbSaveTemplateBndl.AutoSize = true;
            this.llbSaveTemplateBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.llbSaveTemplateBndl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.llbSaveTemplateBndl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.llbSaveTemplateBndl.ForeColor = System.Drawing.SystemColors.WindowText;
            this.llbSaveTemplateBndl.Location = new System.Drawing.Point(441, 256);
            this.langRes1.SetLRSable(this.llbSaveTemplateBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.llbSaveTemplateBndl.Name = "llbSaveTemplateBndl";
            this.llbSaveTemplateBndl.TabIndex = 7;
            this.llbSaveTemplateBndl.Text = "#Save settings as template";
            this.llbSaveTemplateBndl.Click += new System.EventHandler(this.llbSaveTemplate_LinkClicked);
            // 
            // helpProvider1
            // 
            this.langRes1.SetLRSable(this.helpProvider1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // imlIcons
            // 
            this.imlIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlIcons.ImageStream")));
            this.langRes1.SetLRSable(this.imlIcons, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.imlIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imlIcons.Images.SetKeyName(0, "48_ImportWires.ico");
            this.imlIcons.Images.SetKeyName(1, "48_ImportConnectors.ico");
            this.imlIcons.Images.SetKeyName(2, "48_ImportConnectorNames.ico");
            this.imlIcons.Images.SetKeyName(3, "48_ImportBundles.ico");
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "frmImportWizard";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // WizardBaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(607, 509);
            this.Controls.Add(this.wizzImport);
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "WizardBaseForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.Text = "#Form1";
            this.wzpColMapping.ResumeLayout(false);
            this.wzpColMapping.PerformLayout();
            this.grpDatasource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.colMap)).EndInit();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.grpAttachedparts.ResumeLayout(false);
            this.grpAttachedparts.PerformLayout();
            this.wzpSource.ResumeLayout(false);
            this.wzpSource.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.wizzImport.ResumeLayout(false);
            this.wzpProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.wzpDataset.ResumeLayout(false);
            this.wzpDataSetBndl.ResumeLayout(false);
            this.wzpColMappingBndl.ResumeLayout(false);
            this.wzpColMappingBndl.PerformLayout();
            this.grpOptionsBndl.ResumeLayout(false);
            this.grpOptionsBndl.PerformLayout();
            this.grpAttachedpartsBndl.ResumeLayout(false);
            this.grpAttachedpartsBndl.PerformLayout();
            this.grpDataSourceBndl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.colMapBndl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private QUADATO.Harness.Primitives.StdControls.LabelStd lblSourceFile;
		private QUADATO.Harness.AppCore.Import.TaskItemView tivResult;
		private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpDatasource;
		private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpOptions;
		protected QUADATO.Harness.AppCore.Import.flexColMap colMap;
		protected QUADATO.Harness.AppCore.ActuatorControls.ImportFileToTable iftDataSelection;
		private DevComponents.DotNetBar.Controls.ProgressBarX prgIMport;	
		
		private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
		private DevComponents.DotNetBar.ButtonItem buttonItem1;
		private DevComponents.DotNetBar.ButtonItem biCopyAll;
		private DevComponents.DotNetBar.ButtonItem biSave;
		private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpDataSourceBndl;
		protected QUADATO.Harness.AppCore.Import.flexColMap colMapBndl;
		protected QUADATO.Harness.AppCore.ActuatorControls.ImportFileToTable iftDataSelectionBndl;
		protected QUADATO.Harness.Primitives.Browsers.FileChooser fchSourceFile;
		private string _lrs_importSuccFail = QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["import_succfail", "import_succfail"];
		private System.Windows.Forms.ImageList imlIcons;
		protected QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
		private QUADATO.Harness.Primitives.StdControls.ButtonStd btnBrowseTemplateN;
		private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpAttachedparts;
		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbMandatory;
		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbOptional;
		private System.Windows.Forms.Panel panel1;
		private DevComponents.DotNetBar.Wizard wizard;
		private DevComponents.DotNetBar.Wizard wizard1;
		private QUADATO.Harness.Core.FlexHelpProvider helpProvider1;
		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbHighest;
		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbDeleteNL;		
		private QUADATO.Harness.Primitives.StdControls.LabelStd lblImportType;
		private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbDeleteAll;
		private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbUpdate;
		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbUpdateChanged;
		private DevComponents.DotNetBar.Wizard wizzImport;
		private DevComponents.DotNetBar.WizardPage wzpSource;
		private DevComponents.DotNetBar.WizardPage wzpProgress;
		private DevComponents.DotNetBar.WizardPage wzpDataset;
		private DevComponents.DotNetBar.WizardPage wzpColMapping;
		private DevComponents.DotNetBar.WizardPage wzpDataSetBndl;
		private DevComponents.DotNetBar.WizardPage wzpColMappingBndl;
		private QUADATO.Harness.Primitives.StdControls.LabelLinkStd llbSaveTemplate;
		private QUADATO.Harness.Primitives.StdControls.LabelLinkStd llbSaveTemplateBndl;
		private QUADATO.Harness.Primitives.StdControls.ComboBoxStd cmbFileType;
		private DevComponents.DotNetBar.ButtonX btnBrowseTemplate;
		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbRapid;
		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbCaseSensitive;
		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbRapidBndl;
		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbCaseSensitiveBndl;
		private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpOptionsBndl;
		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbHighestBndl;
		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbDeleteNLBndl;
		private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbUpdateBndl;
		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbUpdateChangedBndl;
		private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbDeleteAllBndl;
		private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpAttachedpartsBndl;
		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbMandatoryBndl;
		private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbOptionalBndl;
	}
}
