/*
 * Imports control points and bundles from one text file in two passes through a wizard. Leaving
 * the source page splits the file into a control-point temp file and a bundle temp file. Each part
 * then gets its own data-selection page and column-mapping page, filling _mapping and _mappingBndl
 * in turn. After the bundle mapping page the import runs, and SetDataToCommand hands both mapped
 * data sets to the command. Saved templates hold the selection state and column order of both
 * parts, plus the bundle-specific update and delete options.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.AppCore.Import
{
	public class frmImportWizardBundles : frmImportWizard
	{
		private const string SECTION_START = "[";

		private const string SECTION_END = "]";

		private const string SECTION_CP = "Control Points";

		private const string SECTION_CP_NOSPACE = "ControlPoints";

		private const string SECTION_BN = "Bundles";

		/// <summary>
		/// Column mapping for the bundle part; _mapping from the base class holds the control-point
		/// part.
		/// </summary>
		protected ImportMapping _mappingBndl;

		/// <summary>
		/// Bundle column order restored by LoadBundleImportSettings and passed to colMapBndl.SetUp
		/// when the bundle mapping page opens.
		/// </summary>
		protected int[] _colmapBndl;

		private Label label1;

		protected override bool RapidPrototypesEnabled => false;

		public frmImportWizardBundles()
		{
		}

		/// <summary>
		/// The bundle mapping takes its required columns from the command. Its ProcessAllCellsAfter
		/// is the localized caption of the command's control-point column key.
		/// </summary>
		public frmImportWizardBundles(string helptopic, string startupfolder, Action<string> filechosen, string templatePath, Action<string> templateChosen, CmdD3DImportBundles cmd, CommandInvoker invoker)
			: base(3, "wizzbndls", LRS.Instance["Studio", "import_bundles", "import_bundles"], $"{LRS.Instance["Studio", "import_template_b", "import_template_b"]}|*.hxbit", helptopic, showOptions: true, startupfolder, filechosen, templatePath, templateChosen, cmd, invoker)
		{
			_mappingBndl = new ImportMapping();
			_mappingBndl.SetColumns(cmd.GetNeededColsBndl());
			string cPColKey = cmd.GetCPColKey();
			_mappingBndl.ProcessAllCellsAfter = LRS.Instance["Controls", cPColKey, cPColKey];
			colMapBndl.Load2007Style();
			colMapBndl.Cols[0].Caption = "";
		}

		/// <summary>
		/// Replaces the base page list with six pages in this order: source, point dataset, point
		/// mapping, bundle dataset, bundle mapping, progress. Both data-selection controls receive
		/// the same settings instance, with TAB on and "#" as the omit string.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			wizzImport.WizardPages.Clear();
			wizzImport.WizardPages.AddRange(new WizardPage[6] { wzpSource, wzpDataset, wzpColMapping, wzpDataSetBndl, wzpColMappingBndl, wzpProgress });
			ResetBindingControls();
			langRes1.BeginInit();
			langRes1.EndInit();
			base.Text = LRS.Instance["Studio", "import_bundles", "import_bundles"];
			InitStepCaptionLRS();
			ActuatorControls.IFTSettings iFTSettings = new ActuatorControls.IFTSettings();
			iFTSettings.TAB = true;
			iFTSettings.OmitStr = "#";
			ActuatorControls.IFTSettings state = iFTSettings;
			iftDataSelection.SetState(state);
			iftDataSelectionBndl.SetState(state);
			colMap.Cols[0].Caption = "";
			colMapBndl.Cols[0].Caption = "";
		}

		/// <summary>
		/// The Next caption is reset on every change and becomes "Run" only on the bundle mapping
		/// page. Tables are reloaded into a mapping only when that page is entered from its own
		/// dataset page, so stepping back from a later page keeps the mapping as it was.
		/// </summary>
		protected override void wizzImport_WizardPageChanged(object sender, WizardPageChangeEventArgs e)
		{
			wizzImport.NextButtonText = _next;
			if (e.OldPage == wzpSource && e.NewPage == wzpDataset)
			{
				iftDataSelection.SetControls();
				LoadTemplate();
			}
			if (e.OldPage == wzpColMapping && e.NewPage == wzpDataSetBndl)
			{
				iftDataSelectionBndl.SetControls();
			}
			if (e.NewPage == wzpColMapping && e.OldPage == wzpDataset)
			{
				_mapping.Data = iftDataSelection.GetDataTable();
				colMap.SetUp(_mapping, _colmap);
			}
			if (e.NewPage == wzpColMappingBndl)
			{
				wizzImport.NextButtonText = LRS.Instance["Run", "Run"];
				if (e.OldPage == wzpDataSetBndl)
				{
					_mappingBndl.Data = iftDataSelectionBndl.GetDataTable();
					colMapBndl.SetUp(_mappingBndl, _colmapBndl);
				}
			}
			if (e.OldPage == wzpColMappingBndl && e.NewPage == wzpProgress)
			{
				RunImport();
			}
		}

		/// <summary>
		/// Reads the column orders the user set in both grids just before the import runs.
		/// </summary>
		protected override void SetMappingsBeforeRun()
		{
			_mapping.SetMapping(colMap.GetDataColsOrder());
			_mappingBndl.SetMapping(colMapBndl.GetDataColsOrder());
		}

		/// <summary>
		/// Only the step from the source page to the point dataset page is checked. For a source
		/// "data.txt" it writes bndls.import.txt and cpoints.import.txt into the temp directory. A
		/// true result from either ValidateSourceFile call cancels the step, and the bundle file is
		/// not checked once the point file has already returned true.
		/// </summary>
		protected override void wizzImport_WizardPageChanging(object sender, WizardCancelPageChangeEventArgs e)
		{
			if (e.OldPage != wzpSource || e.NewPage != wzpDataset)
			{
				return;
			}
			if (!FlexIOBase.FileExists(fchSourceFile.Path))
			{
				e.Cancel = true;
				return;
			}
			string extension = FlexIOBase.GetExtension(fchSourceFile.Path);
			string tempDir = FlexIOBase.GetTempDir();
			string bundlesFile = FlexIOBase.BuildPath(tempDir, "bndls.import." + extension);
			string pointsFile = FlexIOBase.BuildPath(tempDir, "cpoints.import." + extension);
			if (SplitImportedFile(fchSourceFile.Path, bundlesFile, pointsFile))
			{
				e.Cancel = iftDataSelection.ValidateSourceFile(pointsFile) || iftDataSelectionBndl.ValidateSourceFile(bundlesFile);
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Controls are reset to their defaults before loading, so a plain ImportEntSettings leaves
		/// the bundle checkboxes at those defaults.
		/// </summary>
		protected override void LoadImportEntSettings(ImportEntSettings s)
		{
			ResetBindingControls();
			base.LoadImportEntSettings(s);
			if (s is ImportEntSettingsBndl)
			{
				chbUpdateChangedBndl.Checked = ((ImportEntSettingsBndl)s).UpdateChangedBndl;
				chbDeleteNLBndl.Checked = ((ImportEntSettingsBndl)s).DeleteNotInListBundles;
			}
		}

		/// <summary>
		/// Copies each base option into the bundle subtype and adds the two bundle checkbox states.
		/// </summary>
		protected override ImportEntSettings GetImportEntSettings()
		{
			ImportEntSettingsBndl importEntSettingsBndl = new ImportEntSettingsBndl();
			ImportEntSettings importEntSettings = base.GetImportEntSettings();
			importEntSettingsBndl.Update = importEntSettings.Update;
			importEntSettingsBndl.DeleteNotInLIst = importEntSettings.DeleteNotInLIst;
			importEntSettingsBndl.UpdateChanged = importEntSettings.UpdateChanged;
			importEntSettingsBndl.CheckHighestVersion = importEntSettings.CheckHighestVersion;
			importEntSettingsBndl.Mandatory = importEntSettings.Mandatory;
			importEntSettingsBndl.Optional = importEntSettings.Optional;
			importEntSettingsBndl.UpdateChangedBndl = chbUpdateChangedBndl.Checked;
			importEntSettingsBndl.DeleteNotInListBundles = chbDeleteNLBndl.Checked;
			return importEntSettingsBndl;
		}

		/// <summary>
		/// Captures the selection state and column order of both parts, so a saved template
		/// restores both passes.
		/// </summary>
		protected override Shared.ImportSettings PrepareSettingsToSave()
		{
			return new Shared.ImportSettingsBndl
			{
				IFT = iftDataSelection.GetState(),
				ColOrder = new List<int>(colMap.GetDataColsOrder()),
				Ent = GetImportEntSettings(),
				IFTBndl = iftDataSelectionBndl.GetState(),
				ColOrderBndl = new List<int>(colMapBndl.GetDataColsOrder())
			};
		}

		/// <summary>
		/// A null settings object changes nothing. A null IFTBndl keeps the current bundle
		/// selection state, but the column order is still taken.
		/// </summary>
		protected override void LoadBundleImportSettings(Shared.ImportSettingsBndl ise)
		{
			if (ise != null)
			{
				ActuatorControls.IFTSettings iFTBndl = ise.IFTBndl;
				if (iFTBndl != null)
				{
					iftDataSelectionBndl.SetState(iFTBndl);
				}
				_colmapBndl = ise.ColOrderBndl.ToArray();
			}
		}

		/// <summary>
		/// The data argument is ignored; the command gets the point rows first and the bundle rows
		/// second.
		/// </summary>
		protected override void SetDataToCommand(IEnumerable<string[]> data)
		{
			((CmdD3DImportBundles)_workerCmd).SetDataToProcess(_mapping.DataMapped, _mappingBndl.DataMapped);
		}

		/// <summary>
		/// Works in three phases. Lines are skipped up to a line starting with "[Control Points]"
		/// or "[ControlPoints]" (case-insensitive), and that header is dropped. Lines up to
		/// "[Bundles]" go to the point file, and every later line goes to the bundle file. For
		/// example, "x", "[ControlPoints]", "a", "b", "[Bundles]", "c" gives points a, b and
		/// bundles c. With no header, both files come out empty but the result is still true.
		/// </summary>
		private bool SplitImportedFile(string filename, string bundleFile, string pointFile)
		{
			bool result = false;
			// A missing source returns false before any temp file is created.
			if (!FlexIOBase.FileExists(filename))
			{
				return result;
			}
			FileStream fileStream = null;
			TextReader textReader = null;
			TextWriter bundleWriter = null;
			TextWriter pointWriter = null;
			try
			{
				// FileMode.Create overwrites temp files left by an earlier run.
				bundleWriter = new StreamWriter(new FlexIOBase.EditFileStream(bundleFile, FileMode.Create));
				pointWriter = new StreamWriter(new FlexIOBase.EditFileStream(pointFile, FileMode.Create));
				fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				textReader = new StreamReader(fileStream);
				string line;
				while (!((line = textReader.ReadLine()) == null) && !line.StartsWith("[Control Points]", StringComparison.InvariantCultureIgnoreCase) && !line.StartsWith("[ControlPoints]", StringComparison.InvariantCultureIgnoreCase))
				{
				}
				while ((line = textReader.ReadLine()) != null && !line.StartsWith("[Bundles]", StringComparison.InvariantCultureIgnoreCase))
				{
					pointWriter.WriteLine(line);
				}
				while ((line = textReader.ReadLine()) != null)
				{
					bundleWriter.WriteLine(line);
				}
				// Closed objects are set to null so the finally block does not close them a second
				// time.
				if (pointWriter != null)
				{
					pointWriter.Flush();
					pointWriter.Close();
					pointWriter = null;
				}
				if (bundleWriter != null)
				{
					bundleWriter.Flush();
					bundleWriter.Close();
					bundleWriter = null;
				}
				if (textReader != null)
				{
					textReader.Close();
					textReader = null;
				}
				result = true;
			}
			catch (Exception)
			{
				// Any read or write failure shows an error with the source extension in upper case
				// and returns false, which cancels the page change.
				FlexMessageBox.Error("Controls", "WrongTXT", FlexIOBase.GetExtension(filename).ToUpper());
				return false;
			}
			finally
			{
				pointWriter?.Close();
				bundleWriter?.Close();
				fileStream?.Close();
				textReader?.Close();
			}
			return result;
		}

		/// <summary>
		/// Restores default option states. Most point-part options end up disabled, while the
		/// bundle update and delete-not-in-list options stay enabled.
		/// </summary>
		private void ResetBindingControls()
		{
			grpAttachedparts.Enabled = false;
			rbUpdate.Checked = true;
			rbDeleteAll.Checked = false;
			rbDeleteAll.Enabled = (rbUpdate.Enabled = false);
			chbHighest.Checked = (chbHighest.Enabled = false);
			chbUpdateChanged.Enabled = (chbUpdateChanged.Checked = true);
			chbUpdateChangedBndl.Enabled = (chbUpdateChangedBndl.Checked = true);
			chbDeleteNL.Checked = (chbDeleteNL.Enabled = false);
			chbDeleteNLBndl.Checked = false;
			chbDeleteNLBndl.Enabled = true;
			chbRapid.Checked = false;
			chbRapid.Enabled = true;
			llbSaveTemplate.Enabled = false;
			llbSaveTemplateBndl.Enabled = true;
			lblImportType.Enabled = (cmbFileType.Enabled = (btnBrowseTemplate.Enabled = true));
			// This overrides the earlier Enabled = true. RapidPrototypesEnabled is false here, so
			// both rapid checkboxes end up disabled and unchecked.
			chbRapidBndl.Enabled = (chbRapid.Enabled = RapidPrototypesEnabled);
			if (!RapidPrototypesEnabled)
			{
				chbRapidBndl.Checked = (chbRapid.Checked = false);
			}
			chbMandatory.Checked = (chbMandatoryBndl.Checked = false);
		}

		/// <summary>
		/// Sets localized captions for the bundle pages. The base dataset and mapping pages get
		/// their point-specific texts.
		/// </summary>
		private void InitStepCaptionLRS()
		{
			wzpDataSetBndl.PageDescription = LRS.Instance["Controls", "wzpDataSetBndl.PageDescription", "wzpDataSetBndl.PageDescription"];
			wzpDataSetBndl.PageTitle = LRS.Instance["Controls", "wzpDataSetBndl.PageTitle", "wzpDataSetBndl.PageTitle"];
			wzpColMappingBndl.PageDescription = LRS.Instance["Controls", "wzpColMappingBndl.PageDescription", "wzpColMappingBndl.PageDescription"];
			wzpColMappingBndl.PageTitle = LRS.Instance["Controls", "wzpColMappingBndl.PageTitle", "wzpColMappingBndl.PageTitle"];
			wzpDataset.PageDescription = LRS.Instance["Controls", "wzpDataset.PageDescriptionPoints", "wzpDataset.PageDescriptionPoints"];
			wzpDataset.PageTitle = LRS.Instance["Controls", "wzpDataset.PageTitlePoints", "wzpDataset.PageTitlePoints"];
			wzpColMapping.PageDescription = LRS.Instance["Controls", "wzpColMapping.PageDescriptionPoints", "wzpColMapping.PageDescriptionPoints"];
			wzpColMapping.PageTitle = LRS.Instance["Controls", "wzpColMapping.PageTitlePoints", "wzpColMapping.PageTitlePoints"];
		}

		/// <summary>
		/// Designer layout. label1 is added to the point dataset page, and the bundle grid and page
		/// controls get their sizes and styles.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colMap)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colMapBndl)).BeginInit();
			this.wizzImport.SuspendLayout();
			this.wzpDataset.SuspendLayout();
			this.wzpColMapping.SuspendLayout();
			this.wzpSource.SuspendLayout();
			this.wzpDataSetBndl.SuspendLayout();
			this.wzpColMappingBndl.SuspendLayout();
			this.grpAttachedparts.SuspendLayout();
			this.grpAttachedpartsBndl.SuspendLayout();
			this.SuspendLayout();
			// chbMandatory
			this.chbMandatory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.langRes1.SetLRSable(this.chbMandatory, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			// chbOptional
			this.chbOptional.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.langRes1.SetLRSable(this.chbOptional, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			// langRes1
			this.langRes1.ControlClass = "frmImportWizardBundles";
			// colMap
			this.colMap.Rows.Count = 2;
			this.colMap.Rows.DefaultSize = 18;
			this.colMap.Size = new System.Drawing.Size(554, 119);
			// colMapBndl
			this.colMapBndl.Rows.Count = 2;
			this.colMapBndl.Rows.DefaultSize = 18;
			this.colMapBndl.Size = new System.Drawing.Size(562, 128);
			// chbHighest
			this.chbHighest.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// lblImportType
			this.lblImportType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblImportType.Size = new System.Drawing.Size(60, 16);
			// rbDeleteAll
			this.rbDeleteAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// rbUpdate
			this.rbUpdate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// chbDeleteNL
			this.chbDeleteNL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// chbUpdateChanged
			this.chbUpdateChanged.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// wizzImport
			this.wizzImport.BackButtonWidth = 0;
			this.wizzImport.BackColor = System.Drawing.Color.Transparent;
			this.wizzImport.FinishButtonWidth = 0;
			this.wizzImport.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
			this.wizzImport.FooterStyle.BackColorGradientAngle = 90;
			this.wizzImport.FooterStyle.BorderBottomWidth = 1;
			this.wizzImport.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
			this.wizzImport.FooterStyle.BorderLeftWidth = 1;
			this.wizzImport.FooterStyle.BorderRightWidth = 1;
			this.wizzImport.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
			this.wizzImport.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
			this.wizzImport.FooterStyle.BorderTopWidth = 1;
			this.wizzImport.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wizzImport.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.wizzImport.FooterStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemText;
			this.wizzImport.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.wizzImport.HeaderStyle.BackColorGradientAngle = 90;
			this.wizzImport.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
			this.wizzImport.HeaderStyle.BorderBottomWidth = 1;
			this.wizzImport.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
			this.wizzImport.HeaderStyle.BorderLeftWidth = 1;
			this.wizzImport.HeaderStyle.BorderRightWidth = 1;
			this.wizzImport.HeaderStyle.BorderTopWidth = 1;
			this.wizzImport.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wizzImport.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.wizzImport.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemText;
			this.wizzImport.NextButtonText = "";
			this.wizzImport.NextButtonWidth = 0;
			this.wizzImport.Controls.SetChildIndex(this.wzpProgress, 0);
			this.wizzImport.Controls.SetChildIndex(this.wzpColMapping, 0);
			this.wizzImport.Controls.SetChildIndex(this.wzpDataset, 0);
			this.wizzImport.Controls.SetChildIndex(this.wzpSource, 0);
			// wzpDataset
			this.wzpDataset.Controls.Add(this.label1);
			this.wzpDataset.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpDataset.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpDataset.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpDataset.Controls.SetChildIndex(this.iftDataSelection, 0);
			this.wzpDataset.Controls.SetChildIndex(this.label1, 0);
			// wzpColMapping
			this.wzpColMapping.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpColMapping.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpColMapping.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// wzpSource
			this.wzpSource.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpSource.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpSource.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// wzpProgress
			this.wzpProgress.BackColor = System.Drawing.Color.Transparent;
			this.wzpProgress.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpProgress.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpProgress.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// wzpDataSetBndl
			this.wzpDataSetBndl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpDataSetBndl.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpDataSetBndl.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// wzpColMappingBndl
			this.wzpColMappingBndl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpColMappingBndl.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpColMappingBndl.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wzpColMappingBndl.Controls.SetChildIndex(this.llbSaveTemplateBndl, 0);
			this.wzpColMappingBndl.Controls.SetChildIndex(this.grpAttachedpartsBndl, 0);
			this.wzpColMappingBndl.Controls.SetChildIndex(this.chbCaseSensitiveBndl, 0);
			this.wzpColMappingBndl.Controls.SetChildIndex(this.chbRapidBndl, 0);
			// grpAttachedparts
			this.grpAttachedparts.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpAttachedparts.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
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
			// llbSaveTemplate
			this.llbSaveTemplate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.llbSaveTemplate.Size = new System.Drawing.Size(134, 15);
			// llbSaveTemplateBndl
			this.llbSaveTemplateBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.llbSaveTemplateBndl.Size = new System.Drawing.Size(134, 15);
			// chbRapid
			this.chbRapid.BackColor = System.Drawing.Color.Transparent;
			this.chbRapid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// chbCaseSensitive
			this.chbCaseSensitive.BackColor = System.Drawing.Color.Transparent;
			this.chbCaseSensitive.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// chbRapidBndl
			this.chbRapidBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// chbCaseSensitiveBndl
			this.chbCaseSensitiveBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// chbHighestBndl
			this.chbHighestBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// chbDeleteNLBndl
			this.chbDeleteNLBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// rbUpdateBndl
			this.rbUpdateBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// chbUpdateChangedBndl
			this.chbUpdateChangedBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// rbDeleteAllBndl
			this.rbDeleteAllBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// grpAttachedpartsBndl
			this.grpAttachedpartsBndl.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpAttachedpartsBndl.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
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
			// chbMandatoryBndl
			this.chbMandatoryBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// chbOptionalBndl
			this.chbOptionalBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// label1
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Tahoma", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label1.ForeColor = System.Drawing.Color.Maroon;
			this.label1.Location = new System.Drawing.Point(214, 40);
			this.langRes1.SetLRSable(this.label1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(172, 58);
			this.label1.TabIndex = 1;
			this.label1.Text = "label1";
			// frmImportWizardBundles
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(607, 401);
			this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.Name = "frmImportWizardBundles";
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colMap)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colMapBndl)).EndInit();
			this.wizzImport.ResumeLayout(false);
			this.wzpDataset.ResumeLayout(false);
			this.wzpDataset.PerformLayout();
			this.wzpColMapping.ResumeLayout(false);
			this.wzpColMapping.PerformLayout();
			this.wzpSource.ResumeLayout(false);
			this.wzpSource.PerformLayout();
			this.wzpDataSetBndl.ResumeLayout(false);
			this.wzpColMappingBndl.ResumeLayout(false);
			this.wzpColMappingBndl.PerformLayout();
			this.grpAttachedparts.ResumeLayout(false);
			this.grpAttachedparts.PerformLayout();
			this.grpAttachedpartsBndl.ResumeLayout(false);
			this.grpAttachedpartsBndl.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
