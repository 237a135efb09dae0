/*
 * Shows a two-page dialog where the user picks a source file and then the data to import from it,
 * and hands the result back as a DataTable. On the first page a file chooser's path decides
 * whether Next is enabled. Moving to the second page first asks the embedded ImportFileToTable
 * control to check the file, and once the page has changed tells it to set up its controls. Finish
 * copies that control's table into ImportedTable and sets the dialog result to OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.Utils;

namespace QUADATO.Harness.AppCore.ActuatorControls._2D
{
	/// <summary>
	/// The possibility to import a table from a file (.xml or .txt)
	/// </summary>
	public class InsertTableWizard : FlexForm
	{
		#region ----------------------------------- FIELDS --------------------------------------

		/// <summary>
		/// Stays null until Finish is clicked, then holds whatever GetDataTable returned.
		/// </summary>
		private DataTable _impTable;

		private IContainer components;
		private Wizard wizImportTable;
		private WizardPage wzpBrowse;
		private WizardPage wzpValidData;
		private Label lblSourceFile;
		private QUADATO.Harness.Primitives.Browsers.FileChooser fchSourceFile;
		private ImportFileToTable iftDataSelection;
		private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;

		#endregion ----------------------------------- FIELDS --------------------------------------

		#region ------------------------------ PUBLIC PROPERTIES --------------------------------

		/// <summary>
		/// The table obtained from the selected file.
		/// </summary>
		public DataTable ImportedTable
		{
			get
			{
				return _impTable;
			}
		}

		#endregion ---------------------------- PUBLIC PROPERTIES ----------------------------------

		#region ------------------------------ CONSTRUCTOR ---------------------------------------

		/// <summary>
		/// Create an instance.
		/// </summary>
		public InsertTableWizard()
		{
			this.InitializeComponent();

			// The designer sets these checks to false and the filter to empty, so they must be set
			// after InitializeComponent or they would be overwritten.
			this.fchSourceFile.CheckFileExists = true;
			this.fchSourceFile.CheckPathExists = true;
			this.fchSourceFile.Filter = LRS.Instance["TXTFilter", "TXTFilter"] + "|" + LRS.Instance["XMLFilter", "XMLFilter"] + "|" + LRS.Instance["ALLFilter", "ALLFilter"];

			// The path starts empty, so Next starts disabled until fchSourceFile_PathChanged sees
			// some text.
			this.wzpBrowse.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;

			ControlUtils.SetWizardTo2007(this.wizImportTable);

			// set the background color
			this.BackColor = ControlUtils.GetFormBGColor();
		}
		#endregion ----------------------------- CONSTRUCTOR ----------------------------------------

		#region ----------------------------- PUBLIC METHODS -------------------------------------

		/// <summary>
		/// Called when the control is created.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			//Fix the size of Wizard headers
			this.wizImportTable.HeaderImageSize = new Size(48, 48);
		}
		#endregion ---------------------- PUBLIC METHODS ---------------------------------------------

		#region ----------------------------- EVENTS ---------------------------------------------
		/// <summary>
		/// Runs after the switch and only on a forward move from the browse page, so going Back and
		/// forth again sets the controls up anew.
		/// </summary>
		private void wizImportTable_WizardPageChanged(object sender, WizardPageChangeEventArgs e)
		{
			if (e.OldPage == this.wzpBrowse && e.NewPage == this.wzpValidData)
			{
				this.iftDataSelection.SetControls();
			}
		}

		/// <summary>
		/// Runs before the switch; setting e.Cancel to true keeps the user on the browse page. Here
		/// that happens when ValidateSourceFile returns true.
		/// </summary>
		private void wizImportTable_WizardPageChanging(object sender, WizardCancelPageChangeEventArgs e)
		{
			if (e.OldPage == this.wzpBrowse && e.NewPage == this.wzpValidData)
			{
				// check if the source file is valid
				e.Cancel = this.iftDataSelection.ValidateSourceFile(this.fchSourceFile.Path);
			}
		}

		/// <summary>
		/// The handler never sets e.Cancel, so Finish always completes after reading the table.
		/// </summary>
		private void wizImportTable_FinishButtonClick(object sender, CancelEventArgs e)
		{
			//get the table
			this._impTable = this.iftDataSelection.GetDataTable();
			this.DialogResult = DialogResult.OK;
		}		

		/// <summary>
		/// Any non-empty text enables Next; whether the file is usable is left to the page-changing
		/// check.
		/// </summary>
		private void fchSourceFile_PathChanged(object sender, EventArgs e)
		{
			// set the Next button state
			this.wzpBrowse.NextButtonEnabled = this.fchSourceFile.Path.Length > 0 ? eWizardButtonState.True : eWizardButtonState.False;
		}

		/// <summary>
		/// Scales the parent's width by the form's horizontal DPI ratio, e.g. a 514-pixel parent at
		/// ratio 1.25 gives 642.5, truncated to 642 by the cast. It fires when the control is
		/// hidden as well as shown.
		/// </summary>
		private void iftDataSelection_VisibleChanged(object sender, EventArgs e)
		{
			// set the adapted width
			this.iftDataSelection.Width = (int)(this.iftDataSelection.Parent.Width * Utils.GetDPI_XRatio(this));
		}
		#endregion ---------------------- EVENTS ------------------------------------------------

		#region ------------------------------ DISPOSE -----------------------------------------
		/// <summary>
		/// Releases all resources used by this <see cref="InsertTableWizard"/>.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// langRes1 is created with components as its container, so disposing components also
			// releases it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion --------------------- DISPOSE --------------------------------------------------

		#region ----------------------------- WINDOWS FORM DESIGNER -------------------------------------

		private void InitializeComponent()
		{
			this.components = new Container();
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(InsertTableWizard));
			this.wizImportTable = new Wizard();
			this.wzpBrowse = new WizardPage();
			this.fchSourceFile = new Primitives.Browsers.FileChooser();
			this.lblSourceFile = new Label();
			this.wzpValidData = new WizardPage();
			this.iftDataSelection = new ImportFileToTable();
			this.langRes1 = new Common.LrsSystem.LangRes(this.components);
			this.wizImportTable.SuspendLayout();
			this.wzpBrowse.SuspendLayout();
			this.wzpValidData.SuspendLayout();
			((ISupportInitialize)(this.langRes1)).BeginInit();
			this.SuspendLayout();
			// wizImportTable
			this.wizImportTable.CancelButtonText = "Cancel";
			this.wizImportTable.Cursor = System.Windows.Forms.Cursors.Default;
			this.wizImportTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizImportTable.FinishButtonTabIndex = 3;
			this.wizImportTable.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.wizImportTable.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
			this.wizImportTable.FooterStyle.BackColorGradientAngle = 90;
			this.wizImportTable.FooterStyle.BorderBottomWidth = 1;
			this.wizImportTable.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
			this.wizImportTable.FooterStyle.BorderLeftWidth = 1;
			this.wizImportTable.FooterStyle.BorderRightWidth = 1;
			this.wizImportTable.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.wizImportTable.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
			this.wizImportTable.FooterStyle.BorderTopWidth = 1;
			this.wizImportTable.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wizImportTable.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.wizImportTable.FooterStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.wizImportTable.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.wizImportTable.HeaderDescriptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.wizImportTable.HeaderDescriptionIndent = 16;
			this.wizImportTable.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.wizImportTable.HeaderStyle.BackColorGradientAngle = 90;
			this.wizImportTable.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.wizImportTable.HeaderStyle.BorderBottomWidth = 1;
			this.wizImportTable.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
			this.wizImportTable.HeaderStyle.BorderLeftWidth = 1;
			this.wizImportTable.HeaderStyle.BorderRightWidth = 1;
			this.wizImportTable.HeaderStyle.BorderTopWidth = 1;
			this.wizImportTable.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wizImportTable.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.wizImportTable.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.wizImportTable.HelpButtonVisible = false;
			this.wizImportTable.LicenseKey = "<DOTNETBAR_LICENSE_KEY>";
			this.wizImportTable.Location = new System.Drawing.Point(0, 0);
			this.langRes1.SetLRSable(this.wizImportTable, Common.LrsSystem.LRSOption.Translate);
			this.wizImportTable.Name = "wizImportTable";
			this.wizImportTable.Size = new System.Drawing.Size(528, 448);
			this.wizImportTable.TabIndex = 0;
			this.wizImportTable.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.wzpBrowse,
            this.wzpValidData});
			this.wizImportTable.FinishButtonClick += new CancelEventHandler(this.wizImportTable_FinishButtonClick);
			this.wizImportTable.WizardPageChanging += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.wizImportTable_WizardPageChanging);
			this.wizImportTable.WizardPageChanged += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.wizImportTable_WizardPageChanged);
			// wzpBrowse
			this.wzpBrowse.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.wzpBrowse.Controls.Add(this.fchSourceFile);
			this.wzpBrowse.Controls.Add(this.lblSourceFile);
			this.wzpBrowse.Location = new System.Drawing.Point(7, 72);
			this.langRes1.SetLRSable(this.wzpBrowse, Common.LrsSystem.LRSOption.Translate);
			this.wzpBrowse.Name = "wzpBrowse";
			this.wzpBrowse.PageDescription = "Select source file for importing data to table";
			this.wzpBrowse.PageHeaderImage = ((System.Drawing.Image)(resources.GetObject("wzpBrowse.PageHeaderImage")));
			this.wzpBrowse.PageTitle = "Source file selection";
			this.wzpBrowse.Size = new System.Drawing.Size(514, 318);
			this.wzpBrowse.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpBrowse.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpBrowse.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpBrowse.TabIndex = 0;
			// fchSourceFile
			this.fchSourceFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.fchSourceFile.CheckFileExists = false;
			this.fchSourceFile.CheckPathExists = false;
			this.fchSourceFile.DefaultExt = "";
			this.fchSourceFile.DefaultName = "";
			this.fchSourceFile.Filter = "";
			this.fchSourceFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.fchSourceFile.InitialPath = "";
			this.fchSourceFile.Location = new System.Drawing.Point(12, 32);
			this.langRes1.SetLRSable(this.fchSourceFile, Common.LrsSystem.LRSOption.Translate);
			this.fchSourceFile.Name = "fchSourceFile";
			this.fchSourceFile.Path = "";
			this.fchSourceFile.ReadOnly = false;
			this.fchSourceFile.Size = new System.Drawing.Size(493, 25);
			this.fchSourceFile.TabIndex = 1;
			this.fchSourceFile.PathChanged += new EventHandler(this.fchSourceFile_PathChanged);
			// lblSourceFile
			this.lblSourceFile.AutoSize = true;
			this.lblSourceFile.Location = new System.Drawing.Point(8, 8);
			this.langRes1.SetLRSable(this.lblSourceFile, Common.LrsSystem.LRSOption.Translate);
			this.lblSourceFile.Name = "lblSourceFile";
			this.lblSourceFile.Size = new System.Drawing.Size(61, 13);
			this.lblSourceFile.TabIndex = 0;
			this.lblSourceFile.Text = "Source file:";
			// wzpValidData
			this.wzpValidData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.wzpValidData.Controls.Add(this.iftDataSelection);
			this.wzpValidData.Location = new System.Drawing.Point(7, 72);
			this.langRes1.SetLRSable(this.wzpValidData, Common.LrsSystem.LRSOption.Translate);
			this.wzpValidData.Name = "wzpValidData";
			this.wzpValidData.PageDescription = "Choose a supparator and valid data of the selected file";
			this.wzpValidData.PageHeaderImage = ((System.Drawing.Image)(resources.GetObject("wzpValidData.PageHeaderImage")));
			this.wzpValidData.PageTitle = "Valid data selection";
			this.wzpValidData.Size = new System.Drawing.Size(514, 318);
			this.wzpValidData.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpValidData.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpValidData.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpValidData.TabIndex = 8;
			// iftDataSelection
			this.iftDataSelection.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.iftDataSelection.BackColor = System.Drawing.SystemColors.Control;
			this.iftDataSelection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.iftDataSelection.Location = new System.Drawing.Point(0, 0);
			this.langRes1.SetLRSable(this.iftDataSelection, Common.LrsSystem.LRSOption.Translate);
			this.iftDataSelection.Name = "iftDataSelection";
			this.iftDataSelection.Size = new System.Drawing.Size(514, 318);
			this.iftDataSelection.TabIndex = 0;
			this.iftDataSelection.VisibleChanged += new System.EventHandler(this.iftDataSelection_VisibleChanged);
			// langRes1
			this.langRes1.ControlClass = "InsertTableWizard";
			this.langRes1.Namespace = "Controls";
			this.langRes1.Parent = this;
			// InsertTableWizard
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(528, 448);
			this.Controls.Add(this.wizImportTable);
			this.langRes1.SetLRSable(this, Common.LrsSystem.LRSOption.Translate);
			this.MaximizeBox = false;
			this.Name = "InsertTableWizard";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import data table from file";
			this.wizImportTable.ResumeLayout(false);
			this.wzpBrowse.ResumeLayout(false);
			this.wzpBrowse.PerformLayout();
			this.wzpValidData.ResumeLayout(false);
			((ISupportInitialize)(this.langRes1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
