using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Designer.Commands;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Utils;

namespace QUADATO.Harness.Designer.Forms
{
    public class frmWizAutoAttachParts : FlexForm
    {
        private CmdD3DAutoAttachParts _cmdAAP;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Wizard wizAutoAttachedParts;
        private DevComponents.DotNetBar.WizardPage wizardPage0;
        private System.Windows.Forms.Panel pnlPage1;
        private GroupBoxStd grpDiameterSelect;
        private GroupBoxStd grpAutoAttachedParts;
        private DevComponents.DotNetBar.WizardPage wizardPage1;
        private DevComponents.DotNetBar.Controls.ListViewEx lvwOutput;
        private DevComponents.DotNetBar.Controls.CheckBoxX chOnlyRequiredWireTerminal;
        private DevComponents.DotNetBar.Controls.CheckBoxX chForceMutiWireTerminals;
        private DevComponents.DotNetBar.Controls.CheckBoxX chReplaceAllExistingPlugs;
        private DevComponents.DotNetBar.Controls.CheckBoxX chReplaceAllExistingWireTerminals;
        private DevComponents.DotNetBar.Controls.CheckBoxX chReaplceAllExistingSeals;
        private DevComponents.DotNetBar.Controls.CheckBoxX chOnlyRequiredPlugs;
        private DevComponents.DotNetBar.Controls.CheckBoxX chOnlyRequiredSeals;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colMessage;
        private FlexHelpProvider helpProvider1;
        private System.Windows.Forms.TableLayoutPanel tlpProps;
        private LangRes langRes1;
        private System.Windows.Forms.TableLayoutPanel tlpAttachedParts;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbtDeleteSelected;
        private DevComponents.DotNetBar.Controls.CheckBoxX chWireTerminals;
        private DevComponents.DotNetBar.Controls.CheckBoxX chSeals;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbtAddSelected;
        private DevComponents.DotNetBar.Controls.CheckBoxX chPlugs;
        private LabelLinkStd btnSaveLog;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbtDeleteRedundatnt;
        private DevComponents.DotNetBar.Controls.CheckBoxX chTerminalsOnPins;

        public frmWizAutoAttachParts()
        {
            this.InitializeComponent();
            ControlUtils.SetWizardTo2007(this.wizAutoAttachedParts);
        }

        public frmWizAutoAttachParts(CmdD3DAutoAttachParts cmdAutoAttachParts)
            : this()
        {
            this._cmdAAP = cmdAutoAttachParts;
            this.Initialize();
        }

        private void Initialize()
        {
            if (StudioSettings.Instance == null)
                return;
            this.chWireTerminals.Checked = StudioSettings.Instance.AA_Terminals;
            this.chSeals.Checked = StudioSettings.Instance.AA_Seals;
            this.chPlugs.Checked = StudioSettings.Instance.AA_Plugs;
            this.chTerminalsOnPins.Checked = StudioSettings.Instance.AA_TerminalsOnPins;
            this.rbtAddSelected.Checked = StudioSettings.Instance.AA_Place;
            this.rbtDeleteRedundatnt.Checked = StudioSettings.Instance.AA_RemoveRedundant;
            this.rbtDeleteSelected.Checked = StudioSettings.Instance.AA_Remove;
            this.chOnlyRequiredWireTerminal.Checked = StudioSettings.Instance.AA_PlaceTermReq;
            this.chOnlyRequiredSeals.Checked = StudioSettings.Instance.AA_PlaceSealsReq;
            this.chOnlyRequiredPlugs.Checked = StudioSettings.Instance.AA_PlacePlugsReq;
            this.chForceMutiWireTerminals.Checked = StudioSettings.Instance.AA_FroceMultiWireTerm;
            this.chReplaceAllExistingWireTerminals.Checked = StudioSettings.Instance.AA_RePlaceTerm;
            this.chReaplceAllExistingSeals.Checked = StudioSettings.Instance.AA_RePlaceSeals;
            this.chReplaceAllExistingPlugs.Checked = StudioSettings.Instance.AA_RePlacePlugs;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.wizAutoAttachedParts.NextButtonText = LRS.Instance["Designer", "wizRun", "wizRun"];
            this.wizAutoAttachedParts.CancelButtonText = LRS.Instance["Designer", "wizCancel", "wizCancel"];
            this.wizardPage0.PageDescription = LRS.Instance["Designer", "wizPDescAutoAttached0", "wizPDescAutoAttached0"];
            this.wizardPage0.PageTitle = LRS.Instance["Designer", "wizPTitAutoAttached0", "wizPTitAutoAttached0"];
            this.wizardPage1.PageDescription = LRS.Instance["Designer", "wizPDescAutoAttached1", "wizPDescAutoAttached1"];
            this.wizardPage1.PageTitle = LRS.Instance["Designer", "wizPTitAutoAttached1", "wizPTitAutoAttached1"];
            this.lvwOutput.Columns[0].Text = (string) LRS.Instance["Designer", "Item", "Item"];
            this.lvwOutput.Columns[1].Text = (string) LRS.Instance["Designer", "Message", "Message"];
            this.wizAutoAttachedParts.HeaderImageSize = new Size(48, 48);
            if (this.DesignMode)
                return;
            UIFormSet.LoadForm(this.GetType().Name.ToString(), (Form) this);
        }

        protected override void OnClosed(EventArgs e)
        {
            UIFormSet.SaveForm(this.GetType().Name.ToString(), (Form) this);
            base.OnClosed(e);
        }

        public void AddMessageItem(string objName, string text, InformationType type)
        {
            ListViewItem listViewItem = new ListViewItem(objName);
            Color color;
            switch (type)
            {
                case InformationType.Normal:
                    color = Color.Black;
                    break;
                case InformationType.Info:
                    color = Color.Blue;
                    break;
                case InformationType.Error:
                    color = Color.Red;
                    break;
                default:
                    color = Color.Black;
                    break;
            }
            listViewItem.ForeColor = color;
            listViewItem.SubItems.Add(text);
            this.lvwOutput.Items.Add(listViewItem);
            listViewItem.EnsureVisible();
            Application.DoEvents();
        }

        private void wizard1_WizardPageChanged(object sender, WizardPageChangeEventArgs e)
        {
            if ((object) e.NewPage != (object) this.wizardPage1)
                return;
            this.wizAutoAttachedParts.FinishButtonText = (string) LRS.Instance["Designer", "wizFinish", "wizFinish"];
            this.wizardPage1.FinishButtonEnabled = eWizardButtonState.True;
            this.btnSaveLog.Enabled = false;
            this.wizardPage1.BackButtonVisible = eWizardButtonState.True;
            this.wizardPage1.NextButtonVisible = eWizardButtonState.True;
            this.wizardPage1.NextButtonVisible = eWizardButtonState.True;
            Application.DoEvents();
            this._cmdAAP.Place = this.rbtAddSelected.Checked;
            this._cmdAAP.RemoveRedundant = this.rbtDeleteRedundatnt.Checked;
            this._cmdAAP.PlaceWireTerminals = this.chWireTerminals.Checked;
            this._cmdAAP.PlaceWireTerminalsOnlyWhenRequired = this.chOnlyRequiredWireTerminal.Checked;
            this._cmdAAP.ForceReplaceExistingWireTerminal = this.chReplaceAllExistingWireTerminals.Checked;
            this._cmdAAP.PlaceSeals = this.chSeals.Checked;
            this._cmdAAP.PlaceSealReqOnlyWhenRequired = this.chOnlyRequiredSeals.Checked;
            this._cmdAAP.ForceReplaceExistingSeals = this.chReaplceAllExistingSeals.Checked;
            this._cmdAAP.PlacePlugs = this.chPlugs.Checked;
            this._cmdAAP.PlacePlugReqOnlyWhenRequired = this.chOnlyRequiredPlugs.Checked;
            this._cmdAAP.ForceReplaceExistingPlugs = this.chReplaceAllExistingPlugs.Checked;
            this._cmdAAP.TerminalsOnPins = this.chTerminalsOnPins.Checked;
            this._cmdAAP.ForceMultiWireTerminal = this.chForceMutiWireTerminals.Checked;
            this._cmdAAP.AttachParts();
            this.btnSaveLog.Enabled = true;
            this.wizardPage1.FinishButtonEnabled = eWizardButtonState.Default;
            this.wizardPage1.CancelButtonVisible = eWizardButtonState.True;
        }

        private void wizard1_FinishButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.StoreSettings();
            this._cmdAAP = null;
            this.DialogResult = DialogResult.OK;
        }

        private void StoreSettings()
        {
            if (StudioSettings.Instance == null)
                return;
            StudioSettings.Instance.AA_Terminals = this.chWireTerminals.Checked;
            StudioSettings.Instance.AA_Seals = this.chSeals.Checked;
            StudioSettings.Instance.AA_Plugs = this.chPlugs.Checked;
            StudioSettings.Instance.AA_TerminalsOnPins = this.chTerminalsOnPins.Checked;
            StudioSettings.Instance.AA_Place = this.rbtAddSelected.Checked;
            StudioSettings.Instance.AA_RemoveRedundant = this.rbtDeleteRedundatnt.Checked;
            StudioSettings.Instance.AA_Remove = this.rbtDeleteSelected.Checked;
            StudioSettings.Instance.AA_PlaceTermReq = this.chOnlyRequiredWireTerminal.Checked;
            StudioSettings.Instance.AA_PlaceSealsReq = this.chOnlyRequiredSeals.Checked;
            StudioSettings.Instance.AA_PlacePlugsReq = this.chOnlyRequiredPlugs.Checked;
            StudioSettings.Instance.AA_FroceMultiWireTerm = this.chForceMutiWireTerminals.Checked;
            StudioSettings.Instance.AA_RePlaceTerm = this.chReplaceAllExistingWireTerminals.Checked;
            StudioSettings.Instance.AA_RePlaceSeals = this.chReaplceAllExistingSeals.Checked;
            StudioSettings.Instance.AA_RePlacePlugs = this.chReplaceAllExistingPlugs.Checked;
        }

        private void wizard1_CancelButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.StoreSettings();
            if (this._cmdAAP.Status == QUADATO.Harness.Core.Commands.CommandStatus.WORKING)
                this._cmdAAP.Stop();
            this._cmdAAP = null;
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnSaveLog_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.Filter = LRS.Instance["TXTFilter_save", "TXTFilter_save"];
            saveFileDialog.InitialDirectory = StudioSettings.Instance.Path_ExportLogAAParts;
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            StudioSettings.Instance.Path_ExportLogAAParts = FlexIOBase.GetParentPath(saveFileDialog.FileName);
            StringBuilder stringBuilder = new StringBuilder();
            foreach (ListViewItem listViewItem in this.lvwOutput.Items)
            {
                stringBuilder.Append(listViewItem.Text);
                stringBuilder.Append(";");
                stringBuilder.Append(listViewItem.SubItems[1].Text);
                stringBuilder.Append(Environment.NewLine);
            }
            try
            {
                FlexIOBase.WriteTextFile(saveFileDialog.FileName, stringBuilder.ToString(), false);
            }
            catch (Exception ex)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, LRS.Instance["cannot_write_file", ""].FormatMe(saveFileDialog.FileName) + Environment.NewLine + "[" + ex.Message + "]");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizAutoAttachedParts = new DevComponents.DotNetBar.Wizard();
            this.wizardPage0 = new DevComponents.DotNetBar.WizardPage();
            this.pnlPage1 = new System.Windows.Forms.Panel();
            this.grpDiameterSelect = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.tlpProps = new System.Windows.Forms.TableLayoutPanel();
            this.chOnlyRequiredWireTerminal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chReaplceAllExistingSeals = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chOnlyRequiredPlugs = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chReplaceAllExistingPlugs = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chOnlyRequiredSeals = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chReplaceAllExistingWireTerminals = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chForceMutiWireTerminals = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpAutoAttachedParts = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.tlpAttachedParts = new System.Windows.Forms.TableLayoutPanel();
            this.rbtAddSelected = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chPlugs = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbtDeleteSelected = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbtDeleteRedundatnt = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chSeals = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chWireTerminals = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.wizardPage1 = new DevComponents.DotNetBar.WizardPage();
            this.btnSaveLog = new QUADATO.Harness.Primitives.StdControls.LabelLinkStd(this.components);
            this.lvwOutput = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colMessage = new System.Windows.Forms.ColumnHeader();
            this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.chTerminalsOnPins = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.wizAutoAttachedParts.SuspendLayout();
            this.wizardPage0.SuspendLayout();
            this.pnlPage1.SuspendLayout();
            this.grpDiameterSelect.SuspendLayout();
            this.tlpProps.SuspendLayout();
            this.grpAutoAttachedParts.SuspendLayout();
            this.tlpAttachedParts.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizAutoAttachedParts
            // 
            this.wizAutoAttachedParts.CancelButtonText = "Cancel";
            this.wizAutoAttachedParts.Cursor = System.Windows.Forms.Cursors.Default;
            this.wizAutoAttachedParts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizAutoAttachedParts.FinishButtonTabIndex = 3;
            this.wizAutoAttachedParts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.wizAutoAttachedParts.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
            this.wizAutoAttachedParts.FooterStyle.BackColorGradientAngle = 90;
            this.wizAutoAttachedParts.FooterStyle.BorderBottomWidth = 1;
            this.wizAutoAttachedParts.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizAutoAttachedParts.FooterStyle.BorderLeftWidth = 1;
            this.wizAutoAttachedParts.FooterStyle.BorderRightWidth = 1;
            this.wizAutoAttachedParts.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.wizAutoAttachedParts.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
            this.wizAutoAttachedParts.FooterStyle.BorderTopWidth = 1;
            this.wizAutoAttachedParts.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizAutoAttachedParts.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizAutoAttachedParts.FooterStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.wizAutoAttachedParts.HeaderCaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.wizAutoAttachedParts.HeaderDescriptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.wizAutoAttachedParts.HeaderDescriptionIndent = 16;
            this.wizAutoAttachedParts.HeaderImage = global::QUADATO.Harness.Designer.Properties.Resources._48_ImportAttachedParts;
            this.wizAutoAttachedParts.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.wizAutoAttachedParts.HeaderStyle.BackColorGradientAngle = 90;
            this.wizAutoAttachedParts.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.wizAutoAttachedParts.HeaderStyle.BorderBottomWidth = 1;
            this.wizAutoAttachedParts.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizAutoAttachedParts.HeaderStyle.BorderLeftWidth = 1;
            this.wizAutoAttachedParts.HeaderStyle.BorderRightWidth = 1;
            this.wizAutoAttachedParts.HeaderStyle.BorderTopWidth = 1;
            this.wizAutoAttachedParts.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizAutoAttachedParts.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizAutoAttachedParts.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.wizAutoAttachedParts.HelpButtonTabStop = false;
            this.wizAutoAttachedParts.HelpButtonVisible = false;
            this.wizAutoAttachedParts.LicenseKey = "DOTNETBAR-LICENSE-KEY";
            this.wizAutoAttachedParts.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.wizAutoAttachedParts, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.wizAutoAttachedParts.Name = "wizAutoAttachedParts";
            this.wizAutoAttachedParts.NextButtonText = "!Run";
            this.wizAutoAttachedParts.Size = new System.Drawing.Size(616, 449);
            this.wizAutoAttachedParts.TabIndex = 0;
            this.wizAutoAttachedParts.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.wizardPage0,
            this.wizardPage1});
            this.wizAutoAttachedParts.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.wizard1_FinishButtonClick);
            this.wizAutoAttachedParts.CancelButtonClick += new System.ComponentModel.CancelEventHandler(this.wizard1_CancelButtonClick);
            this.wizAutoAttachedParts.WizardPageChanged += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.wizard1_WizardPageChanged);
            // 
            // wizardPage0
            // 
            this.wizardPage0.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.wizardPage0.AntiAlias = false;
            this.wizardPage0.BackButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wizardPage0.BackButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wizardPage0.Controls.Add(this.pnlPage1);
            this.wizardPage0.Location = new System.Drawing.Point(7, 72);
            this.langRes1.SetLRSable(this.wizardPage0, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.wizardPage0.Name = "wizardPage0";
            this.wizardPage0.PageDescription = "page0";
            this.wizardPage0.PageTitle = "Page0 title";
            this.wizardPage0.Size = new System.Drawing.Size(602, 319);
            this.wizardPage0.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage0.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage0.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage0.TabIndex = 12;
            // 
            // pnlPage1
            // 
            this.pnlPage1.Controls.Add(this.grpDiameterSelect);
            this.pnlPage1.Controls.Add(this.grpAutoAttachedParts);
            this.pnlPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPage1.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.pnlPage1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.pnlPage1.Name = "pnlPage1";
            this.pnlPage1.Size = new System.Drawing.Size(602, 319);
            this.pnlPage1.TabIndex = 0;
            // 
            // grpDiameterSelect
            // 
            this.grpDiameterSelect.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grpDiameterSelect.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpDiameterSelect.Controls.Add(this.tlpProps);
            this.grpDiameterSelect.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpDiameterSelect.DrawTitleBox = false;
            this.grpDiameterSelect.IsControlInvalid = false;
            this.grpDiameterSelect.Location = new System.Drawing.Point(5, 156);
            this.langRes1.SetLRSable(this.grpDiameterSelect, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grpDiameterSelect.Name = "grpDiameterSelect";
            this.grpDiameterSelect.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grpDiameterSelect.Size = new System.Drawing.Size(586, 151);
            this.grpDiameterSelect.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.grpDiameterSelect.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.grpDiameterSelect.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDiameterSelect.Style.BorderBottomWidth = 1;
            this.grpDiameterSelect.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.grpDiameterSelect.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDiameterSelect.Style.BorderLeftWidth = 1;
            this.grpDiameterSelect.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDiameterSelect.Style.BorderRightWidth = 1;
            this.grpDiameterSelect.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDiameterSelect.Style.BorderTopWidth = 1;
            this.grpDiameterSelect.Style.CornerDiameter = 4;
            this.grpDiameterSelect.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDiameterSelect.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
            this.grpDiameterSelect.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpDiameterSelect.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDiameterSelect.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDiameterSelect.TabIndex = 1;
            this.grpDiameterSelect.Text = "Properties for attached parts decision";
            // 
            // tlpProps
            // 
            this.tlpProps.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.tlpProps.ColumnCount = 2;
            this.tlpProps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpProps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpProps.Controls.Add(this.chOnlyRequiredWireTerminal, 0, 0);
            this.tlpProps.Controls.Add(this.chReaplceAllExistingSeals, 1, 2);
            this.tlpProps.Controls.Add(this.chOnlyRequiredPlugs, 0, 2);
            this.tlpProps.Controls.Add(this.chReplaceAllExistingPlugs, 1, 1);
            this.tlpProps.Controls.Add(this.chOnlyRequiredSeals, 0, 1);
            this.tlpProps.Controls.Add(this.chReplaceAllExistingWireTerminals, 1, 0);
            this.tlpProps.Controls.Add(this.chForceMutiWireTerminals, 0, 3);
            this.tlpProps.Location = new System.Drawing.Point(12, 7);
            this.langRes1.SetLRSable(this.tlpProps, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.tlpProps.Name = "tlpProps";
            this.tlpProps.RowCount = 4;
            this.tlpProps.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpProps.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpProps.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpProps.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpProps.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpProps.Size = new System.Drawing.Size(566, 108);
            this.tlpProps.TabIndex = 0;
            // 
            // chOnlyRequiredWireTerminal
            // 
            this.chOnlyRequiredWireTerminal.AutoSize = true;
            this.chOnlyRequiredWireTerminal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chOnlyRequiredWireTerminal.Checked = true;
            this.chOnlyRequiredWireTerminal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chOnlyRequiredWireTerminal.CheckValue = "Y";
            this.chOnlyRequiredWireTerminal.Location = new System.Drawing.Point(3, 3);
            this.langRes1.SetLRSable(this.chOnlyRequiredWireTerminal, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chOnlyRequiredWireTerminal.Name = "chOnlyRequiredWireTerminal";
            this.chOnlyRequiredWireTerminal.Size = new System.Drawing.Size(181, 16);
            this.chOnlyRequiredWireTerminal.TabIndex = 0;
            this.chOnlyRequiredWireTerminal.Text = "!PlaceOnlyRequiredWireTerminal";
            // 
            // chReaplceAllExistingSeals
            // 
            this.chReaplceAllExistingSeals.AutoSize = true;
            this.chReaplceAllExistingSeals.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chReaplceAllExistingSeals.Location = new System.Drawing.Point(286, 57);
            this.langRes1.SetLRSable(this.chReaplceAllExistingSeals, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chReaplceAllExistingSeals.Name = "chReaplceAllExistingSeals";
            this.chReaplceAllExistingSeals.Size = new System.Drawing.Size(138, 16);
            this.chReaplceAllExistingSeals.TabIndex = 5;
            this.chReaplceAllExistingSeals.Text = "!ReplaceAllExistingSeals";
            // 
            // chOnlyRequiredPlugs
            // 
            this.chOnlyRequiredPlugs.AutoSize = true;
            this.chOnlyRequiredPlugs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chOnlyRequiredPlugs.Checked = true;
            this.chOnlyRequiredPlugs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chOnlyRequiredPlugs.CheckValue = "Y";
            this.chOnlyRequiredPlugs.Location = new System.Drawing.Point(3, 57);
            this.langRes1.SetLRSable(this.chOnlyRequiredPlugs, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chOnlyRequiredPlugs.Name = "chOnlyRequiredPlugs";
            this.chOnlyRequiredPlugs.Size = new System.Drawing.Size(142, 16);
            this.chOnlyRequiredPlugs.TabIndex = 2;
            this.chOnlyRequiredPlugs.Text = "!PlaceOnlyRequiredPlugs";
            // 
            // chReplaceAllExistingPlugs
            // 
            this.chReplaceAllExistingPlugs.AutoSize = true;
            this.chReplaceAllExistingPlugs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chReplaceAllExistingPlugs.Location = new System.Drawing.Point(286, 30);
            this.langRes1.SetLRSable(this.chReplaceAllExistingPlugs, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chReplaceAllExistingPlugs.Name = "chReplaceAllExistingPlugs";
            this.chReplaceAllExistingPlugs.Size = new System.Drawing.Size(139, 16);
            this.chReplaceAllExistingPlugs.TabIndex = 4;
            this.chReplaceAllExistingPlugs.Text = "!ReplaceAllExistingPlugs";
            // 
            // chOnlyRequiredSeals
            // 
            this.chOnlyRequiredSeals.AutoSize = true;
            this.chOnlyRequiredSeals.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chOnlyRequiredSeals.Checked = true;
            this.chOnlyRequiredSeals.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chOnlyRequiredSeals.CheckValue = "Y";
            this.chOnlyRequiredSeals.Location = new System.Drawing.Point(3, 30);
            this.langRes1.SetLRSable(this.chOnlyRequiredSeals, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chOnlyRequiredSeals.Name = "chOnlyRequiredSeals";
            this.chOnlyRequiredSeals.Size = new System.Drawing.Size(142, 16);
            this.chOnlyRequiredSeals.TabIndex = 1;
            this.chOnlyRequiredSeals.Text = "!PlaceOnlyRequiredSeals";
            // 
            // chReplaceAllExistingWireTerminals
            // 
            this.chReplaceAllExistingWireTerminals.AutoSize = true;
            this.chReplaceAllExistingWireTerminals.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chReplaceAllExistingWireTerminals.Location = new System.Drawing.Point(286, 3);
            this.langRes1.SetLRSable(this.chReplaceAllExistingWireTerminals, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chReplaceAllExistingWireTerminals.Name = "chReplaceAllExistingWireTerminals";
            this.chReplaceAllExistingWireTerminals.Size = new System.Drawing.Size(183, 16);
            this.chReplaceAllExistingWireTerminals.TabIndex = 3;
            this.chReplaceAllExistingWireTerminals.Text = "!ReplaceAllExistingWireTerminals";
            // 
            // chForceMutiWireTerminals
            // 
            this.chForceMutiWireTerminals.AutoSize = true;
            this.chForceMutiWireTerminals.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chForceMutiWireTerminals.Location = new System.Drawing.Point(3, 84);
            this.langRes1.SetLRSable(this.chForceMutiWireTerminals, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chForceMutiWireTerminals.Name = "chForceMutiWireTerminals";
            this.chForceMutiWireTerminals.Size = new System.Drawing.Size(231, 16);
            this.chForceMutiWireTerminals.TabIndex = 6;
            this.chForceMutiWireTerminals.Text = "!ForceMutiWireTerminals (override default)";
            // 
            // grpAutoAttachedParts
            // 
            this.grpAutoAttachedParts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grpAutoAttachedParts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpAutoAttachedParts.Controls.Add(this.tlpAttachedParts);
            this.grpAutoAttachedParts.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpAutoAttachedParts.DrawTitleBox = false;
            this.grpAutoAttachedParts.IsControlInvalid = false;
            this.grpAutoAttachedParts.Location = new System.Drawing.Point(5, 7);
            this.langRes1.SetLRSable(this.grpAutoAttachedParts, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grpAutoAttachedParts.Name = "grpAutoAttachedParts";
            this.grpAutoAttachedParts.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grpAutoAttachedParts.Size = new System.Drawing.Size(586, 143);
            this.grpAutoAttachedParts.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.grpAutoAttachedParts.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.grpAutoAttachedParts.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAutoAttachedParts.Style.BorderBottomWidth = 1;
            this.grpAutoAttachedParts.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.grpAutoAttachedParts.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAutoAttachedParts.Style.BorderLeftWidth = 1;
            this.grpAutoAttachedParts.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAutoAttachedParts.Style.BorderRightWidth = 1;
            this.grpAutoAttachedParts.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAutoAttachedParts.Style.BorderTopWidth = 1;
            this.grpAutoAttachedParts.Style.CornerDiameter = 4;
            this.grpAutoAttachedParts.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpAutoAttachedParts.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
            this.grpAutoAttachedParts.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpAutoAttachedParts.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpAutoAttachedParts.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpAutoAttachedParts.TabIndex = 0;
            this.grpAutoAttachedParts.Text = "!AutoAttachedParts";
            // 
            // tlpAttachedParts
            // 
            this.tlpAttachedParts.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.tlpAttachedParts.ColumnCount = 2;
            this.tlpAttachedParts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpAttachedParts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpAttachedParts.Controls.Add(this.chTerminalsOnPins, 0, 1);
            this.tlpAttachedParts.Controls.Add(this.rbtAddSelected, 1, 0);
            this.tlpAttachedParts.Controls.Add(this.chPlugs, 0, 3);
            this.tlpAttachedParts.Controls.Add(this.rbtDeleteSelected, 1, 1);
            this.tlpAttachedParts.Controls.Add(this.rbtDeleteRedundatnt, 1, 2);
            this.tlpAttachedParts.Controls.Add(this.chSeals, 0, 2);
            this.tlpAttachedParts.Controls.Add(this.chWireTerminals, 0, 0);
            this.tlpAttachedParts.Location = new System.Drawing.Point(12, 6);
            this.langRes1.SetLRSable(this.tlpAttachedParts, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.tlpAttachedParts.Name = "tlpAttachedParts";
            this.tlpAttachedParts.RowCount = 4;
            this.tlpAttachedParts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpAttachedParts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpAttachedParts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpAttachedParts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpAttachedParts.Size = new System.Drawing.Size(564, 104);
            this.tlpAttachedParts.TabIndex = 0;
            // 
            // rbtAddSelected
            // 
            this.rbtAddSelected.AutoSize = true;
            this.rbtAddSelected.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtAddSelected.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtAddSelected.Checked = true;
            this.rbtAddSelected.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbtAddSelected.CheckValue = "Y";
            this.rbtAddSelected.Location = new System.Drawing.Point(285, 3);
            this.langRes1.SetLRSable(this.rbtAddSelected, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rbtAddSelected.Name = "rbtAddSelected";
            this.rbtAddSelected.Size = new System.Drawing.Size(69, 16);
            this.rbtAddSelected.TabIndex = 3;
            this.rbtAddSelected.Text = "!AddParts";
            // 
            // chPlugs
            // 
            this.chPlugs.AutoSize = true;
            this.chPlugs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chPlugs.Checked = true;
            this.chPlugs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chPlugs.CheckValue = "Y";
            this.chPlugs.Location = new System.Drawing.Point(3, 81);
            this.langRes1.SetLRSable(this.chPlugs, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chPlugs.Name = "chPlugs";
            this.chPlugs.Size = new System.Drawing.Size(52, 16);
            this.chPlugs.TabIndex = 2;
            this.chPlugs.Text = "!Plugs";
            // 
            // rbtDeleteSelected
            // 
            this.rbtDeleteSelected.AutoSize = true;
            this.rbtDeleteSelected.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtDeleteSelected.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtDeleteSelected.Location = new System.Drawing.Point(285, 29);
            this.langRes1.SetLRSable(this.rbtDeleteSelected, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rbtDeleteSelected.Name = "rbtDeleteSelected";
            this.rbtDeleteSelected.Size = new System.Drawing.Size(90, 16);
            this.rbtDeleteSelected.TabIndex = 4;
            this.rbtDeleteSelected.Text = "!RemoveParts";
            // 
            // rbtDeleteRedundatnt
            // 
            this.rbtDeleteRedundatnt.AutoSize = true;
            this.rbtDeleteRedundatnt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtDeleteRedundatnt.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtDeleteRedundatnt.Location = new System.Drawing.Point(285, 55);
            this.langRes1.SetLRSable(this.rbtDeleteRedundatnt, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rbtDeleteRedundatnt.Name = "rbtDeleteRedundatnt";
            this.rbtDeleteRedundatnt.Size = new System.Drawing.Size(113, 16);
            this.rbtDeleteRedundatnt.TabIndex = 5;
            this.rbtDeleteRedundatnt.Text = "!DeleteRedundatnt";
            // 
            // chSeals
            // 
            this.chSeals.AutoSize = true;
            this.chSeals.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chSeals.Checked = true;
            this.chSeals.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chSeals.CheckValue = "Y";
            this.chSeals.Location = new System.Drawing.Point(3, 55);
            this.langRes1.SetLRSable(this.chSeals, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chSeals.Name = "chSeals";
            this.chSeals.Size = new System.Drawing.Size(51, 16);
            this.chSeals.TabIndex = 1;
            this.chSeals.Text = "!Seals";
            // 
            // chWireTerminals
            // 
            this.chWireTerminals.AutoSize = true;
            this.chWireTerminals.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chWireTerminals.Checked = true;
            this.chWireTerminals.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chWireTerminals.CheckValue = "Y";
            this.chWireTerminals.Location = new System.Drawing.Point(3, 3);
            this.langRes1.SetLRSable(this.chWireTerminals, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chWireTerminals.Name = "chWireTerminals";
            this.chWireTerminals.Size = new System.Drawing.Size(96, 16);
            this.chWireTerminals.TabIndex = 0;
            this.chWireTerminals.Text = "!WireTerminals";
            // 
            // wizardPage1
            // 
            this.wizardPage1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.wizardPage1.AntiAlias = false;
            this.wizardPage1.BackButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wizardPage1.BackButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wizardPage1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.wizardPage1.Controls.Add(this.btnSaveLog);
            this.wizardPage1.Controls.Add(this.lvwOutput);
            this.wizardPage1.Location = new System.Drawing.Point(7, 72);
            this.langRes1.SetLRSable(this.wizardPage1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.PageDescription = "Page1";
            this.wizardPage1.PageTitle = "Page1 title";
            this.wizardPage1.Size = new System.Drawing.Size(602, 319);
            this.wizardPage1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage1.TabIndex = 13;
            // 
            // btnSaveLog
            // 
            this.btnSaveLog.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSaveLog.AutoRight = false;
            this.btnSaveLog.AutoSize = true;
            this.btnSaveLog.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.btnSaveLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveLog.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.btnSaveLog.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnSaveLog.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.btnSaveLog.IsControlInvalid = false;
            this.btnSaveLog.Location = new System.Drawing.Point(528, 298);
            this.langRes1.SetLRSable(this.btnSaveLog, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnSaveLog.Name = "btnSaveLog";
            this.btnSaveLog.Size = new System.Drawing.Size(47, 16);
            this.btnSaveLog.TabIndex = 6;
            this.btnSaveLog.Text = "Save Log";
            this.btnSaveLog.TextAlignment = System.Drawing.StringAlignment.Far;
            this.btnSaveLog.Click += new System.EventHandler(this.btnSaveLog_Click);
            // 
            // lvwOutput
            // 
            this.lvwOutput.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwOutput.Border.Class = "ListViewBorder";
            this.lvwOutput.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvwOutput.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colMessage});
            this.lvwOutput.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvwOutput.FullRowSelect = true;
            this.lvwOutput.Location = new System.Drawing.Point(9, 12);
            this.langRes1.SetLRSable(this.lvwOutput, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lvwOutput.MultiSelect = false;
            this.lvwOutput.Name = "lvwOutput";
            this.lvwOutput.Size = new System.Drawing.Size(588, 280);
            this.lvwOutput.TabIndex = 0;
            this.lvwOutput.UseCompatibleStateImageBehavior = false;
            this.lvwOutput.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.langRes1.SetLRSable(this.colName, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.colName.Text = "Item";
            this.colName.Width = 140;
            // 
            // colMessage
            // 
            this.langRes1.SetLRSable(this.colMessage, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.colMessage.Text = "Message";
            this.colMessage.Width = 405;
            // 
            // langRes1
            // 
            this.langRes1.SetLRSable(this.helpProvider1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.langRes1.ControlClass = "frmWizAutoAttachParts";
            this.langRes1.Namespace = "Designer";
            this.langRes1.Parent = this;
            // 
            // chTerminalsOnPins
            // 
            this.chTerminalsOnPins.AutoSize = true;
            this.chTerminalsOnPins.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chTerminalsOnPins.Checked = true;
            this.chTerminalsOnPins.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chTerminalsOnPins.CheckValue = "Y";
            this.chTerminalsOnPins.Location = new System.Drawing.Point(3, 29);
            this.langRes1.SetLRSable(this.chTerminalsOnPins, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chTerminalsOnPins.Name = "chTerminalsOnPins";
            this.chTerminalsOnPins.Size = new System.Drawing.Size(107, 16);
            this.chTerminalsOnPins.TabIndex = 1;
            this.chTerminalsOnPins.Text = "!TerminalsOnPins";
            // 
            // frmWizAutoAttachParts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 449);
            this.Controls.Add(this.wizAutoAttachedParts);
            this.helpProvider1.SetHelpKeyword(this, "WSP_Auto_Attach_Parts.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider1.SetHelpString(this, "WSP_Auto_Attach_Parts.htm");
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.MaximizeBox = false;
            this.Name = "frmWizAutoAttachParts";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmWizAutoAttachParts";
            this.wizAutoAttachedParts.ResumeLayout(false);
            this.wizardPage0.ResumeLayout(false);
            this.pnlPage1.ResumeLayout(false);
            this.grpDiameterSelect.ResumeLayout(false);
            this.tlpProps.ResumeLayout(false);
            this.tlpProps.PerformLayout();
            this.grpAutoAttachedParts.ResumeLayout(false);
            this.tlpAttachedParts.ResumeLayout(false);
            this.tlpAttachedParts.PerformLayout();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.langRes1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
