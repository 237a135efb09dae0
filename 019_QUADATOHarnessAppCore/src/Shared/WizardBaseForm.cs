/*
 * Runs a four-page import wizard (source file, data region, column mapping, result) around an
 * import command supplied by the caller. The constructor wires the command, the invoker, an
 * ImportMapping and a TaskList shared with the result view. Page-change handlers load the chosen
 * template, fill the mapping grid and, when the mapping page is left forward, run the import while
 * pumping messages for progress and cancellation. Option settings can be saved to and read from
 * serialized template files in tmppath. Derived forms adjust behaviour through the virtual hooks,
 * and SetDataMapping lets a caller supply data before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using QUADATO.Harness.Core;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Primitives.Utils;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using System.IO;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.AppCore.ActuatorControls;

namespace QUADATO.Harness.AppCore.Shared
{
	public partial class WizardBaseForm : Primitives.Wizards.WizardStd
	{
		/// <summary>
		/// Folder used as the initial directory for the template dialogs and searched by LoadCMB
		/// and LoadTemplate; browsing to a template replaces it with that file's folder.
		/// </summary>
		private string tmppath;
		/// <summary>
		/// Creates an empty instance.
		/// </summary>
		public WizardBaseForm()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// Only the parameterized constructor creates this; the parameterless one leaves it null.
		/// </summary>
		protected ImportMapping _mapping;

		/// <summary>
		/// Next button text captured at construction, so WizardPageChanged can restore it after the
		/// mapping page relabels the button "Run".
		/// </summary>
		protected string next;

		/// <summary>
		/// Dialog filter whose second '|' segment LoadCMB uses as the file pattern; a filter
		/// without a '|' makes LoadCMB throw.
		/// </summary>
		private string _templatefilter;

		protected CmdD3DImportBase _workerCmd;

		private CommandInvoker _invoker;

		protected TaskList _tasks;

		/// <summary>
		/// Column order from a loaded template or from _mapping, handed to colMap.SetUp.
		/// </summary>
		protected int[] _colmap;

		/// <summary>
		/// True only while RunCommand executes; it blocks closing and turns Cancel into a
		/// confirmation prompt.
		/// </summary>
		protected bool _importInProgress;

		/// <summary>
		/// Set once the user confirms cancelling; the command polls it through
		/// _workerCmd_OnCancelQuery.
		/// </summary>
		private bool _CancelImport;

		private string _startupfolder;

		private Action<string> _filechosen;

		private Action<string> _templChosen;

		/// <summary>
		/// Set by SetDataMapping; when true, the startup folder and template list are not loaded,
		/// and the mapping page uses the supplied mapping.
		/// </summary>
		private bool _preparedData;

		protected bool _showOptions;

		/// <summary>
		/// command must be non-null, because its needed columns define the mapping and it receives
		/// the shared task list.
		/// </summary>
		public WizardBaseForm(int iconIndex, string name, string caption, string templatefilter, string helptopic,
			bool showOptions, string startupfolder,
			Action<string> filechosen, string templatePath, Action<string> templateChosen,
			CmdD3DImportBase command, CommandInvoker invoker)
		{
			InitializeComponent();
			Name = name;
			_startupfolder = startupfolder;
			_filechosen = filechosen;
			_templChosen = templateChosen;
			_showOptions = showOptions;
			_workerCmd = command;
			_invoker = invoker;
			_mapping = new ImportMapping();
			_mapping.SetColumns(_workerCmd.GetNeededCols());
			_tasks = new TaskList();
			// The command and tivResult share one TaskList, so tasks the command adds appear in
			// the result view.
			_workerCmd.ImportInfoTasks = _tasks;
			tivResult.SetUp(_tasks);
			fchSourceFile.CheckFileExists = true;
			fchSourceFile.CheckPathExists = true;
			// Two localized filter strings are joined with '|' to form a single dialog filter.
			fchSourceFile.Filter = Singleton<LRS>.Instance["TXTFilter", "TXTFilter"] + "|" + Singleton<LRS>.Instance["ALLFilter", "ALLFilter"];
			next = wizzImport.NextButtonText;
			Text = caption;

			// Page titles and descriptions are localized at runtime, replacing the designer text.
			wzpDataset.PageDescription = Singleton<LRS>.Instance["Controls", "wzpDataset.PageDescription", "wzpDataset.PageDescription"];
			wzpDataset.PageTitle = Singleton<LRS>.Instance["Controls", "wzpDataset.PageTitle", "wzpDataset.PageTitle"];
			wzpColMapping.PageDescription = Singleton<LRS>.Instance["Controls", "wzpColMapping.PageDescription", "wzpColMapping.PageDescription"];
			wzpColMapping.PageTitle = Singleton<LRS>.Instance["Controls", "wzpColMapping.PageTitle", "wzpColMapping.PageTitle"];
			wzpSource.PageDescription = Singleton<LRS>.Instance["Controls", "wzpSource.PageDescription", "wzpSource.PageDescription"];
			wzpSource.PageTitle = Singleton<LRS>.Instance["Controls", "wzpSource.PageTitle", "wzpSource.PageTitle"];
			wzpProgress.PageDescription = Singleton<LRS>.Instance["Controls", "wzpProgress.PageDescription", "wzpProgress.PageDescription"];
			wzpProgress.PageTitle = Singleton<LRS>.Instance["Controls", "wzpProgress.PageTitle", "wzpProgress.PageTitle"];
			_templatefilter = templatefilter;

			tmppath = templatePath;
			if (!FlexIOBase.DirExists(tmppath))
				FlexIO.GetDefaultTemplateDir();
			// iconIndex picks one of the four images keyed in the designer, so only 0 to 3 are
			// valid.
			wizzImport.HeaderImage = imlIcons.Images[iconIndex];
			helpProvider1.SetHelpKeyword(this, helptopic);
			helpProvider1.SetHelpString(this, helptopic);

			ControlUtils.SetWizardTo2007(wizzImport);
			colMap.Load2007Style();
			colMapBndl.Load2007Style();
		}


		/// <summary>
		/// Closing is refused while an import runs; otherwise the data selection state and source
		/// path are stored under keys ending in Name, so forms with different names keep separate
		/// settings.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (_importInProgress)
			{
				e.Cancel = true;
				return;
			}
			base.OnClosing(e);
			FormUISettings.Instance.SetValue("frmImportWizard.ift." + Name, iftDataSelection.GetState());
			FormUISettings.Instance.SetValue("frmImportWizard.path." + Name, fchSourceFile.Path);
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// Runs only at runtime, not in the designer.
			if (!DesignMode)
			{
				if (BaseApp.ActiveApplication is IFormIconProvider)
					Icon = ((IFormIconProvider)BaseApp.ActiveApplication).FormIcon;
				if (!_preparedData)
				{
					if (!string.IsNullOrEmpty(_startupfolder))
					{
						// The chooser opens in the parent of the startup folder, with the folder
						// itself as the current path.
						fchSourceFile.InitialPath = FlexIOBase.GetParentPath(_startupfolder);
						fchSourceFile.Path = _startupfolder;
					}
					LoadCMB();
				}
				if (_showOptions)
				{
					colMap.Height = grpDatasource.Height - 25;
				}
				else
				{
					// Without options, the data group grows to the page height minus 30 px and all
					// option controls are hidden.
					grpDatasource.Height = grpDatasource.Parent.Height - 30;
					rbDeleteAll.Visible = false;
					rbUpdate.Visible = false;
					grpAttachedparts.Visible = false;
					grpOptions.Visible = false;
				}

				// Derived wizards can disable the rapid prototype option by overriding
				// RapidPrototypesEnabled.
				chbRapid.Enabled = RapidPrototypesEnabled;
				colMap.Cols[0].Caption = "";

				wizzImport.HeaderImageSize = new Size(48, 48);
			}

		}

		/// <summary>
		/// Both counts are 0 when no command was given.
		/// </summary>
		protected int SuccessCount { get { if (_workerCmd == null) return 0; return _workerCmd.SuccessCount; } }

		protected int FailedCount { get { if (_workerCmd == null) return 0; return _workerCmd.FailedCount; } }

		protected virtual bool RapidPrototypesEnabled { get { return true; } }

		/// <summary>
		/// Must be called before the control is created, or OnCreateControl has already loaded the
		/// startup folder and template list.
		/// </summary>
		public void SetDataMapping(DataTable data, IEnumerable<int> mapping)
		{
			_mapping.Data = data;
			_mapping.SetMapping(mapping);
			_preparedData = true;
		}

		protected virtual void wizzImport_WizardPageChanged(object sender, DevComponents.DotNetBar.WizardPageChangeEventArgs e)
		{
			wizzImport.NextButtonText = next;
			// Only moving forward from the source page refreshes the selection control and applies
			// the template; moving back does not reload.
			if (e.OldPage == wzpSource && e.NewPage == wzpDataset)
			{
				iftDataSelection.SetControls();
				LoadTemplate();
			}

			if (e.NewPage == wzpColMapping)
			{
				if (_preparedData)
				{
					wzpColMapping.BackButtonEnabled = eWizardButtonState.True;
					_colmap = _mapping.GetMapping();
					colMap.SetUp(_mapping, _colmap);
				}
				else
					if (e.OldPage == wzpDataset)
					{
						_mapping.Data = iftDataSelection.GetDataTable();
						colMap.SetUp(_mapping, _colmap);
					}
				// Next is relabelled "Run" here because advancing from this page starts the
				// import.
				wizzImport.NextButtonText = Singleton<LRS>.Instance["Run", "Run"];
			}
			if (e.OldPage == wzpColMapping && e.NewPage == wzpProgress)
			{
				RunImport();
			}
		}

		/// <summary>
		/// Buttons are hidden by setting their widths to 0, and DoEvents repaints before the import
		/// begins; the finish button's width is saved and restored afterwards, while Cancel stays
		/// hidden.
		/// </summary>
		protected void RunImport()
		{
			int fbw = wizzImport.FinishButtonWidth;
			wizzImport.FinishButtonWidth = 0;
			wizzImport.BackButtonWidth = 0;
			wizzImport.NextButtonWidth = 0;
			Application.DoEvents();
			_tasks.Clear();
			RunCommand();
			// Pauses 200 ms, then shows the bar full regardless of the last reported value.
			System.Threading.Thread.Sleep(200);
			prgIMport.Value = prgIMport.Maximum;
			wizzImport.CancelButtonWidth = 0;
			wizzImport.SelectedPage.FinishButtonEnabled = eWizardButtonState.Auto;
			wizzImport.FinishButtonWidth = fbw;
		}

		protected virtual void  SetMappingsBeforeRun()
		{
			_mapping.SetMapping(colMap.GetDataColsOrder());
		}

		protected virtual void wizzImport_WizardPageChanging(object sender, WizardCancelPageChangeEventArgs e)
		{
			if (e.OldPage == wzpSource && e.NewPage == wzpDataset)
			{
				// The validator's result is used directly as Cancel, so true keeps the wizard on
				// the source page.
				e.Cancel = iftDataSelection.ValidateSourceFile(fchSourceFile.Path);
			}
		}

		private void wizzImport_FinishButtonClick(object sender, CancelEventArgs e)
		{
			_importInProgress = false;
			DialogResult = DialogResult.OK;
		}

		private void wizzImport_CancelButtonClick(object sender, CancelEventArgs e)
		{
			// During an import the user is asked once; a Yes is kept and reported to the command
			// at its next cancel query.
			if (_importInProgress)
			{
				if (!_CancelImport)
					_CancelImport = FlexMessageBox.ShowText(FlexMessageBox.Type.QUESTION, FlexMessageBox.Buttons.YES_NO, Singleton<LRS>.Instance["Project", "cancel_import", "cancel_import"]) == DialogResult.Yes;
			}
			else
				DialogResult = DialogResult.Cancel;
		}

		private void SetProgress(object sender, float val)
		{
			SetProgress(val);
		}

		protected void SetProgress(float val)
		{
			// val is a fraction clamped at 1; 0.456 gives 45, and 1.3 gives 100.
			if (val > 1) val = 1;
			prgIMport.Value = (int)(100 * val);
			// Pumps pending messages so the bar repaints and Cancel clicks are handled during the
			// import.
			Application.DoEvents();
		}

		private void RunCommand()
		{
			// Grid order is applied before the data is taken from _mapping.DataMapped.
			SetMappingsBeforeRun();
			_importInProgress = true;
			_workerCmd.OnProgressChanged += new QUADATO.Harness.Common.Events.ProgressHandler(SetProgress);
			_workerCmd.OnCancelQuery += new QUADATO.Harness.Core.Events.EPCancelableEventHandler(_workerCmd_OnCancelQuery);
			_workerCmd.SetUpImportSettings(GetImportEntSettings());
			SetDataToCommand(_mapping.DataMapped);

			_invoker.ExecuteCommand(_workerCmd);
			// Removal with new delegate instances works because delegates compare equal by target
			// and method.
			_workerCmd.OnCancelQuery -= new QUADATO.Harness.Core.Events.EPCancelableEventHandler(_workerCmd_OnCancelQuery);
			_workerCmd.OnProgressChanged -= new QUADATO.Harness.Common.Events.ProgressHandler(SetProgress);

			_importInProgress = false;
			// Adds a summary task with the success and failure counts.
			_tasks.Add(new TaskInfo(TASK_TYPE.INFO, _lrs_importSuccFail, SuccessCount, FailedCount, 0));
		}

		private void _workerCmd_OnCancelQuery(object sender, QUADATO.Harness.Core.Events.EPCancelEventArg e)
		{
			// Lets a pending Cancel click run before the flag is read.
			Application.DoEvents();
			e.Cancel = _CancelImport;
		}

		protected virtual void SetDataToCommand(IEnumerable<string[]> data)
		{
			// Materializes the mapped rows into a list before passing them to the command.
			_workerCmd.SetDataToProcess(data.ToList());
		}

		/// <summary>
		/// Serializes the current settings with FileManager to the chosen file; write errors are
		/// shown with the file name and the exception message.
		/// </summary>
		private void llbSaveTemplate_LinkClicked(object sender, EventArgs e)
		{
			SaveFileDialog sd = new SaveFileDialog();
			sd.InitialDirectory = tmppath;
			sd.OverwritePrompt = true;
			sd.Filter = _templatefilter;

			sd.RestoreDirectory = true;
			if (sd.ShowDialog() != DialogResult.OK)
				return;

			ImportSettings set = PrepareSettingsToSave();
			try
			{
				byte[] data = FileManager.SerializeObject(set);
				System.IO.File.WriteAllBytes(sd.FileName, data);
			}
			catch (Exception ex)
			{
				FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, Singleton<LRS>.Instance["cannot_write_file", ""].FormatMe(sd.FileName) + System.Environment.NewLine + "[" + ex.Message + "]");
			}
		}

		protected virtual ImportSettings PrepareSettingsToSave()
		{			
			// Snapshot of the data selection state, a copy of the grid's column order, and the
			// option flags.
			return new ImportSettings
			{
				IFT = iftDataSelection.GetState(),
				ColOrder = new List<int>(colMap.GetDataColsOrder()),
				Ent = GetImportEntSettings()
			};
		}

		/// <summary>
		/// The full file path is added to the combo; LoadTemplate accepts it through its full-path
		/// fallback.
		/// </summary>
		private void btnBrowseTemplate_Click(object sender, EventArgs e)
		{
			OpenFileDialog od = new OpenFileDialog();
			od.InitialDirectory = tmppath;
			od.Filter = _templatefilter;
			od.CheckPathExists = od.CheckFileExists = true;
			od.RestoreDirectory = true;
			if (od.ShowDialog() != DialogResult.OK)
				return;
			tmppath = FlexIOBase.GetParentPath(od.FileName);
			if(_templChosen != null)
				_templChosen(tmppath);
			cmbFileType.Items.Add(od.FileName);
			cmbFileType.SelectedItem = od.FileName;
		}

		private void btnBrowseTemplateN_Click(object sender, EventArgs e)
		{
			OpenFileDialog od = new OpenFileDialog();
			od.InitialDirectory = tmppath;
			od.Filter = _templatefilter;
			od.CheckPathExists = od.CheckFileExists = true;
			od.RestoreDirectory = true;
			if (od.ShowDialog() != DialogResult.OK)
				return;
			tmppath = FlexIOBase.GetParentPath(od.FileName);
			if(_templChosen != null)
				_templChosen(tmppath);
			cmbFileType.Items.Add(od.FileName);
			cmbFileType.SelectedItem = od.FileName;
		}

		string _extension;

		private void LoadCMB()
		{
			// For a filter "Templates|*.tpl", res is "*.tpl" and _extension ".tpl"; the combo
			// lists names without the extension.
			string res = _templatefilter.Split('|')[1].Trim();
			_extension = res.TrimStart('*');
			if (!FlexIOBase.DirExists(tmppath))
				return;
			var items = FlexIOBase.GetFiles(tmppath, false, res);
			foreach (string item in items)
				cmbFileType.Items.Add(FlexIOBase.GetFileNameWithoutExt(item));
		}

		/// <summary>
		/// Resolves the combo text: "Wires" becomes "Wires.tpl" in tmppath; if that file is
		/// missing, the text itself is tried as a path, and otherwise nothing is loaded.
		/// </summary>
		public void LoadTemplate()
		{
			string fname = cmbFileType.Text;
			if (!fname.EndsWith(_extension)) fname += _extension;

			string filepath = FlexIOBase.BuildPath(tmppath, fname);
			if (!FlexIOBase.FileExists(filepath))
				if (!FlexIOBase.FileExists(cmbFileType.Text))
					return;
				else
					filepath = cmbFileType.Text;
					

			ImportSettings set = null;
			try
			{
				// A failed read or cast shows a warning and leaves all controls unchanged.
				set = (ImportSettings)FileManager.DeserializeObject( File.ReadAllBytes(filepath));
			}
			catch (Exception)
			{
				FlexMessageBox.Warning("Project", "template_import_problem");
				return;
			}
			#region
			IFTSettings ifts = set.IFT;
			if (ifts != null)
				iftDataSelection.SetState(ifts);
			// Stored order is used when the mapping page is next set up.
			_colmap = set.ColOrder.ToArray();
			// The as-cast passes null for plain ImportSettings; the base hook ignores it.
			LoadBundleImportSettings(set as ImportSettingsBndl);
			#endregion


			ImportEntSettings ent = set.Ent;
			if (ent != null)
				LoadImportEntSettings(ent);
		}

		protected virtual void LoadBundleImportSettings(ImportSettingsBndl ise)
		{
		}

		private void rbDeleteAll_CheckedChanged(object sender, EventArgs e)
		{
			// Clear-all disables the three update checkboxes and Update existing enables them.
			enableOptions(!rbDeleteAll.Checked);
		}

		private void rbChange_CheckedChanged(object sender, EventArgs e)
		{
			enableOptions(rbUpdate.Checked);
		}

		private void enableOptions(bool e)
		{
			chbDeleteNL.Enabled = e;
			chbHighest.Enabled = e;
			chbUpdateChanged.Enabled = e;
		}

		protected virtual void LoadImportEntSettings(ImportEntSettings s)
		{
			rbUpdate.Checked = s.Update;
			// Update false selects the clear-all radio button.
			rbDeleteAll.Checked = !s.Update;
			chbUpdateChanged.Checked = s.UpdateChanged;
			chbHighest.Checked = s.CheckHighestVersion;
			chbDeleteNL.Checked = s.DeleteNotInLIst;
			chbMandatory.Checked = s.Mandatory;
			chbOptional.Checked = s.Optional;
			chbRapid.Checked = s.RapidProto;
			chbCaseSensitive.Checked = s.CaseSensitive;
		}

		/// <summary>
		/// The import run and template saving both use this, so they record the same options.
		/// </summary>
		protected virtual ImportEntSettings GetImportEntSettings()
		{
			ImportEntSettings ent = new ImportEntSettings
			{
				Update = rbUpdate.Checked,
				UpdateChanged = chbUpdateChanged.Checked,
				CheckHighestVersion = chbHighest.Checked,
				DeleteNotInLIst = chbDeleteNL.Checked,
				Mandatory = chbMandatory.Checked,
				Optional = chbOptional.Checked,
				RapidProto = chbRapid.Checked,
				CaseSensitive = chbCaseSensitive.Checked,
			};
			return ent;
		}

		private void biSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog sd = new System.Windows.Forms.SaveFileDialog();
			sd.AddExtension = true;
			sd.DefaultExt = ".txt";
			sd.Filter = Singleton<LRS>.Instance["TXTFilter", "TXTFilter"] + "|" + Singleton<LRS>.Instance["ALLFilter", "ALLFilter"];
			if (sd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return;
			try
			{
				using (var swr = System.IO.File.CreateText(sd.FileName))
				{

				    // Writes one line per non-fixed row, taking the first column after the fixed
				    // ones.
				    for(int i = tivResult.flexResults.Rows.Fixed; i < tivResult.flexResults.Rows.Count ;i++)
				    {
				        swr.WriteLine(tivResult.flexResults[i, tivResult.flexResults.Cols.Fixed+1].ToString());
				    }
				}
			}
			catch (Exception ex)
			{
				FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, Singleton<LRS>.Instance["cannot_write_file", ""].FormatMe(sd.FileName) + Environment.NewLine + "[" + ex.Message + "]");
			}
		}

		private void biCopyAll_Click(object sender, EventArgs e)
		{
			tivResult.flexResults.CopySelectionToClipboard();
		}

		private void fchSourceFile_PathChoosed(object sender, EventArgs e)
		{
			if( _filechosen != null )
				_filechosen(fchSourceFile.Path);
		}

		private void iftDataSelection_VisibleChanged(object sender, EventArgs e)
		{
			// Width is scaled by the horizontal DPI ratio each time visibility changes.
			iftDataSelection.Width = (int)(iftDataSelection.Parent.Width * this.GetDPI_XRatio());
		}

		private void iftDataSelectionBndl_VisibleChanged(object sender, EventArgs e)
		{
			iftDataSelectionBndl.Width = (int)(iftDataSelectionBndl.Parent.Width * this.GetDPI_XRatio());
		}
	}

}
