using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Designer.Forms
{
    /// <summary>
    /// Wizard for updating of library components.
    /// </summary>
    public class UpdateLibraryComponentsWizard : QUADATO.Harness.Primitives.Forms.FlexForm
    {
        /// <summary>
        /// Command, that calls this Wizard
        /// </summary>
        protected Commands.CmdD3DUpdateLibraryComponentsWizard _wizardCmd;
        /// <summary>
        /// Designer
        /// </summary>
        protected ProjectCore.FlexDesigner _designer;
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Wizard wizUpdateLibraryComponentsWizard;
        private DevComponents.DotNetBar.WizardPage wizardPage0;
        private DevComponents.DotNetBar.WizardPage wizardPage1;
        private Core.FlexHelpProvider helpProvider1;
        private Common.LrsSystem.LangRes langRes1;
        private DevComponents.DotNetBar.Controls.ListViewEx lvItemsForReplace;
        private System.Windows.Forms.ColumnHeader colOccName;
        private System.Windows.Forms.ColumnHeader colLibName;
        private System.Windows.Forms.ColumnHeader colActualVersion;
        private System.Windows.Forms.ColumnHeader colHighestVersion;
        private DevComponents.DotNetBar.Controls.ListViewEx lvFinishedCommands;
        private System.Windows.Forms.ColumnHeader colName1;
        private System.Windows.Forms.ColumnHeader colLibName1;
        private System.Windows.Forms.ColumnHeader colActualVersion1;
        private System.Windows.Forms.ColumnHeader colHighestVersion1;
        private Primitives.StdControls.RadioButtonStd rbUseRevision;
        private Primitives.StdControls.RadioButtonStd rbUseVersion;
        private Primitives.StdControls.LabelStd lblUpdatePartsBasedOn;

        /// <summary>
        /// Wizard for updating of library components.
        /// </summary>
        public UpdateLibraryComponentsWizard()
        {
            InitializeComponent();

            Primitives.Utils.ControlUtils.SetWizardTo2007(this.wizUpdateLibraryComponentsWizard);
        }

        /// <summary>
        /// Wizard for updating of library components.
        /// </summary>
        /// <param name="wizardCmd"></param>
        /// <param name="designer"></param>
        public UpdateLibraryComponentsWizard(Commands.CmdD3DUpdateLibraryComponentsWizard wizardCmd, ProjectCore.FlexDesigner designer)
            : this()
        {
            this._wizardCmd = wizardCmd;
            this._designer = designer;

            Initialize();
        }

        /// <summary>
        /// Loads the parts to be replaced according to the selected update mode
        /// and passes that mode to the command.
        /// </summary>
        private void Initialize()
        {
            LoadDataPage0(Actuator.Commands.Designer.CmdD3DUpdateLibraryComponents.GetPartsForReplace(this._designer, this.rbUseVersion.Checked));
            // konfigurovani default zobrazeni highets version
            if (_wizardCmd != null)
                _wizardCmd.HighestVersion = rbUseVersion.Checked;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            this.wizUpdateLibraryComponentsWizard.NextButtonText = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "wizRun", "wizRun"];
            this.wizUpdateLibraryComponentsWizard.CancelButtonText = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "wizCancel", "wizCancel"];

            this.wizardPage0.PageDescription = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "wizPDescUpdateLibraryComponentsWizard0", "wizPDescUpdateLibraryComponentsWizard0"];
            this.wizardPage0.PageTitle = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "wizPTitUpdateLibraryComponentsWizard0", "wizPTitUpdateLibraryComponentsWizard0"];

            this.wizardPage1.PageDescription = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "wizPDescUpdateLibraryComponentsWizard1", "wizPDescUpdateLibraryComponentsWizard1"];
            this.wizardPage1.PageTitle = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "wizPTitUpdateLibraryComponentsWizard1", "wizPTitUpdateLibraryComponentsWizard1"];

            this.lvFinishedCommands.Columns[0].Text = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "Occurrence", "Occurrence"];
            this.lvFinishedCommands.Columns[1].Text = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "Part", "Part"];
            this.lvFinishedCommands.Columns[2].Text = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "UsedVersion", "Used version"];
            this.lvFinishedCommands.Columns[3].Text = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "LibraryVersion", "Library version"];

            this.lvItemsForReplace.Columns[0].Text = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "Occurrence", "Occurrence"];
            this.lvItemsForReplace.Columns[1].Text = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "Part", "Part"];
            this.lvItemsForReplace.Columns[2].Text = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "UsedVersion", "Used version"];
            this.lvItemsForReplace.Columns[3].Text = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "LibraryVersion", "Library version"];

            this.rbUseVersion.Text = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "ChangedVersion", "Changed version (1.x or x.1)"];
            this.rbUseRevision.Text = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "ChangedRevision", "Changed revision (1.0.x)"];
            this.lblUpdatePartsBasedOn.Text = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "UpdatePartsBasedOn", "Update parts based on:"];

            wizUpdateLibraryComponentsWizard.HeaderImageSize = new global::System.Drawing.Size(48, 48);

            // Loads the actual saved for size and location of form.            
            if (!DesignMode)
                Primitives.Utils.UIFormSet.LoadForm(this.GetType().Name.ToString(), this);
        }

        /// <summary>
        /// Adds an item to the messages for replaced items
        /// </summary>
        /// <param name="partToBeReplacedPartName"> Designation </param>
        /// <param name="partToBeReplacedLibName"> Old item number that has been replaced  </param>
        /// <param name="partToBeReplacedGuidVer"> Original item version </param>
        /// <param name="partForReplaceGuidVer"> Replacement item version </param>
        /// <param name="replaceResult"> Replacement result </param>
        /// <param name="comment"> Comment on the result </param>
        public void AddMessageItem(string partToBeReplacedPartName, string partToBeReplacedLibName, Core.Common.GUIDVerClass partToBeReplacedGuidVer, Core.Common.GUIDVerClass partForReplaceGuidVer, bool replaceResult, string comment)
        {
            System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(partToBeReplacedPartName);
            item.UseItemStyleForSubItems = true;
            item.SubItems.Add(partToBeReplacedLibName);
            item.SubItems.Add(
                Core.Props.VersionPropGenerator.ToVersion(partToBeReplacedGuidVer.Version).ToString());
            item.SubItems.Add(
                Core.Props.VersionPropGenerator.ToVersion(partForReplaceGuidVer.Version).ToString());

            // Nahrada se neprovedla
            if (replaceResult == false)
            {
                item.ForeColor = System.Drawing.Color.Red;
                item.Font = new System.Drawing.Font(item.Font, System.Drawing.FontStyle.Strikeout);

                foreach (System.Windows.Forms.ListViewItem.ListViewSubItem subItem in item.SubItems)
                {
                    subItem.Font = new System.Drawing.Font(item.Font, System.Drawing.FontStyle.Strikeout);
                    subItem.ForeColor = System.Drawing.Color.Red;
                }
            }

            this.lvFinishedCommands.Items.Add(item);

            item.EnsureVisible();

            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Loads the data, to be shown in the first list box
        /// Occurrence, library part, used item version, library item version.
        /// </summary>
        /// <param name="data"> Occurrences with items that need to be updated </param>
        protected void LoadDataPage0(Dictionary<ProjectCore.Occurrences.BaseOccurrence, Core.Common.GUIDVerClass> data)
        {
            this.lvItemsForReplace.Items.Clear();

            foreach (KeyValuePair<ProjectCore.Occurrences.BaseOccurrence, Core.Common.GUIDVerClass> occurrenceVer in data)
            {
                if (occurrenceVer.Key == null || occurrenceVer.Key.GetLibEntity() == null)
                    continue;

                System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(occurrenceVer.Key.Name);
                item.Checked = true;
                item.Tag = occurrenceVer;
                item.SubItems.Add(occurrenceVer.Key.GetLibEntity().PartNumber);
                item.SubItems.Add(
                    Core.Props.VersionPropGenerator.ToVersion(occurrenceVer.Key.GetLibEntity().Version.ValueHolder.NumVal).ToString());
                item.SubItems.Add(
                    Core.Props.VersionPropGenerator.ToVersion(occurrenceVer.Value.Version).ToString());

                this.lvItemsForReplace.Items.Add(item);
            }

            System.Windows.Forms.Application.DoEvents();
        }

        private void wizard1_WizardPageChanged(object sender, DevComponents.DotNetBar.WizardPageChangeEventArgs e)
        {
            if (e.NewPage == this.wizardPage1)
            {
                this.wizUpdateLibraryComponentsWizard.FinishButtonText = Common.Singleton<Common.LrsSystem.LRS>.Instance["Designer", "wizFinish", "wizFinish"];

                this.wizardPage1.FinishButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
                this.wizardPage1.BackButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;
                this.wizardPage1.CancelButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;
                this.wizardPage1.NextButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;

                this.wizardPage1.NextButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;

                System.Windows.Forms.Application.DoEvents();

                StartRePlace();

                this.wizardPage1.FinishButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.Auto;
                this.wizardPage1.CancelButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;
            }
        }

        /// <summary>
        /// Starts replacement of parts 
        /// </summary>
        private void StartRePlace()
        {
            Dictionary<ProjectCore.Occurrences.BaseOccurrence, Core.Common.GUIDVerClass> partsForReplace = new Dictionary<ProjectCore.Occurrences.BaseOccurrence, Core.Common.GUIDVerClass>();

            foreach (System.Windows.Forms.ListViewItem item in this.lvItemsForReplace.Items)
            {
                if (item.Checked)
                    partsForReplace.Add(((KeyValuePair<ProjectCore.Occurrences.BaseOccurrence, Core.Common.GUIDVerClass>)item.Tag).Key, ((KeyValuePair<ProjectCore.Occurrences.BaseOccurrence, Core.Common.GUIDVerClass>)item.Tag).Value);
            }

            this._wizardCmd.PartsForReplace = partsForReplace;

            this._wizardCmd.StartReplace();
        }

        private void wizard1_FinishButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this._designer = null;
            this._wizardCmd = null;

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void wizard1_CancelButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void rbUserVersion_CheckedChanged(object sender, EventArgs e)
        {
            Initialize();
        }

        private void lvItemsForReplace_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control == true && e.KeyCode == System.Windows.Forms.Keys.A)
                foreach (System.Windows.Forms.ListViewItem item in this.lvItemsForReplace.Items)
                    item.Selected = true;
        }


        /// <summary>
        /// Saves all form values.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            Primitives.Utils.UIFormSet.SaveForm(this.GetType().Name.ToString(), this);

            base.OnClosed(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this._wizardCmd = null;
            this._designer = null;

            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code Generated by the Windows Form Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizUpdateLibraryComponentsWizard = new DevComponents.DotNetBar.Wizard();
            this.wizardPage0 = new DevComponents.DotNetBar.WizardPage();
            this.lblUpdatePartsBasedOn = new Primitives.StdControls.LabelStd();
            this.rbUseRevision = new Primitives.StdControls.RadioButtonStd();
            this.rbUseVersion = new Primitives.StdControls.RadioButtonStd();
            this.lvItemsForReplace = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colOccName = new System.Windows.Forms.ColumnHeader();
            this.colLibName = new System.Windows.Forms.ColumnHeader();
            this.colActualVersion = new System.Windows.Forms.ColumnHeader();
            this.colHighestVersion = new System.Windows.Forms.ColumnHeader();
            this.wizardPage1 = new DevComponents.DotNetBar.WizardPage();
            this.lvFinishedCommands = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colName1 = new System.Windows.Forms.ColumnHeader();
            this.colLibName1 = new System.Windows.Forms.ColumnHeader();
            this.colActualVersion1 = new System.Windows.Forms.ColumnHeader();
            this.colHighestVersion1 = new System.Windows.Forms.ColumnHeader();
            this.helpProvider1 = new Core.FlexHelpProvider();
            this.langRes1 = new Common.LrsSystem.LangRes(this.components);
            this.wizUpdateLibraryComponentsWizard.SuspendLayout();
            this.wizardPage0.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.langRes1).BeginInit();
            this.SuspendLayout();
            // 
            // wizUpdateLibraryComponentsWizard
            // 
            this.wizUpdateLibraryComponentsWizard.CancelButtonText = "Cancel";
            this.wizUpdateLibraryComponentsWizard.Cursor = System.Windows.Forms.Cursors.Default;
            this.wizUpdateLibraryComponentsWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizUpdateLibraryComponentsWizard.FinishButtonTabIndex = 3;
            this.wizUpdateLibraryComponentsWizard.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            // 
            // 
            // 
            this.wizUpdateLibraryComponentsWizard.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
            this.wizUpdateLibraryComponentsWizard.FooterStyle.BackColorGradientAngle = 90;
            this.wizUpdateLibraryComponentsWizard.FooterStyle.BorderBottomWidth = 1;
            this.wizUpdateLibraryComponentsWizard.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizUpdateLibraryComponentsWizard.FooterStyle.BorderLeftWidth = 1;
            this.wizUpdateLibraryComponentsWizard.FooterStyle.BorderRightWidth = 1;
            this.wizUpdateLibraryComponentsWizard.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.wizUpdateLibraryComponentsWizard.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
            this.wizUpdateLibraryComponentsWizard.FooterStyle.BorderTopWidth = 1;
            this.wizUpdateLibraryComponentsWizard.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizUpdateLibraryComponentsWizard.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizUpdateLibraryComponentsWizard.FooterStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            // 
            // 
            // 
            this.wizUpdateLibraryComponentsWizard.HeaderCaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wizUpdateLibraryComponentsWizard.HeaderDescriptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wizUpdateLibraryComponentsWizard.HeaderDescriptionIndent = 16;
            this.wizUpdateLibraryComponentsWizard.HeaderImageVisible = false;
            // 
            // 
            // 
            this.wizUpdateLibraryComponentsWizard.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.wizUpdateLibraryComponentsWizard.HeaderStyle.BackColorGradientAngle = 90;
            this.wizUpdateLibraryComponentsWizard.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.wizUpdateLibraryComponentsWizard.HeaderStyle.BorderBottomWidth = 1;
            this.wizUpdateLibraryComponentsWizard.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizUpdateLibraryComponentsWizard.HeaderStyle.BorderLeftWidth = 1;
            this.wizUpdateLibraryComponentsWizard.HeaderStyle.BorderRightWidth = 1;
            this.wizUpdateLibraryComponentsWizard.HeaderStyle.BorderTopWidth = 1;
            this.wizUpdateLibraryComponentsWizard.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizUpdateLibraryComponentsWizard.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizUpdateLibraryComponentsWizard.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.wizUpdateLibraryComponentsWizard.HelpButtonTabStop = false;
            this.wizUpdateLibraryComponentsWizard.HelpButtonVisible = false;
            this.wizUpdateLibraryComponentsWizard.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.wizUpdateLibraryComponentsWizard.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.wizUpdateLibraryComponentsWizard, Common.LrsSystem.LRSOption.Ignore);
            this.wizUpdateLibraryComponentsWizard.Name = "wizUpdateLibraryComponentsWizard";
            this.wizUpdateLibraryComponentsWizard.NextButtonText = "!Run";
            this.wizUpdateLibraryComponentsWizard.Size = new System.Drawing.Size(616, 445);
            this.wizUpdateLibraryComponentsWizard.TabIndex = 0;
            this.wizUpdateLibraryComponentsWizard.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] { this.wizardPage0, this.wizardPage1 });
            this.wizUpdateLibraryComponentsWizard.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.wizard1_FinishButtonClick);
            this.wizUpdateLibraryComponentsWizard.CancelButtonClick += new System.ComponentModel.CancelEventHandler(this.wizard1_CancelButtonClick);
            this.wizUpdateLibraryComponentsWizard.WizardPageChanged += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.wizard1_WizardPageChanged);
            // 
            // wizardPage0
            // 
            this.wizardPage0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.wizardPage0.AntiAlias = false;
            this.wizardPage0.BackButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wizardPage0.BackButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wizardPage0.Controls.Add(this.lblUpdatePartsBasedOn);
            this.wizardPage0.Controls.Add(this.rbUseRevision);
            this.wizardPage0.Controls.Add(this.rbUseVersion);
            this.wizardPage0.Controls.Add(this.lvItemsForReplace);
            this.wizardPage0.Location = new System.Drawing.Point(7, 72);
            this.langRes1.SetLRSable(this.wizardPage0, Common.LrsSystem.LRSOption.Translate);
            this.wizardPage0.Name = "wizardPage0";
            this.wizardPage0.PageDescription = "page0";
            this.wizardPage0.PageTitle = "Page0 title";
            this.wizardPage0.Size = new System.Drawing.Size(602, 315);
            // 
            // 
            // 
            this.wizardPage0.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage0.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage0.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage0.TabIndex = 12;
            // 
            // lblUpdatePartsBasedOn
            // 
            this.lblUpdatePartsBasedOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUpdatePartsBasedOn.AutoSize = true;
            // 
            // 
            // 
            this.lblUpdatePartsBasedOn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUpdatePartsBasedOn.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblUpdatePartsBasedOn.IsControlInvalid = false;
            this.lblUpdatePartsBasedOn.Location = new System.Drawing.Point(7, 277);
            this.langRes1.SetLRSable(this.lblUpdatePartsBasedOn, Common.LrsSystem.LRSOption.Ignore);
            this.lblUpdatePartsBasedOn.Name = "lblUpdatePartsBasedOn";
            this.lblUpdatePartsBasedOn.Size = new System.Drawing.Size(116, 16);
            this.lblUpdatePartsBasedOn.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.lblUpdatePartsBasedOn.TabIndex = 2;
            this.lblUpdatePartsBasedOn.Text = "Update parts based on:";
            // 
            // rbUseRevision
            // 
            this.rbUseRevision.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbUseRevision.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbUseRevision.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbUseRevision.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbUseRevision.IsControlInvalid = false;
            this.rbUseRevision.Location = new System.Drawing.Point(226, 277);
            this.langRes1.SetLRSable(this.rbUseRevision, Common.LrsSystem.LRSOption.Ignore);
            this.rbUseRevision.Name = "rbUseRevision";
            this.rbUseRevision.Size = new System.Drawing.Size(369, 16);
            this.rbUseRevision.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rbUseRevision.TabIndex = 0;
            this.rbUseRevision.FocusCuesEnabled = false;
            this.rbUseRevision.AutoSize = true;
            this.rbUseRevision.Text = "Revison change";
            // 
            // rbUseVersion
            // 
            this.rbUseVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbUseVersion.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbUseVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbUseVersion.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbUseVersion.Checked = true;
            this.rbUseVersion.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbUseVersion.CheckValue = "Y";
            this.rbUseVersion.IsControlInvalid = false;
            this.rbUseVersion.Location = new System.Drawing.Point(226, 299);
            this.langRes1.SetLRSable(this.rbUseVersion, Common.LrsSystem.LRSOption.Ignore);
            this.rbUseVersion.Name = "rbUserVersion";
            this.rbUseVersion.Size = new System.Drawing.Size(369, 16);
            this.rbUseVersion.TabIndex = 0;
            this.rbUseVersion.Text = "Version change";
            this.rbUseVersion.FocusCuesEnabled = false;
            this.rbUseVersion.AutoSize = true;
            this.rbUseVersion.CheckedChanged += new System.EventHandler(this.rbUserVersion_CheckedChanged);
            // 
            // lvItemsForReplace
            // 
            this.lvItemsForReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lvItemsForReplace.Border.Class = "ListViewBorder";
            this.lvItemsForReplace.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvItemsForReplace.CheckBoxes = true;
            this.lvItemsForReplace.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colOccName,
            this.colLibName,
            this.colActualVersion,
            this.colHighestVersion});
            this.lvItemsForReplace.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvItemsForReplace.FullRowSelect = true;
            this.lvItemsForReplace.Location = new System.Drawing.Point(7, 0);
            this.langRes1.SetLRSable(this.lvItemsForReplace, Common.LrsSystem.LRSOption.Ignore);
            this.lvItemsForReplace.Name = "lvItemsForReplace";
            this.lvItemsForReplace.Size = new System.Drawing.Size(588, 273);
            this.lvItemsForReplace.TabIndex = 1;
            this.lvItemsForReplace.UseCompatibleStateImageBehavior = false;
            this.lvItemsForReplace.View = System.Windows.Forms.View.Details;
            this.lvItemsForReplace.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvItemsForReplace_KeyDown);
            // 
            // colOccName
            // 
            this.langRes1.SetLRSable(this.colOccName, Common.LrsSystem.LRSOption.SelfAndChildren);
            this.colOccName.Text = "colOccName";
            this.colOccName.Width = 150;
            // 
            // colLibName
            // 
            this.langRes1.SetLRSable(this.colLibName, Common.LrsSystem.LRSOption.SelfAndChildren);
            this.colLibName.Text = "colLibName";
            this.colLibName.Width = 150;
            // 
            // colActualVersion
            // 
            this.langRes1.SetLRSable(this.colActualVersion, Common.LrsSystem.LRSOption.SelfAndChildren);
            this.colActualVersion.Text = "Actual Version";
            this.colActualVersion.Width = 120;
            // 
            // colHighestVersion
            // 
            this.langRes1.SetLRSable(this.colHighestVersion, Common.LrsSystem.LRSOption.SelfAndChildren);
            this.colHighestVersion.Text = "Highest Version";
            this.colHighestVersion.Width = 120;
            // 
            // wizardPage1
            // 
            this.wizardPage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPage1.AntiAlias = false;
            this.wizardPage1.BackButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wizardPage1.BackButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wizardPage1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.wizardPage1.Controls.Add(this.lvFinishedCommands);
            this.wizardPage1.Location = new System.Drawing.Point(7, 72);
            this.langRes1.SetLRSable(this.wizardPage1, Common.LrsSystem.LRSOption.Translate);
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.PageDescription = "Page1";
            this.wizardPage1.PageTitle = "Page1 title";
            this.wizardPage1.Size = new System.Drawing.Size(602, 315);
            // 
            // 
            // 
            this.wizardPage1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage1.TabIndex = 13;
            // 
            // lvFinishedCommands
            // 
            this.lvFinishedCommands.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lvFinishedCommands.Border.Class = "ListViewBorder";
            this.lvFinishedCommands.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvFinishedCommands.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName1,
            this.colLibName1,
            this.colActualVersion1,
            this.colHighestVersion1});
            this.lvFinishedCommands.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvFinishedCommands.FullRowSelect = true;
            this.lvFinishedCommands.Location = new System.Drawing.Point(7, 0);
            this.langRes1.SetLRSable(this.lvFinishedCommands, Common.LrsSystem.LRSOption.Translate);
            this.lvFinishedCommands.MultiSelect = false;
            this.lvFinishedCommands.Name = "lvFinishedCommands";
            this.lvFinishedCommands.Size = new System.Drawing.Size(588, 304);
            this.lvFinishedCommands.TabIndex = 2;
            this.lvFinishedCommands.UseCompatibleStateImageBehavior = false;
            this.lvFinishedCommands.View = System.Windows.Forms.View.Details;
            // 
            // colName1
            // 
            this.langRes1.SetLRSable(this.colName1, Common.LrsSystem.LRSOption.SelfAndChildren);
            this.colName1.Text = "colOccName";
            this.colName1.Width = 150;
            // 
            // colLibName1
            // 
            this.langRes1.SetLRSable(this.colLibName1, Common.LrsSystem.LRSOption.SelfAndChildren);
            this.colLibName1.Text = "colLibName";
            this.colLibName1.Width = 150;
            // 
            // colActualVersion1
            // 
            this.langRes1.SetLRSable(this.colActualVersion1, Common.LrsSystem.LRSOption.SelfAndChildren);
            this.colActualVersion1.Text = "Actual Version";
            this.colActualVersion1.Width = 120;
            // 
            // colHighestVersion1
            // 
            this.langRes1.SetLRSable(this.colHighestVersion1, Common.LrsSystem.LRSOption.SelfAndChildren);
            this.colHighestVersion1.Text = "Highest Version";
            this.colHighestVersion1.Width = 120;
            // 
            // helpProvider1
            // 
            this.langRes1.SetLRSable(this.helpProvider1, Common.LrsSystem.LRSOption.Ignore);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "UpdateLibraryComponentsWizard";
            this.langRes1.Namespace = "Designer";
            this.langRes1.Parent = this;
            // 
            // UpdateLibraryComponentsWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 445);
            this.Controls.Add(this.wizUpdateLibraryComponentsWizard);
            this.helpProvider1.SetHelpKeyword(this, "WSP_Replace_AllPartsFrom_Library.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider1.SetHelpString(this, "WSP_Replace_AllPartsFrom_Library.htm");
            this.langRes1.SetLRSable(this, Common.LrsSystem.LRSOption.SelfAndChildren);
            this.MaximizeBox = false;
            this.Name = "UpdateLibraryComponentsWizard";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UpdateLibraryComponents";
            this.wizUpdateLibraryComponentsWizard.ResumeLayout(false);
            this.wizardPage0.ResumeLayout(false);
            this.wizardPage0.PerformLayout();
            this.wizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
