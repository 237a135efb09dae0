/*
 * A Windows Forms wizard that walks the user from picking a source file and an optional template,
 * through choosing the data region and mapping source columns onto the columns an import command
 * needs, to running that command and listing its results. The constructor wires together the
 * import command, a command invoker and a TaskList. That TaskList is shared by the command and the
 * result view. Page-change events drive the flow: leaving the source page loads the chosen
 * template, entering the mapping page builds the column map, and going from mapping to progress
 * runs the import. Templates are serialized ImportSettings that hold the data-selection state, the
 * column order and the import options, and subclasses extend them through protected virtual hooks.
 * Closing is refused while an import runs and otherwise saves UI state keyed by the form's Name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.AppCore.ActuatorControls;
using QUADATO.Harness.AppCore.Properties;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Utils;
using LabelStd = QUADATO.Harness.Primitives.StdControls.LabelStd;
using RadioButtonStd = QUADATO.Harness.Primitives.StdControls.RadioButtonStd;
using WizardPage = DevComponents.DotNetBar.WizardPage;

namespace QUADATO.Harness.AppCore.Import
{
  /// <summary>
  /// Protected controls and virtual members let subclasses add their own settings, column mapping
  /// and data handling on top of the same page flow.
  /// </summary>
  public class frmImportWizard : Form
  {
    #region fields
    /// <summary>
    /// Template file extension with its leading '*' removed, filled in by LoadCMB from the template
    /// filter and appended by LoadTemplate to bare template names.
    /// </summary>
    string _extension;
    /// <summary>
    /// Folder searched for templates; it falls back to the default template folder when the given
    /// one is missing, and moves to wherever the user browses a template from.
    /// </summary>
    string _tmppath;
    private CommandInvoker _invoker;
    private string _startupFolder;
    /// <summary>
    /// Reports the chosen source path back to the caller each time the file chooser picks one.
    /// </summary>
    private Action<string> _fileChosen;
    /// <summary>
    /// Reports the folder of a browsed template back to the caller, so the caller can keep it as
    /// the next template path.
    /// </summary>
    private Action<string> _templChosen;
    /// <summary>
    /// Set by SetDataMapping; when true the startup folder and template list are skipped, and the
    /// mapping page uses the supplied mapping instead of the data-selection page.
    /// </summary>
    bool _preparedData = false;
    string _templatefilter;
    string _lrs_importSuccFail = Singleton<LRS>.Instance["import_succfail", "import_succfail"];
    /// <summary>
    /// Becomes true once the user confirms cancelling a running import; WorkerCmd_OnCancelQuery
    /// hands it to the command.
    /// </summary>
    bool _cancelImport = false;
    protected ImportMapping _mapping;
    /// <summary>
    /// Original Next button caption, restored on every page change because the mapping page
    /// relabels the button to Run.
    /// </summary>
    protected string _next;
    /// <summary>
    /// Shared with the command (as ImportInfoTasks) and with tivResult, so messages the command
    /// adds show up in the result view.
    /// </summary>
    protected TaskList _tasks;
    protected CmdD3DImportBase _workerCmd;
    /// <summary>
    /// Column order from a template or from the supplied mapping, passed to colMap.SetUp when the
    /// mapping page opens.
    /// </summary>
    protected int[] _colmap;
    /// <summary>
    /// True only while RunCommand runs; it blocks closing and turns Cancel into an abort request.
    /// </summary>
    protected bool _importInProgress;
    protected bool _showOptions;
    #endregion

    #region controls
    private System.ComponentModel.IContainer components;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblSourceFile;
    private DevComponents.DotNetBar.Controls.ProgressBarX prgIMport;
    protected QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbMandatory;
    protected QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbOptional;
    private TaskItemView tivResult;
    private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
    private DevComponents.DotNetBar.ButtonItem buttonItem1;
    private DevComponents.DotNetBar.ButtonItem biCopyAll;
    private DevComponents.DotNetBar.ButtonItem biSave;
    private QUADATO.Harness.Core.FlexHelpProvider helpProvider1;
    private System.Windows.Forms.ImageList imlIcons;
    protected QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
    private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpDataSourceBndl;
    protected QUADATO.Harness.AppCore.ActuatorControls.ImportFileToTable iftDataSelection;
    protected QUADATO.Harness.AppCore.ActuatorControls.ImportFileToTable iftDataSelectionBndl;
    protected QUADATO.Harness.Primitives.Browsers.FileChooser fchSourceFile;
    protected flexColMap colMap;
    protected flexColMap colMapBndl;
    protected QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbHighest;
    protected QUADATO.Harness.Primitives.StdControls.LabelStd lblImportType;
    protected QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbDeleteAll;
    protected QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbUpdate;
    protected QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbDeleteNL;
    protected QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbUpdateChanged;
    protected DevComponents.DotNetBar.Wizard wizzImport;
    protected DevComponents.DotNetBar.WizardPage wzpDataset;
    protected DevComponents.DotNetBar.WizardPage wzpColMapping;
    protected DevComponents.DotNetBar.WizardPage wzpSource;
    protected DevComponents.DotNetBar.WizardPage wzpProgress;
    protected DevComponents.DotNetBar.WizardPage wzpDataSetBndl;
    protected DevComponents.DotNetBar.WizardPage wzpColMappingBndl;
    protected QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpAttachedparts;
    protected QUADATO.Harness.Primitives.StdControls.LabelLinkStd llbSaveTemplate;
    protected QUADATO.Harness.Primitives.StdControls.LabelLinkStd llbSaveTemplateBndl;
    protected QUADATO.Harness.Primitives.StdControls.ComboBoxStd cmbFileType;
    protected DevComponents.DotNetBar.ButtonX btnBrowseTemplate;
    private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpOptions;
    private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpDatasource;
    protected QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbRapid;
    protected QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbCaseSensitive;
    protected QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbRapidBndl;
    protected QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbCaseSensitiveBndl;
    private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpOptionsBndl;
    protected QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbHighestBndl;
    protected QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbDeleteNLBndl;
    protected QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbUpdateBndl;
    protected QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbUpdateChangedBndl;
    protected QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbDeleteAllBndl;
    protected QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpAttachedpartsBndl;
    protected QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbMandatoryBndl;
    protected QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbOptionalBndl;
    private QUADATO.Harness.Primitives.StdControls.ButtonStd btnBrowseTemplateN;
    private System.Windows.Forms.Panel panel1;
    #endregion

    #region constructor
    public frmImportWizard()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The command must be non-null, since its needed columns define the mapping targets; iconIndex
    /// selects one of the four images in imlIcons for the wizard header.
    /// </summary>
    public frmImportWizard(int iconIndex, string name,
      string caption,
      string templatefilter, string helptopic,
      bool showOptions, string startupfolder,
      Action<string> filechosen, string templatePath, Action<string> templateChosen, CmdD3DImportBase command,
      CommandInvoker invoker)
    {
      InitializeComponent();

      Name = name;
      _startupFolder = startupfolder;
      _fileChosen = filechosen;
      _templChosen = templateChosen;
      _showOptions = showOptions;
      _workerCmd = command;
      _invoker = invoker;
      _mapping = new ImportMapping();
      string[] act_cols = _workerCmd.GetNeededCols();
      _mapping.SetColumns(act_cols);
      _tasks = new TaskList();
      // Giving the command the same list the result view shows means its task entries appear on
      // the progress page without any copying.
      _workerCmd.ImportInfoTasks = _tasks;
      tivResult.SetUp(_tasks);
      fchSourceFile.CheckFileExists = true;
      fchSourceFile.CheckPathExists = true;
      fchSourceFile.Filter = Singleton<LRS>.Instance["TXTFilter", "TXTFilter"] + "|" + Singleton<LRS>.Instance["ALLFilter", "ALLFilter"];

      // Captured before any page change can relabel the button.
      _next = wizzImport.NextButtonText;
      Text = caption;
      wzpDataset.PageDescription = Singleton<LRS>.Instance["Controls", "wzpDataset.PageDescription", "wzpDataset.PageDescription"];
      wzpDataset.PageTitle = Singleton<LRS>.Instance["Controls", "wzpDataset.PageTitle", "wzpDataset.PageTitle"];
      wzpColMapping.PageDescription = Singleton<LRS>.Instance["Controls", "wzpColMapping.PageDescription", "wzpColMapping.PageDescription"];
      wzpColMapping.PageTitle = Singleton<LRS>.Instance["Controls", "wzpColMapping.PageTitle", "wzpColMapping.PageTitle"];
      wzpSource.PageDescription = Singleton<LRS>.Instance["Controls", "wzpSource.PageDescription", "wzpSource.PageDescription"];
      wzpSource.PageTitle = Singleton<LRS>.Instance["Controls", "wzpSource.PageTitle", "wzpSource.PageTitle"];
      wzpProgress.PageDescription = Singleton<LRS>.Instance["Controls", "wzpProgress.PageDescription", "wzpProgress.PageDescription"];
      wzpProgress.PageTitle = Singleton<LRS>.Instance["Controls", "wzpProgress.PageTitle", "wzpProgress.PageTitle"];

      _templatefilter = templatefilter;
      _tmppath = templatePath;
      // A missing template folder is replaced now, so LoadCMB, the file dialogs and LoadTemplate
      // all work against an existing folder.
      if (!FlexIOBase.DirExists(_tmppath))
        _tmppath = FlexIO.GetDefaultTemplateDir();

      wizzImport.HeaderImage = imlIcons.Images[iconIndex];
      helpProvider1.SetHelpKeyword(this, helptopic);
      helpProvider1.SetHelpString(this, helptopic);

      ControlUtils.SetWizardTo2007(wizzImport);

      colMap.Load2007Style();
      colMapBndl.Load2007Style();

    }

    /// <summary>
    /// The three counts read zero when no command is set, so the summary task can still be built.
    /// </summary>
    protected int SuccessCount
    {
      get { return _workerCmd == null ? 0 : _workerCmd.SuccessCount; }
    }

    protected int FailedCount
    {
      get { return _workerCmd == null ? 0 : _workerCmd.FailedCount; }
    }

    protected int DeletedCount
    {
      get { return _workerCmd == null ? 0 : _workerCmd.DeletedCount; }
    }

    /// <summary>
    /// Subclasses override this to disable the rapid-prototype checkbox; OnCreateControl applies
    /// it.
    /// </summary>
    protected virtual bool RapidPrototypesEnabled
    {
      get { return true; }
    }
    #endregion

    #region public methods
    /// <summary>
    /// The combo text is first tried as a name in the template folder, with the extension added if
    /// missing (with filter "Templates|*.tpl", "wires" becomes _tmppath\wires.tpl). Failing that,
    /// the text is tried as a full path, as added by the browse buttons. If neither file exists the
    /// method returns without changing anything.
    /// </summary>
    public void LoadTemplate()
    {
      string filnam = cmbFileType.Text;
      if (!filnam.EndsWith(this._extension))
      {
        filnam += this._extension;
      }
      string substrpath = FlexIOBase.BuildPath(_tmppath, filnam);
      if (!FlexIOBase.FileExists(substrpath))
      {
        //just in case of filename without extenstion
        if (!FlexIOBase.FileExists(cmbFileType.Text))
          return;
        substrpath = cmbFileType.Text;
      }
      ImportSettings stt = null;
      try
      {
        // Any read or deserialization error shows a warning and leaves the current settings
        // untouched.
        stt = (ImportSettings)FileManager.DeserializeObject(System.IO.File.ReadAllBytes(substrpath));
      }
      catch (Exception)
      {
        FlexMessageBox.Warning("Project", "template_import_problem");
        return;
      }
      var ift = stt.IFT;
      if (ift != null) iftDataSelection.SetState(ift);

      // Stored rather than applied; it reaches colMap when the mapping page is next entered from
      // the data-set page.
      _colmap = stt.ColOrder.ToArray();

      // The 'as' cast passes null for a plain ImportSettings, and the base hook ignores its
      // argument anyway.
      LoadBundleImportSettings(stt as ImportSettingsBndl);

      var ies = stt.Ent;
      if (ies != null) LoadImportEntSettings(ies);
    }

    /// <summary>
    /// Must be called before the form's controls are created, because OnCreateControl reads
    /// _preparedData to decide whether to load the startup folder and template list.
    /// </summary>
    public void SetDataMapping(DataTable data, IEnumerable<int> mapping)
    {
      _mapping.Data = data;
      _mapping.SetMapping(mapping);
      _preparedData = true;
    }

    /// <summary>
    /// Returning early with Cancel set keeps the form open while RunCommand is still running;
    /// otherwise the data-selection state, the source path and the layout are saved under keys that
    /// include Name, so each wizard instance keeps separate settings.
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
      UIFormSet.SaveForm(GetType().Name.ToString() + Name, this);
    }

    /// <summary>
    /// Runtime-only setup, skipped in the designer. It sets the icon, fills the source path and
    /// template list unless data was prepared, and lays out the mapping page according to
    /// _showOptions. Saved layout is restored last.
    /// </summary>
    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      if (!DesignMode)
      {
        if (Utils.ObjectIs<IFormIconProvider>(BaseApp.ActiveApplication))
          Icon = ((IFormIconProvider)BaseApp.ActiveApplication).FormIcon;
        if (!_preparedData)
        {
          if (!string.IsNullOrEmpty(_startupFolder))
          {
            // The chooser opens in the startup folder's parent while showing the folder itself as
            // the current path.
            fchSourceFile.InitialPath = FlexIOBase.GetParentPath(_startupFolder);
            fchSourceFile.Path = _startupFolder;
          }
          LoadCMB();
        }
        if (_showOptions)
        {
          colMap.Height = grpDatasource.Height - 25;
        }
        else
        {
          // Without options, the data-source group grows to its parent's height minus 30 pixels
          // and the option controls are hidden.
          grpDatasource.Height = grpDatasource.Parent.Height - 30;
          rbDeleteAll.Visible = false;
          rbUpdate.Visible = false;
          grpAttachedparts.Visible = false;
          grpOptions.Visible = false;
        }
        chbRapid.Enabled = RapidPrototypesEnabled;
        colMap.Cols[0].Caption = string.Empty;
        wizzImport.HeaderImageSize = new Size(48, 48);

        UIFormSet.LoadForm(GetType().Name.ToString() + Name, this);
      }
    }

    protected virtual void LoadBundleImportSettings(ImportSettingsBndl ise) { }

    /// <summary>
    /// Snapshot of the current page state used when saving a template; subclasses override it to
    /// return an extended settings object.
    /// </summary>
    protected virtual ImportSettings PrepareSettingsToSave()
    {
      return new ImportSettings()
      {
        IFT = iftDataSelection.GetState(),
        ColOrder = new List<int>(colMap.GetDataColsOrder()),
        Ent = GetImportEntSettings()
      };
    }

    /// <summary>
    /// rbUpdate and rbDeleteAll are set to opposite values, which fires their CheckedChanged
    /// handlers and so enables or disables the dependent option boxes to match.
    /// </summary>
    protected virtual void LoadImportEntSettings(ImportEntSettings s)
    {
      rbUpdate.Checked = s.Update;
      rbDeleteAll.Checked = !s.Update;
      chbUpdateChanged.Checked = s.UpdateChanged;
      chbHighest.Checked = s.CheckHighestVersion;
      chbDeleteNL.Checked = s.DeleteNotInLIst;

      chbMandatory.Checked = s.Mandatory;
      chbOptional.Checked = s.Optional;

      chbRapid.Checked = s.RapidProto;
      chbCaseSensitive.Checked = s.CaseSensitive;
    }

    protected virtual ImportEntSettings GetImportEntSettings()
    {
      return new ImportEntSettings()
      {
        Update = rbUpdate.Checked,
        UpdateChanged = chbUpdateChanged.Checked,
        CheckHighestVersion = chbHighest.Checked,
        DeleteNotInLIst = chbDeleteNL.Checked,
        Mandatory = chbMandatory.Checked,
        Optional = chbOptional.Checked,
        RapidProto = chbRapid.Checked,
        CaseSensitive = chbCaseSensitive.Checked
      };
    }

    /// <summary>
    /// The navigation buttons are hidden by setting their widths to zero, and DoEvents repaints
    /// them before the import starts. After RunCommand the bar is forced to full, Cancel stays
    /// hidden, and only Finish is restored, so the user can only close the wizard.
    /// </summary>
    protected void RunImport()
    {
      int backupWidth = wizzImport.FinishButtonWidth;
      wizzImport.FinishButtonWidth = 0;
      wizzImport.BackButtonWidth = 0;
      wizzImport.NextButtonWidth = 0;
      Application.DoEvents();
      _tasks.Clear();
      RunCommand();
      Thread.Sleep(200);
      prgIMport.Value = prgIMport.Maximum;
      wizzImport.CancelButtonWidth = 0;
      wizzImport.SelectedPage.FinishButtonEnabled = eWizardButtonState.Auto;
      wizzImport.FinishButtonWidth = backupWidth;
    }

    /// <summary>
    /// val is a fraction scaled to hundredths and truncated: 0.456 gives 45. Values above 1 are
    /// clamped, so 1.3 gives 100. DoEvents keeps the form painting and responsive during the
    /// import.
    /// </summary>
    protected void SetProgress(float val)
    {
      if (val > 1) val = 1;
      this.prgIMport.Value = (int)(100 * val);
      Application.DoEvents();
    }

    /// <summary>
    /// Materializes the mapped rows into a list for the command; subclasses override it to reshape
    /// the data first.
    /// </summary>
    protected virtual void SetDataToCommand(IEnumerable<string[]> data)
    {
      _workerCmd.SetDataToProcess(data.ToList());
    }
    #endregion

    #region private methods
    /// <summary>
    /// The template filter needs at least one '|'; the pattern after the first one gives both the
    /// search pattern and the extension ("Templates|*.tpl" gives "*.tpl" and ".tpl"). Matching
    /// files are listed by name without extension.
    /// </summary>
    void LoadCMB()
    {
      string ext = _templatefilter.Split('|')[1].Trim();
      _extension = ext.TrimStart('*');
      if (!FlexIOBase.DirExists(_tmppath)) return;
      foreach (var itm in FlexIOBase.GetFiles(_tmppath, false, ext))
      {
        cmbFileType.Items.Add(FlexIOBase.GetFileNameWithoutExt(itm));
      }
    }

    /// <summary>
    /// Adapter with the sender-and-value signature needed to attach to the command's progress
    /// event.
    /// </summary>
    void SetProgress(object sender, float val)
    {
      SetProgress(val);
    }

    /// <summary>
    /// The user's column order is applied before the data is mapped and handed over. The handlers
    /// are attached only for the ExecuteCommand call, and the summary task with success, failure
    /// and deletion counts is added after the flag is cleared.
    /// </summary>
    void RunCommand()
    {
      SetMappingsBeforeRun();
      _importInProgress = true;
      _workerCmd.OnProgressChanged += SetProgress;
      _workerCmd.OnCancelQuery += WorkerCmd_OnCancelQuery;
      _workerCmd.SetUpImportSettings(GetImportEntSettings());
      SetDataToCommand(_mapping.DataMapped);
      _invoker.ExecuteCommand(_workerCmd);
      _workerCmd.OnCancelQuery -= WorkerCmd_OnCancelQuery;
      _workerCmd.OnProgressChanged -= SetProgress;
      _importInProgress = false;
      _tasks.Add(new TaskInfo(TASK_TYPE.INFO, _lrs_importSuccFail, SuccessCount, FailedCount, DeletedCount));
    }

    /// <summary>
    /// Enables or disables the three update-related options together; used by both radio-button
    /// handlers.
    /// </summary>
    void EnableOptions(bool enable)
    {
      chbDeleteNL.Enabled = enable;
      chbHighest.Enabled = enable;
      chbUpdateChanged.Enabled = enable;
    }
    #endregion
    #region event handlers
    /// <summary>
    /// Serializes PrepareSettingsToSave into the chosen file; a write error shows the file name and
    /// the exception message. Both save-template links share this handler.
    /// </summary>
    private void llbSaveTemplate_LinkClicked(object sender, EventArgs e)
    {
      var fileDialog = new SaveFileDialog();
      fileDialog.InitialDirectory = _tmppath;
      fileDialog.OverwritePrompt = true;
      fileDialog.Filter = _templatefilter;
      fileDialog.RestoreDirectory = true;
      if (fileDialog.ShowDialog() != DialogResult.OK) return;

      var stt = PrepareSettingsToSave();
      try
      {
        System.IO.File.WriteAllBytes(fileDialog.FileName, FileManager.SerializeObject(stt));
      }
      catch (Exception ex)
      {
        FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, Singleton<LRS>.Instance["cannot_write_file", ""].FormatMe(fileDialog.FileName)
          + Environment.NewLine + "[" + ex.Message + "]");
      }
    }

    /// <summary>
    /// After a template is picked, the template folder follows it and the caller is notified. The
    /// full path is added to the combo and selected, so LoadTemplate later takes its full-path
    /// branch.
    /// </summary>
    private void btnBrowseTemplate_Click(object sender, EventArgs e)
    {
      var fileDialog = new OpenFileDialog();
      fileDialog.InitialDirectory = _tmppath;
      fileDialog.Filter = _templatefilter;
      fileDialog.CheckPathExists = fileDialog.CheckFileExists = true;
      fileDialog.RestoreDirectory = true;
      if (fileDialog.ShowDialog() != DialogResult.OK) return;
      _tmppath = FlexIOBase.GetParentPath(fileDialog.FileName);
      if (_templChosen != null)
        _templChosen.Invoke(_tmppath);
      cmbFileType.Items.Add(fileDialog.FileName);
      //refresh
      cmbFileType.SelectedItem = fileDialog.FileName;
    }

    /// <summary>
    /// Same behaviour as btnBrowseTemplate_Click, for the second browse button.
    /// </summary>
    private void btnBrowseTemplateN_Click(object sender, EventArgs e)
    {
      OpenFileDialog fileDialog = new OpenFileDialog();
      fileDialog.InitialDirectory = _tmppath;
      fileDialog.Filter = _templatefilter;
      fileDialog.CheckPathExists = fileDialog.CheckFileExists = true;
      fileDialog.RestoreDirectory = true;
      if (fileDialog.ShowDialog() != DialogResult.OK) return;
      _tmppath = FlexIOBase.GetParentPath(fileDialog.FileName);
      if (_templChosen != null)
        _templChosen.Invoke(_tmppath);
      cmbFileType.Items.Add(fileDialog.FileName);
      //refresh
      cmbFileType.SelectedItem = fileDialog.FileName;
    }



    private void rbDeleteAll_CheckedChanged(object sender, EventArgs e)
    {
      EnableOptions(!rbDeleteAll.Checked);
    }
    private void rbChange_CheckedChanged(object sender, EventArgs e)
    {
      EnableOptions(rbUpdate.Checked);
    }

    /// <summary>
    /// Called by the command while it runs; DoEvents lets a pending Cancel click be handled before
    /// the flag is read.
    /// </summary>
    private void WorkerCmd_OnCancelQuery(object sender, EPCancelEventArg e)
    {
      Application.DoEvents();
      e.Cancel = _cancelImport;
    }
    
    /// <summary>
    /// Drives the wizard by page transition; the Next caption is reset first and relabelled to Run
    /// only on the mapping page.
    /// </summary>
    protected virtual void wizzImport_WizardPageChanged(object sender, WizardPageChangeEventArgs e)
    {
      wizzImport.NextButtonText = _next;
      // The template is loaded only when moving forward from the source page, after the
      // data-selection control is set up.
      if (e.OldPage == wzpSource && e.NewPage == wzpDataset)
      {
        iftDataSelection.SetControls();
        LoadTemplate();
      }
      if (e.NewPage == wzpColMapping)
      {
        // With prepared data, the supplied mapping defines the column order and Back is forced on.
        if (_preparedData)
        {
          wzpColMapping.BackButtonEnabled = eWizardButtonState.True;
          _colmap = _mapping.GetMapping();
          colMap.SetUp(_mapping, _colmap);
        }
        else if (e.OldPage == wzpDataset)
        {
          // The table comes from the region selected on the data-set page, combined with the
          // column order from any loaded template.
          _mapping.Data = iftDataSelection.GetDataTable();
          colMap.SetUp(_mapping, _colmap);
        }
        wizzImport.NextButtonText = Singleton<LRS>.Instance["Run", "Run"];
      }
      // Only the mapping-to-progress step starts the import.
      if (e.OldPage == wzpColMapping && e.NewPage == wzpProgress)
      {
        RunImport();
      }
    }

    /// <summary>
    /// Pushes the order the user set in colMap into the mapping just before the data is mapped;
    /// subclasses can override it.
    /// </summary>
    protected virtual void SetMappingsBeforeRun()
    {
      _mapping.SetMapping(colMap.GetDataColsOrder());
    }

    /// <summary>
    /// The move from source to data set is cancelled when ValidateSourceFile returns true, so a
    /// true result keeps the user on the source page.
    /// </summary>
    protected virtual void wizzImport_WizardPageChanging(object sender, WizardCancelPageChangeEventArgs e)
    {
      if (e.OldPage == wzpSource && e.NewPage == wzpDataset)
        e.Cancel = iftDataSelection.ValidateSourceFile(fchSourceFile.Path);
    }

    private void wizzImport_FinishButtonClick(object sender, CancelEventArgs e)
    {
      _importInProgress = false;
      this.DialogResult = DialogResult.OK;
    }
    /// <summary>
    /// While importing, Cancel asks once for confirmation, and a Yes is handed to the command
    /// through WorkerCmd_OnCancelQuery. Otherwise it closes the form with DialogResult.Cancel.
    /// </summary>
    private void wizzImport_CancelButtonClick(object sender, CancelEventArgs e)
    {
      if (_importInProgress)
      {
        if (!_cancelImport)
          _cancelImport = FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, FlexMessageBox.Buttons.YES_NO,
          Singleton<LRS>.Instance["Project", "cancel_import", "cancel_import"], false) == DialogResult.Yes;
      }
      else
        this.DialogResult = DialogResult.Cancel;
    }

    private void fchSourceFile_PathChoosed(object sender, EventArgs e)
    {
      if (_fileChosen != null)
        _fileChosen.Invoke(fchSourceFile.Path);
    }

    /// <summary>
    /// Width is the parent width scaled by the horizontal DPI ratio; a 666-pixel parent at ratio
    /// 1.25 gives 832.
    /// </summary>
    private void iftDataSelection_VisibleChanged(object sender, EventArgs e)
    {
      iftDataSelection.Width = (int)(iftDataSelection.Parent.Width
                                    * Utils.GetDPI_XRatio(this));
    }

    private void iftDataSelectionBndl_VisibleChanged(object sender, EventArgs e)
    {
      iftDataSelectionBndl.Width = (int)(iftDataSelectionBndl.Parent.Width
                                    * Utils.GetDPI_XRatio(this));
    }

    /// <summary>
    /// Writes one line per non-fixed result row, taking the cell in the column just after the fixed
    /// columns; a write error shows the file name and the message.
    /// </summary>
    private void biSave_Click(object sender, EventArgs e)
    {
      SaveFileDialog dlg = new SaveFileDialog();
      dlg.AddExtension = true;
      dlg.DefaultExt = ".txt";
      dlg.Filter = Singleton<LRS>.Instance["TXTFilter", "TXTFilter"] + "|" + Singleton<LRS>.Instance["ALLFilter", "ALLFilter"];

      if (dlg.ShowDialog() != DialogResult.OK) return;
      try
      {
        using (System.IO.StreamWriter sw = System.IO.File.CreateText(dlg.FileName))
          for (int i = tivResult.flexResults.Rows.Fixed;
            i < tivResult.flexResults.Rows.Count; i++)
          {
            sw.WriteLine(tivResult.flexResults[i, tivResult.flexResults.Cols.Fixed + 1].ToString());
          }
      }
      catch (Exception ex)
      {
        FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, Singleton<LRS>.Instance["cannot_write_file", ""].FormatMe(dlg.FileName)
          + Environment.NewLine + "[" + ex.Message + "]");
      }
    }
    private void biCopyAll_Click(object sender, EventArgs e)
    {
      tivResult.flexResults.CopySelectionToClipboard();
    }
    #endregion

    #region designer
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the wizard's pages run source, data set, column mapping, progress, and the
    /// page-change, finish and cancel handlers are attached here.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportWizard));
      this.wzpDataset = new DevComponents.DotNetBar.WizardPage();
      this.iftDataSelection = new QUADATO.Harness.AppCore.ActuatorControls.ImportFileToTable();
      this.wzpColMapping = new DevComponents.DotNetBar.WizardPage();
      this.llbSaveTemplate = new QUADATO.Harness.Primitives.StdControls.LabelLinkStd(this.components);
      this.chbCaseSensitive = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chbRapid = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.grpDatasource = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
      this.colMap = new flexColMap();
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
      this.tivResult = new TaskItemView();
      this.prgIMport = new DevComponents.DotNetBar.Controls.ProgressBarX();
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
      this.colMapBndl = new flexColMap();
      this.llbSaveTemplateBndl = new QUADATO.Harness.Primitives.StdControls.LabelLinkStd(this.components);
      this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
      this.imlIcons = new System.Windows.Forms.ImageList(this.components);
      this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
      this.wzpDataset.SuspendLayout();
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
      this.wzpDataSetBndl.SuspendLayout();
      this.wzpColMappingBndl.SuspendLayout();
      this.grpOptionsBndl.SuspendLayout();
      this.grpAttachedpartsBndl.SuspendLayout();
      this.grpDataSourceBndl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.colMapBndl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
      this.SuspendLayout();
      // 
      // wzpDataset
      // 
      this.wzpDataset.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.wzpDataset.AntiAlias = false;
      this.wzpDataset.BackColor = System.Drawing.Color.Transparent;
      this.wzpDataset.Controls.Add(this.iftDataSelection);
      this.wzpDataset.Location = new System.Drawing.Point(7, 92);
      this.langRes1.SetLRSable(this.wzpDataset, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.wzpDataset.Name = "wzpDataset";
      this.wzpDataset.PageDescription = "Choose a separator and define data region";
      this.wzpDataset.PageTitle = "Valid data selection";
      this.wzpDataset.Size = new System.Drawing.Size(666, 359);
      this.wzpDataset.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.wzpDataset.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.wzpDataset.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.wzpDataset.TabIndex = 11;
      // 
      // iftDataSelection
      // 
      this.iftDataSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.iftDataSelection.BackColor = System.Drawing.Color.Transparent;
      this.iftDataSelection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.iftDataSelection.Location = new System.Drawing.Point(0, 0);
      this.langRes1.SetLRSable(this.iftDataSelection, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
      this.iftDataSelection.Name = "iftDataSelection";
      this.iftDataSelection.Size = new System.Drawing.Size(666, 370);
      this.iftDataSelection.TabIndex = 0;
      this.iftDataSelection.VisibleChanged += new System.EventHandler(this.iftDataSelection_VisibleChanged);
      // 
      // wzpColMapping
      // 
      this.wzpColMapping.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
      this.wzpColMapping.Size = new System.Drawing.Size(666, 359);
      this.wzpColMapping.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.wzpColMapping.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.wzpColMapping.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.wzpColMapping.TabIndex = 0;
      // 
      // llbSaveTemplate
      // 
      this.llbSaveTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.llbSaveTemplate.AutoRight = false;
      this.llbSaveTemplate.AutoSize = true;
      this.llbSaveTemplate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.llbSaveTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
      this.llbSaveTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.llbSaveTemplate.ForeColor = System.Drawing.SystemColors.WindowText;
      this.llbSaveTemplate.IsControlInvalid = false;
      this.llbSaveTemplate.Location = new System.Drawing.Point(501, 345);
      this.langRes1.SetLRSable(this.llbSaveTemplate, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.llbSaveTemplate.Name = "llbSaveTemplate";
      this.llbSaveTemplate.Size = new System.Drawing.Size(134, 15);
      this.llbSaveTemplate.TabIndex = 3;
      this.llbSaveTemplate.Text = "#Save settings as template";
      this.llbSaveTemplate.Click += new System.EventHandler(this.llbSaveTemplate_LinkClicked);
      // 
      // chbCaseSensitive
      // 
      this.chbCaseSensitive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chbCaseSensitive.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chbCaseSensitive.FocusCuesEnabled = false;
      this.chbCaseSensitive.IsControlInvalid = false;
      this.chbCaseSensitive.Location = new System.Drawing.Point(226, 345);
      this.langRes1.SetLRSable(this.chbCaseSensitive, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chbCaseSensitive.Name = "chbCaseSensitive";
      this.chbCaseSensitive.Size = new System.Drawing.Size(220, 16);
      this.chbCaseSensitive.TabIndex = 4;
      this.chbCaseSensitive.Text = "#Case Sensitive Names";
      // 
      // chbRapid
      // 
      this.chbRapid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chbRapid.AutoSize = true;
      this.chbRapid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chbRapid.FocusCuesEnabled = false;
      this.chbRapid.IsControlInvalid = false;
      this.chbRapid.Location = new System.Drawing.Point(15, 345);
      this.langRes1.SetLRSable(this.chbRapid, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chbRapid.Name = "chbRapid";
      this.chbRapid.Size = new System.Drawing.Size(173, 16);
      this.chbRapid.TabIndex = 4;
      this.chbRapid.Text = "#Use Rapid Prototypes";
      // 
      // grpDatasource
      // 
      this.grpDatasource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.grpDatasource.BackColor = System.Drawing.Color.Transparent;
      this.grpDatasource.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.grpDatasource.Controls.Add(this.colMap);
      this.grpDatasource.DisabledBackColor = System.Drawing.Color.Empty;
      this.grpDatasource.DrawTitleBox = false;
      this.grpDatasource.IsControlInvalid = false;
      this.grpDatasource.Location = new System.Drawing.Point(4, 3);
      this.langRes1.SetLRSable(this.grpDatasource, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.grpDatasource.Name = "grpDatasource";
      this.grpDatasource.Padding = new System.Windows.Forms.Padding(10, 2, 10, 10);
      this.grpDatasource.Size = new System.Drawing.Size(649, 239);
      this.grpDatasource.Style.BackColor2SchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(51));
      this.grpDatasource.Style.BackColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(51));
      this.grpDatasource.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpDatasource.Style.BorderBottomWidth = 1;
      this.grpDatasource.Style.BorderColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(52));
      this.grpDatasource.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpDatasource.Style.BorderLeftWidth = 1;
      this.grpDatasource.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpDatasource.Style.BorderRightWidth = 1;
      this.grpDatasource.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpDatasource.Style.BorderTopWidth = 1;
      this.grpDatasource.Style.CornerDiameter = 4;
      this.grpDatasource.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.grpDatasource.Style.TextColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(6));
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
      this.colMap.BorderStyle = ((C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum)(3));
      this.colMap.ColumnInfo = "2,1,0,0,0,90,Columns:0{Width:20;AllowResizing:False;}\t";
      this.colMap.Dock = System.Windows.Forms.DockStyle.Fill;
      this.colMap.ExtendLastCol = true;
      this.colMap.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
      this.colMap.IsControlInvalid = false;
      this.colMap.Location = new System.Drawing.Point(10, 2);
      this.langRes1.SetLRSable(this.colMap, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.colMap.Name = "colMap";
      this.colMap.Rows.Count = 2;
      this.colMap.Rows.DefaultSize = 18;
      this.colMap.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
      this.colMap.Size = new System.Drawing.Size(627, 209);
      this.colMap.StyleInfo = resources.GetString("colMap.StyleInfo");
      this.colMap.TabIndex = 0;
      // 
      // grpOptions
      // 
      this.grpOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.grpOptions.BackColor = System.Drawing.Color.Transparent;
      this.grpOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.grpOptions.Controls.Add(this.chbHighest);
      this.grpOptions.Controls.Add(this.chbDeleteNL);
      this.grpOptions.Controls.Add(this.rbUpdate);
      this.grpOptions.Controls.Add(this.chbUpdateChanged);
      this.grpOptions.Controls.Add(this.rbDeleteAll);
      this.grpOptions.DisabledBackColor = System.Drawing.Color.Empty;
      this.grpOptions.DrawTitleBox = false;
      this.grpOptions.IsControlInvalid = false;
      this.grpOptions.Location = new System.Drawing.Point(4, 248);
      this.langRes1.SetLRSable(this.grpOptions, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.grpOptions.Name = "grpOptions";
      this.grpOptions.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
      this.grpOptions.Size = new System.Drawing.Size(461, 93);
      this.grpOptions.Style.BackColor2SchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(51));
      this.grpOptions.Style.BackColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(51));
      this.grpOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOptions.Style.BorderBottomWidth = 1;
      this.grpOptions.Style.BorderColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(52));
      this.grpOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOptions.Style.BorderLeftWidth = 1;
      this.grpOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOptions.Style.BorderRightWidth = 1;
      this.grpOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOptions.Style.BorderTopWidth = 1;
      this.grpOptions.Style.CornerDiameter = 4;
      this.grpOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.grpOptions.Style.TextColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(6));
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
      this.chbHighest.IsControlInvalid = false;
      this.chbHighest.Location = new System.Drawing.Point(221, 52);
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
      this.chbDeleteNL.IsControlInvalid = false;
      this.chbDeleteNL.Location = new System.Drawing.Point(221, 8);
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
      this.rbUpdate.IsControlInvalid = false;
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
      this.chbUpdateChanged.IsControlInvalid = false;
      this.chbUpdateChanged.Location = new System.Drawing.Point(221, 30);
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
      this.rbDeleteAll.IsControlInvalid = false;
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
      this.grpAttachedparts.DisabledBackColor = System.Drawing.Color.Empty;
      this.grpAttachedparts.DrawTitleBox = false;
      this.grpAttachedparts.IsControlInvalid = false;
      this.grpAttachedparts.Location = new System.Drawing.Point(471, 248);
      this.langRes1.SetLRSable(this.grpAttachedparts, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.grpAttachedparts.Name = "grpAttachedparts";
      this.grpAttachedparts.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
      this.grpAttachedparts.Size = new System.Drawing.Size(185, 93);
      this.grpAttachedparts.Style.BackColor2SchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(51));
      this.grpAttachedparts.Style.BackColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(51));
      this.grpAttachedparts.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpAttachedparts.Style.BorderBottomWidth = 1;
      this.grpAttachedparts.Style.BorderColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(52));
      this.grpAttachedparts.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpAttachedparts.Style.BorderLeftWidth = 1;
      this.grpAttachedparts.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpAttachedparts.Style.BorderRightWidth = 1;
      this.grpAttachedparts.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpAttachedparts.Style.BorderTopWidth = 1;
      this.grpAttachedparts.Style.CornerDiameter = 4;
      this.grpAttachedparts.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.grpAttachedparts.Style.TextColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(6));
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
      this.chbMandatory.IsControlInvalid = false;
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
      this.chbOptional.IsControlInvalid = false;
      this.chbOptional.Location = new System.Drawing.Point(13, 32);
      this.langRes1.SetLRSable(this.chbOptional, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chbOptional.Name = "chbOptional";
      this.chbOptional.Size = new System.Drawing.Size(71, 16);
      this.chbOptional.TabIndex = 1;
      this.chbOptional.Text = "#Optional";
      // 
      // wzpSource
      // 
      this.wzpSource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
      this.wzpSource.Size = new System.Drawing.Size(666, 359);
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
      this.lblImportType.IsControlInvalid = false;
      this.lblImportType.Location = new System.Drawing.Point(16, 92);
      this.langRes1.SetLRSable(this.lblImportType, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblImportType.Name = "lblImportType";
      this.lblImportType.Size = new System.Drawing.Size(60, 16);
      this.lblImportType.TabIndex = 2;
      this.lblImportType.Text = "#Template:";
      // 
      // panel1
      // 
      this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.panel1.Controls.Add(this.cmbFileType);
      this.panel1.Controls.Add(this.btnBrowseTemplate);
      this.panel1.Location = new System.Drawing.Point(8, 112);
      this.langRes1.SetLRSable(this.panel1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.panel1.Margin = new System.Windows.Forms.Padding(0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(649, 24);
      this.panel1.TabIndex = 6;
      // 
      // cmbFileType
      // 
      this.cmbFileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbFileType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbFileType.FormattingEnabled = true;
      this.cmbFileType.IsControlInvalid = false;
      this.cmbFileType.ItemHeight = 15;
      this.cmbFileType.Location = new System.Drawing.Point(0, 0);
      this.langRes1.SetLRSable(this.cmbFileType, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
      this.cmbFileType.Margin = new System.Windows.Forms.Padding(0);
      this.cmbFileType.Name = "cmbFileType";
      this.cmbFileType.Size = new System.Drawing.Size(625, 21);
      this.cmbFileType.TabIndex = 3;
      // 
      // btnBrowseTemplate
      // 
      this.btnBrowseTemplate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnBrowseTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnBrowseTemplate.ColorTable = ((DevComponents.DotNetBar.eButtonColor)(3));
      this.btnBrowseTemplate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnBrowseTemplate.Location = new System.Drawing.Point(624, 0);
      this.langRes1.SetLRSable(this.btnBrowseTemplate, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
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
      this.lblSourceFile.IsControlInvalid = false;
      this.lblSourceFile.Location = new System.Drawing.Point(16, 20);
      this.langRes1.SetLRSable(this.lblSourceFile, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblSourceFile.Name = "lblSourceFile";
      this.lblSourceFile.Size = new System.Drawing.Size(65, 16);
      this.lblSourceFile.TabIndex = 0;
      this.lblSourceFile.Text = "#Source file:";
      // 
      // fchSourceFile
      // 
      this.fchSourceFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
      this.fchSourceFile.Size = new System.Drawing.Size(649, 25);
      this.fchSourceFile.TabIndex = 1;
      this.fchSourceFile.Tag = "!nolrs";
      this.fchSourceFile.PathChoosed += new System.EventHandler(this.fchSourceFile_PathChoosed);
      // 
      // btnBrowseTemplateN
      // 
      this.btnBrowseTemplateN.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnBrowseTemplateN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnBrowseTemplateN.ColorTable = ((DevComponents.DotNetBar.eButtonColor)(3));
      this.btnBrowseTemplateN.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnBrowseTemplateN.IsControlInvalid = false;
      this.btnBrowseTemplateN.Location = new System.Drawing.Point(455, 204);
      this.langRes1.SetLRSable(this.btnBrowseTemplateN, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
      this.btnBrowseTemplateN.Margin = new System.Windows.Forms.Padding(0);
      this.btnBrowseTemplateN.Name = "btnBrowseTemplateN";
      this.btnBrowseTemplateN.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
      this.btnBrowseTemplateN.Size = new System.Drawing.Size(24, 19);
      this.btnBrowseTemplateN.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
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
      this.wizzImport.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
      this.wizzImport.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
      this.wizzImport.FooterStyle.BorderTopWidth = 1;
      this.wizzImport.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.wizzImport.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.wizzImport.FooterStyle.TextColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(54));
      this.wizzImport.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.wizzImport.HeaderDescriptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.wizzImport.HeaderDescriptionIndent = 16;
      this.wizzImport.HeaderHeight = 80;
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
      this.wizzImport.HeaderStyle.TextColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(54));
      this.wizzImport.HelpButtonVisible = false;
      this.wizzImport.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
      this.wizzImport.Location = new System.Drawing.Point(0, 0);
      this.langRes1.SetLRSable(this.wizzImport, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.wizzImport.Name = "wizzImport";
      this.wizzImport.Size = new System.Drawing.Size(680, 509);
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
      this.wzpProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.wzpProgress.AntiAlias = false;
      this.wzpProgress.Controls.Add(this.contextMenuBar1);
      this.wzpProgress.Controls.Add(this.prgIMport);
      this.wzpProgress.Controls.Add(this.tivResult);
      this.wzpProgress.Location = new System.Drawing.Point(7, 92);
      this.langRes1.SetLRSable(this.wzpProgress, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.wzpProgress.Name = "wzpProgress";
      this.wzpProgress.PageDescription = "Please wait while importing. Post import results";
      this.wzpProgress.PageTitle = "Import result";
      this.wzpProgress.Size = new System.Drawing.Size(666, 359);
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
      // 
      // buttonItem1
      // 
      this.buttonItem1.AutoExpandOnClick = true;
      this.langRes1.SetLRSable(this.buttonItem1, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
      this.buttonItem1.Name = "buttonItem1";
      this.buttonItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biCopyAll,
            this.biSave});
      this.buttonItem1.Tag = "!nolrs";
      this.buttonItem1.Text = "#buttonItem1";
      // 
      // biCopyAll
      // 
      this.biCopyAll.Image = Resources._16_CopyDoc;
      this.langRes1.SetLRSable(this.biCopyAll, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.biCopyAll.Name = "biCopyAll";
      this.biCopyAll.Text = "#Copy selected to clipboard";
      this.biCopyAll.Click += new System.EventHandler(this.biCopyAll_Click);
      // 
      // biSave
      // 
      this.biSave.Image = Resources._16_Save;
      this.langRes1.SetLRSable(this.biSave, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.biSave.Name = "biSave";
      this.biSave.Text = "#Save result";
      this.biSave.Click += new System.EventHandler(this.biSave_Click);
      // 
      // tivResult
      // 
      this.tivResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.contextMenuBar1.SetContextMenuEx(this.tivResult, this.buttonItem1);
      this.tivResult.Location = new System.Drawing.Point(9, 40);
      this.langRes1.SetLRSable(this.tivResult, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.tivResult.Name = "tivResult";
      this.tivResult.Size = new System.Drawing.Size(646, 316);
      this.tivResult.TabIndex = 1;
      // 
      // prgIMport
      // 
      this.prgIMport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.prgIMport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.prgIMport.Location = new System.Drawing.Point(9, 8);
      this.langRes1.SetLRSable(this.prgIMport, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.prgIMport.Name = "prgIMport";
      this.prgIMport.Size = new System.Drawing.Size(645, 24);
      this.prgIMport.TabIndex = 0;
      // 
      // wzpDataSetBndl
      // 
      this.wzpDataSetBndl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
      this.iftDataSelectionBndl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.iftDataSelectionBndl.BackColor = System.Drawing.Color.Transparent;
      this.iftDataSelectionBndl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.iftDataSelectionBndl.Location = new System.Drawing.Point(0, 0);
      this.langRes1.SetLRSable(this.iftDataSelectionBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
      this.iftDataSelectionBndl.Name = "iftDataSelectionBndl";
      this.iftDataSelectionBndl.Size = new System.Drawing.Size(593, 271);
      this.iftDataSelectionBndl.TabIndex = 1;
      this.iftDataSelectionBndl.VisibleChanged += new System.EventHandler(this.iftDataSelectionBndl_VisibleChanged);
      // 
      // wzpColMappingBndl
      // 
      this.wzpColMappingBndl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
      this.chbRapidBndl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chbRapidBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chbRapidBndl.Enabled = false;
      this.chbRapidBndl.FocusCuesEnabled = false;
      this.chbRapidBndl.IsControlInvalid = false;
      this.chbRapidBndl.Location = new System.Drawing.Point(17, 255);
      this.langRes1.SetLRSable(this.chbRapidBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chbRapidBndl.Name = "chbRapidBndl";
      this.chbRapidBndl.Size = new System.Drawing.Size(173, 16);
      this.chbRapidBndl.TabIndex = 12;
      this.chbRapidBndl.Text = "#Use Rapid Prototypes";
      // 
      // chbCaseSensitiveBndl
      // 
      this.chbCaseSensitiveBndl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chbCaseSensitiveBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chbCaseSensitiveBndl.Enabled = false;
      this.chbCaseSensitiveBndl.FocusCuesEnabled = false;
      this.chbCaseSensitiveBndl.IsControlInvalid = false;
      this.chbCaseSensitiveBndl.Location = new System.Drawing.Point(201, 255);
      this.langRes1.SetLRSable(this.chbCaseSensitiveBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chbCaseSensitiveBndl.Name = "chbCaseSensitiveBndl";
      this.chbCaseSensitiveBndl.Size = new System.Drawing.Size(220, 16);
      this.chbCaseSensitiveBndl.TabIndex = 11;
      this.chbCaseSensitiveBndl.Text = "#Case Sensitive Names";
      // 
      // grpOptionsBndl
      // 
      this.grpOptionsBndl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.grpOptionsBndl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.grpOptionsBndl.Controls.Add(this.chbHighestBndl);
      this.grpOptionsBndl.Controls.Add(this.chbDeleteNLBndl);
      this.grpOptionsBndl.Controls.Add(this.rbUpdateBndl);
      this.grpOptionsBndl.Controls.Add(this.chbUpdateChangedBndl);
      this.grpOptionsBndl.Controls.Add(this.rbDeleteAllBndl);
      this.grpOptionsBndl.DisabledBackColor = System.Drawing.Color.Empty;
      this.grpOptionsBndl.DrawTitleBox = false;
      this.grpOptionsBndl.IsControlInvalid = false;
      this.grpOptionsBndl.Location = new System.Drawing.Point(3, 156);
      this.langRes1.SetLRSable(this.grpOptionsBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.grpOptionsBndl.Name = "grpOptionsBndl";
      this.grpOptionsBndl.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
      this.grpOptionsBndl.Size = new System.Drawing.Size(418, 93);
      this.grpOptionsBndl.Style.BackColor2SchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(51));
      this.grpOptionsBndl.Style.BackColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(51));
      this.grpOptionsBndl.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOptionsBndl.Style.BorderBottomWidth = 1;
      this.grpOptionsBndl.Style.BorderColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(52));
      this.grpOptionsBndl.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOptionsBndl.Style.BorderLeftWidth = 1;
      this.grpOptionsBndl.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOptionsBndl.Style.BorderRightWidth = 1;
      this.grpOptionsBndl.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOptionsBndl.Style.BorderTopWidth = 1;
      this.grpOptionsBndl.Style.CornerDiameter = 4;
      this.grpOptionsBndl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.grpOptionsBndl.Style.TextColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(6));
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
      this.chbHighestBndl.IsControlInvalid = false;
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
      this.chbDeleteNLBndl.IsControlInvalid = false;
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
      this.rbUpdateBndl.IsControlInvalid = false;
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
      this.chbUpdateChangedBndl.IsControlInvalid = false;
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
      this.rbDeleteAllBndl.IsControlInvalid = false;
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
      this.grpAttachedpartsBndl.DisabledBackColor = System.Drawing.Color.Empty;
      this.grpAttachedpartsBndl.DrawTitleBox = false;
      this.grpAttachedpartsBndl.IsControlInvalid = false;
      this.grpAttachedpartsBndl.Location = new System.Drawing.Point(427, 156);
      this.langRes1.SetLRSable(this.grpAttachedpartsBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.grpAttachedpartsBndl.Name = "grpAttachedpartsBndl";
      this.grpAttachedpartsBndl.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
      this.grpAttachedpartsBndl.Size = new System.Drawing.Size(155, 93);
      this.grpAttachedpartsBndl.Style.BackColor2SchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(51));
      this.grpAttachedpartsBndl.Style.BackColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(51));
      this.grpAttachedpartsBndl.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpAttachedpartsBndl.Style.BorderBottomWidth = 1;
      this.grpAttachedpartsBndl.Style.BorderColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(52));
      this.grpAttachedpartsBndl.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpAttachedpartsBndl.Style.BorderLeftWidth = 1;
      this.grpAttachedpartsBndl.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpAttachedpartsBndl.Style.BorderRightWidth = 1;
      this.grpAttachedpartsBndl.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpAttachedpartsBndl.Style.BorderTopWidth = 1;
      this.grpAttachedpartsBndl.Style.CornerDiameter = 4;
      this.grpAttachedpartsBndl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.grpAttachedpartsBndl.Style.TextColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(6));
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
      this.chbMandatoryBndl.IsControlInvalid = false;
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
      this.chbOptionalBndl.IsControlInvalid = false;
      this.chbOptionalBndl.Location = new System.Drawing.Point(13, 32);
      this.langRes1.SetLRSable(this.chbOptionalBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chbOptionalBndl.Name = "chbOptionalBndl";
      this.chbOptionalBndl.Size = new System.Drawing.Size(70, 15);
      this.chbOptionalBndl.TabIndex = 1;
      this.chbOptionalBndl.Text = "#Optional";
      // 
      // grpDataSourceBndl
      // 
      this.grpDataSourceBndl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.grpDataSourceBndl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.grpDataSourceBndl.Controls.Add(this.colMapBndl);
      this.grpDataSourceBndl.DisabledBackColor = System.Drawing.Color.Empty;
      this.grpDataSourceBndl.DrawTitleBox = false;
      this.grpDataSourceBndl.IsControlInvalid = false;
      this.grpDataSourceBndl.Location = new System.Drawing.Point(4, 3);
      this.langRes1.SetLRSable(this.grpDataSourceBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.grpDataSourceBndl.Name = "grpDataSourceBndl";
      this.grpDataSourceBndl.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
      this.grpDataSourceBndl.Size = new System.Drawing.Size(576, 149);
      this.grpDataSourceBndl.Style.BackColor2SchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(51));
      this.grpDataSourceBndl.Style.BackColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(51));
      this.grpDataSourceBndl.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpDataSourceBndl.Style.BorderBottomWidth = 1;
      this.grpDataSourceBndl.Style.BorderColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(52));
      this.grpDataSourceBndl.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpDataSourceBndl.Style.BorderLeftWidth = 1;
      this.grpDataSourceBndl.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpDataSourceBndl.Style.BorderRightWidth = 1;
      this.grpDataSourceBndl.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpDataSourceBndl.Style.BorderTopWidth = 1;
      this.grpDataSourceBndl.Style.CornerDiameter = 4;
      this.grpDataSourceBndl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.grpDataSourceBndl.Style.TextColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(6));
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
      this.colMapBndl.BorderStyle = ((C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum)(3));
      this.colMapBndl.ColumnInfo = "2,1,0,0,0,90,Columns:0{Width:20;AllowResizing:False;}\t";
      this.colMapBndl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.colMapBndl.ExtendLastCol = true;
      this.colMapBndl.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
      this.colMapBndl.IsControlInvalid = false;
      this.colMapBndl.Location = new System.Drawing.Point(10, 2);
      this.langRes1.SetLRSable(this.colMapBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.colMapBndl.Name = "colMapBndl";
      this.colMapBndl.Rows.Count = 2;
      this.colMapBndl.Rows.DefaultSize = 18;
      this.colMapBndl.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
      this.colMapBndl.Size = new System.Drawing.Size(562, 128);
      this.colMapBndl.StyleInfo = resources.GetString("colMapBndl.StyleInfo");
      this.colMapBndl.TabIndex = 0;
      // 
      // llbSaveTemplateBndl
      // 
      this.llbSaveTemplateBndl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.llbSaveTemplateBndl.AutoRight = false;
      this.llbSaveTemplateBndl.AutoSize = true;
      this.llbSaveTemplateBndl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.llbSaveTemplateBndl.Cursor = System.Windows.Forms.Cursors.Hand;
      this.llbSaveTemplateBndl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.llbSaveTemplateBndl.ForeColor = System.Drawing.SystemColors.WindowText;
      this.llbSaveTemplateBndl.IsControlInvalid = false;
      this.llbSaveTemplateBndl.Location = new System.Drawing.Point(441, 256);
      this.langRes1.SetLRSable(this.llbSaveTemplateBndl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.llbSaveTemplateBndl.Name = "llbSaveTemplateBndl";
      this.llbSaveTemplateBndl.Size = new System.Drawing.Size(134, 15);
      this.llbSaveTemplateBndl.TabIndex = 7;
      this.llbSaveTemplateBndl.Text = "#Save settings as template";
      this.llbSaveTemplateBndl.Click += new System.EventHandler(this.llbSaveTemplate_LinkClicked);
      // 
      // helpProvider1
      // 
      this.langRes1.SetLRSable(this.helpProvider1, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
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
      // frmImportWizard
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(680, 509);
      this.Controls.Add(this.wizzImport);
      this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.Name = "frmImportWizard";
      this.helpProvider1.SetShowHelp(this, true);
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "#Form1";
      this.wzpDataset.ResumeLayout(false);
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
  }
}
