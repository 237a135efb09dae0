/*
 * Presents a project as a studio document with two child views, a structure view and an options
 * view, both built over the same FlexProject held in _flexProject. Saving writes that project,
 * handling a pending rename first, then removes queued deleted entities and raises ProjectSaved. A
 * file system watcher and a reload timer debounce outside edits of .hxproj files, and the reload
 * waits until the document is active; it then copies freshly loaded data into the existing project
 * object. A second timer backs up opened, writable entities on a schedule. Three actions export a
 * template, clean up the cache, or pack the project into a .hxzproj archive, the last two inside a
 * progress form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Project.Controls;
using QUADATO.Harness.Project.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Actuator.Commands.Project;
using System.IO;
using QUADATO.Harness.Common.Events;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Project
{
  public class DocProject : BaseStudioDoc
  {
    /// <summary>
    /// Keys under which the two views are registered in _controls; "Structure" is also the
    /// initially selected ID.
    /// </summary>
    internal const string CTR_STRUCTURE = "Structure";
    internal const string CTR_OPTIONS = "Options";
    private CtrlStructure _structure;
    private CtrlOptions _options;
    private FlexProject _flexProject;
    /// <summary>
    /// _prereloadPath holds the path from the latest watcher event until the reload timer checks
    /// it; _reloadPath is the confirmed path used by StartReloadProject.
    /// </summary>
    private string _reloadPath;
    private string _prereloadPath;
    /// <summary>
    /// Set once an outside change is confirmed; while true, new watcher events are ignored and
    /// ActivateDocument starts the reload.
    /// </summary>
    private bool _projectReloadedRequired;
    /// <summary>
    /// Set only through OnBackupSupressed; while true, each auto-backup tick is skipped and retried
    /// 2.5 seconds later.
    /// </summary>
    private bool _projectBackupSupressed;
    private IContainer components;
    private FileSystemWatcher fswProject;
    private Action acSaveAsPrjTempl;
    private Timer tmrProjectReload;
    private Action acCleanUpCache;
    private Timer tmrAutoBackup;
    private Action acBackupProject;

    /// <summary>
    /// Chains to the main constructor with no UI provider and isnewDoc false.
    /// </summary>
    protected DocProject()
      : this(null, false)
    {
    }

    public DocProject(BaseUIProvider uiProv, bool isnewDoc)
      : base(uiProv, isnewDoc)
    {
      this.InitializeComponent();
      // The document starts with the localized "Project" caption; assigning FlexDataSource
      // replaces it with the project name.
      this._docName = Singleton<LRS>.Instance["Project", "Project"];
      this._selectedID = "Structure";
    }

    /// <summary>
    /// The collected messages are not read afterwards and e is not touched, so this handler never
    /// cancels a save.
    /// </summary>
    private void OnProjectSave(object sender, EPCancelEventArg e)
    {
      StringBuilder errMessages = new StringBuilder();
      StringBuilder debugMessages = new StringBuilder();
      this.ValidateControls(errMessages, debugMessages);
    }

    /// <summary>
    /// Both views receive whatever _flexProject holds at this moment. Both raise
    /// BeforeProjectLocked, and each is answered by ValidateProjectWritable.
    /// </summary>
    protected override void OnDI_CreateControls()
    {
      base.OnDI_CreateControls();
      this._structure = new CtrlStructure(this._UI, this._flexProject);
      this._structure.Dock = DockStyle.Fill;
      this._controls.Add("Structure", this._structure);
      this._structure.ProjectNameChanged += new ProjectNameChangedHandler(this.Structure_ProjectNameChanged);
      this._structure.BeforeProjectLocked += new BeforeProjectLockedEventHandler(this.Structure_BeforeProjectLocked);
      this._options = new CtrlOptions(this._UI, this._flexProject);
      this._options.Dock = DockStyle.Fill;
      this._controls.Add("Options", this._options);
      this._options.BeforeProjectLocked += new BeforeProjectLockedEventHandler(this.Options_BeforeProjectLocked);
    }

    /// <summary>
    /// Read-only when the base says so or when the project's files are read-only on disk; before a
    /// project is assigned, only the base state counts.
    /// </summary>
    public override bool ReadOnly
    {
      get
      {
        if (this._flexProject != null)
          return base.ReadOnly || this._flexProject.IsFilesystemReadOnly;
        else
          return base.ReadOnly;
      }
    }
    
    protected override SaveResult InnerSaveDocument()
    {
      // Nothing is written unless the document is modified, opened, and not opened read-only.
      // Every other case reports NoAction.
      if (base.Modified && this._flexProject.IsOpened && !this._flexProject.IsOpenAsReadOnly)
      {
        // The license check comes before any write or cursor change, so NoLicense leaves the
        // project untouched and still modified.
        if (!((FlexEntityBase<FlexProject>) this._flexProject).CanSaveInNonCommercial())
          return SaveResult.NoLicense;
        bool ok = false;
        this.Cursor = Cursors.WaitCursor;
        // A pending rename is written with RenameAndWrite. On failure the user is warned, the
        // structure view gets the old path back, and a plain write is tried instead. Either way
        // the rename bookkeeping is cleared so the next save does not repeat it.
        if (this._flexProject.ProjectRenamed)
        {
          ok = this._flexProject.RenameAndWrite(this._flexProject.Name);
          if (!ok)
          {
            FlexMessageBox.Warning("Studio", "ProjectCannotBeRenamed", new object[1]{ this._flexProject.OldProjectPath });
            this._structure.SetProjectName(this._flexProject.OldProjectPath);
            ok = this._flexProject.Write();
          }
          else
            StudioSettings.Instance.UpdateProjectHistory(this._flexProject.OldProjectPath, this._flexProject.Path);
          this._docName = this._flexProject.Name;
          this._flexProject.ProjectRenamed = false;
          this._flexProject.OldProjectPath = null;
        }
        // A plain write runs when no rename was pending, and runs a second time if the rename
        // branch also ended with ok false.
        if (!ok)
          ok = this._flexProject.Write();
        this.Cursor = Cursors.Default;
        // Files of deleted entities are removed only after a successful write. Release undoes a
        // Lock taken elsewhere, and only then is Modified cleared and ProjectSaved raised with the
        // project.
        if (ok)
        {
          this._structure.SetGeneratedPreview();
          this._flexProject.AddedEntities.Clear();
          foreach (ICommonDocProps commonDocProps in this._flexProject.DeletedEntities)
            ((IProjectFilesAgent) commonDocProps).Delete();
          this._flexProject.DeletedEntities.Clear();
          this._flexProject.Release();
          base.Modified = false;
          Singleton<EventProvider>.Instance.Invoke(NamedEvents.ProjectSaved, this, new object[1]
          {
            this._flexProject
          });
          return SaveResult.Success;
        }
        // On failure Modified and DeletedEntities stay as they were, so a later save tries the
        // same work again.
        FlexMessageBox.Error("Studio", "ProjectCannotBeWritten", new object[1]{ this._flexProject.Name });
        return SaveResult.Failure;
      }
      return SaveResult.NoAction;
    }

    /// <summary>
    /// Appends buttons for the three project actions wired in InitializeComponent to the base list.
    /// </summary>
    protected override List<ActionControlBase> CreateExposedActionList()
    {
      List<ActionControlBase> controlBaseList = base.CreateExposedActionList();
      controlBaseList.Add(new ActionControlButton(this.acSaveAsPrjTempl, "File", "SaveAsPrjTempl"));
      controlBaseList.Add(new ActionControlButton(this.acCleanUpCache, "File", "CleanUpCache"));
      controlBaseList.Add(new ActionControlButton(this.acBackupProject, "File", "BackupProject"));
      return controlBaseList;
    }

    /// <summary>
    /// Outside changes found while the document was inactive are reloaded here, once it becomes
    /// active.
    /// </summary>
    protected override void ActivateDocument()
    {
      base.ActivateDocument();
      if (!this._projectReloadedRequired || this._reloadPath == null)
        return;
      this.StartReloadProject();
    }

    /// <summary>
    /// Intentionally empty: this document takes no backup action when an entity closes.
    /// </summary>
    public override void BackupClosedEntity(IProjectFilesAgent flexEntity)
    {
    }

    /// <summary>
    /// These helpers do nothing, or return null, until OnDI_CreateControls has created the
    /// structure view.
    /// </summary>
    public void ReloadStructure()
    {
      if (this._structure == null)
        return;
      this._structure.ReloadControl();
    }

    public void UpdateProjectStructure()
    {
      if (this._structure == null)
        return;
      this._structure.UpdateButtons();
      this._structure.UpdateUpToDateStatus();
    }

    public void ShowStructure()
    {
      // The selection key is set before the notification so handlers see "Structure" as current.
      this.SelectedID = "Structure";
      this.OnControlSelected(this._structure);
    }

    public void UpdateStructureRow(ICommonDocProps flexEntity)
    {
      if (this._structure == null)
        return;
      this._structure.UpdateStructureRow(flexEntity);
    }

    public IFlexStudioDocument OpenEntityFromCMDLine(string path)
    {
      if (this._structure == null)
        return null;
      else
        return this._structure.OpenEntityFromCMDLine(path);
    }

    public IFlexStudioDocument CreateEntityFromCMDLine(FlexDocType type, string name, string variantName)
    {
      if (this._structure == null)
        return null;
      else
        return this._structure.CreateEntityFromCMDLine(type, name, variantName);
    }

    public override void ReloadNavigators()
    {
      base.ReloadNavigators();
      // After the base navigators, the options view is refreshed as well.
      this._options.ReloadControlAfterModified();
    }

    /// <summary>
    /// With no confirmed path, the first .hxproj in the project folder is used. If none exists, the
    /// pending flag is cleared and nothing is shown. The flag is cleared whether or not the reload
    /// succeeds, so a failed reload waits for the next watcher event. _reloadPath is kept for later
    /// calls.
    /// </summary>
    private void StartReloadProject()
    {
      if (this._reloadPath == null)
      {
        List<string> files = FlexIOBase.GetFiles(this._flexProject.Location, false, "*.hxproj");
        if (files.Count > 0)
        {
          this._reloadPath = files[0];
        }
        else
        {
          this._projectReloadedRequired = false;
          return;
        }
      }
      if (!StudioSettings.Instance.HideModifyDlg)
        FlexMessageBox.Warning("Project", "ProjectOutsideModified", new object[1]{ this._flexProject.Name });
      this.FindForm().Cursor = Cursors.WaitCursor;
      bool reloaded = this.ReloadProject(this._reloadPath);
      this.FindForm().Cursor = Cursors.Default;
      if (!reloaded && !StudioSettings.Instance.HideModifyDlg)
        FlexMessageBox.Error("Project", "ErrReloadProject", new object[0]);
      this._projectReloadedRequired = false;
    }

    /// <summary>
    /// The file is loaded into a separate temporary project while AlternateProject(true) is in
    /// effect. Only its common properties and a data snapshot are kept before it is disposed. These
    /// are then copied into the existing _flexProject, so views holding that object stay valid.
    /// </summary>
    private bool ReloadProject(string projectPath)
    {
      if (!FlexIOBase.FileExists(projectPath))
        return false;
      FlexProject.AlternateProject(true);
      FlexProject loadedProject = FlexProject.LoadProject(projectPath);
      if (loadedProject == null)
        return false;
      CommonDocProps commonDocProps = loadedProject.CommonProps.Clone();
      FlexProject.FlexProjectData projectDataSnapshot = loadedProject.GetProjectDataSnapshot();
      loadedProject.DisposeData();
      loadedProject.Dispose();
      FlexProject.AlternateProject(false);
      // The name comparison and the old path are taken before CopyFrom, which would make both
      // names equal.
      bool nameChanged = this._flexProject.CommonProps.Name != commonDocProps.Name;
      string oldPath = this._flexProject.Path;
      this._flexProject.CommonProps.CopyFrom(commonDocProps);
      this._flexProject.Settings = projectDataSnapshot.Settings;
      this._flexProject.RealoadDocuments(projectDataSnapshot);
      this._flexProject.ElOptions = projectDataSnapshot.ElOptions;
      this._structure.ReloadControl();
      this._options.ReloadControl();
      // Only a changed name updates the caption and moves the project history entry from the old
      // path to the new one.
      if (nameChanged)
      {
        this._docName = commonDocProps.Name;
        this.OnDocumentNameChange();
        StudioSettings.Instance.UpdateProjectHistory(oldPath, this._flexProject.Path);
      }
      return true;
    }

    /// <summary>
    /// Checks run in this order: read-only, then a missing file for an opened project, then for an
    /// unopened project a timestamp check and a lock. During a pending rename the old path is
    /// checked, because the file is still stored there. Timestamps are compared as strings; a
    /// difference starts a reload and reports FailedFileNotExist. Lock returns null on success and
    /// leaves the lock held. A holder of "" or "???" gets the generic lock error. Any exception
    /// gives Failed.
    /// </summary>
    private LockResult ValidateProjectWritable()
    {
      if (this._flexProject.IsOpenAsReadOnly || this._flexProject.IsFilesystemReadOnly)
        return LockResult.FailedReadOnly;
      if (this._flexProject.IsOpened && !FlexIOBase.FileExists(this._flexProject.ProjectRenamed ? this._flexProject.OldProjectPath : this._flexProject.Path))
        return LockResult.FailedFileNotExist;
      if (!this._flexProject.IsOpened)
      {
        try
        {
          if (FlexIOBase.GetFileTime(this._flexProject.Path, FILE_TIME.LAST_MODIFIED).ToString() != this._flexProject.CommonProps.LastModified.ToString())
          {
            this.StartReloadProject();
            return LockResult.FailedFileNotExist;
          }
          string lockedBy = this._flexProject.Lock();
          if (lockedBy != null)
          {
            FlexMessageBox.Error("Studio", lockedBy != "" && lockedBy != "???" ? new MsgArgs("ProjectIsLocked", (object) lockedBy) : new MsgArgs("ProjectLockErr", new object[0]), new MsgArgs("CannotBeModified", new object[0]));
            return LockResult.FailedFileLocked;
          }
        }
        catch
        {
          return LockResult.Failed;
        }
      }
      return LockResult.Success;
    }

    /// <summary>
    /// Setting the source also resets the document name to the project name.
    /// </summary>
    public override ICommonDocProps FlexDataSource
    {
      get
      {
        return this._flexProject;
      }
      set
      {
        this._flexProject = value as FlexProject;
        if (this._flexProject == null)
          new Exception();
        this._docName = this._flexProject.Name;
      }
    }

    /// <summary>
    /// The setter casts to ProjectSettings, so any other ICloneable throws InvalidCastException.
    /// </summary>
    public override ICloneable FlexDataSettings
    {
      get
      {
        return this._flexProject.Settings;
      }
      set
      {
        this._flexProject.Settings = (ProjectSettings) value;
      }
    }

    /// <summary>
    /// OldProjectPath is recorded only before the first rename. A chain of renames before a save
    /// therefore keeps the path where the file still is, which InnerSaveDocument and
    /// ValidateProjectWritable rely on.
    /// </summary>
    private void Structure_ProjectNameChanged(object sender, EventArgs<string> e)
    {
      if (this._flexProject.OldProjectPath == null)
        this._flexProject.OldProjectPath = this._flexProject.Path;
      this._structure.SetProjectName(e.Object);
      this._flexProject.ProjectRenamed = true;
      this.OnDocumentNameChange();
    }

    /// <summary>
    /// The lock check result is passed back to the raising view through e.Object.
    /// </summary>
    private void Structure_BeforeProjectLocked(object sender, EventArgs<LockResult> e)
    {
      e.Object = this.ValidateProjectWritable();
    }

    private void Options_BeforeProjectLocked(object sender, EventArgs<LockResult> e)
    {
      e.Object = this.ValidateProjectWritable();
    }
    
    /// <summary>
    /// Export runs only when HpdCanReadWrite succeeds; otherwise its error text is shown as
    /// information.
    /// </summary>
    private void acSaveAsPrjTempl_Execute(object sender, EventArgs e)
    {
      string error;
      if (!IOUtils.HpdCanReadWrite(out error))
      {
        FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, error);
      }
      else
      {
        this._commandInvoker.ExecuteCommand(new CmdSaveAsPrjTempl(this._flexProject));
      }
    }

    /// <summary>
    /// Ignored while a reload is already pending, and for any extension other than hxproj. The
    /// latest path wins, and the tick handler disables the timer, so a burst of change events leads
    /// to one check after 2.5 seconds.
    /// </summary>
    private void fswProject_Changed(object sender, FileSystemEventArgs e)
    {
      if (this._projectReloadedRequired || FlexIOBase.GetExtension(e.FullPath).ToLower() != "hxproj".ToLower())
        return;
      this._prereloadPath = e.FullPath;
      this.tmrProjectReload.Interval = 2500;
      this.tmrProjectReload.Enabled = true;
    }

    private void tmrProjectReload_Tick(object sender, EventArgs e)
    {
      this.ReactOnFSWChanges();
    }

    /// <summary>
    /// Each opened, writable document is offered to Entity_Backup listeners. OK queues it, and
    /// ABORT cancels the whole round. A cancelled or suppressed round retries after 2500 ms.
    /// Otherwise the configured period in seconds becomes the interval, e.g. 300 gives 300000 ms.
    /// </summary>
    private void tmrAutoBackup_Tick(object sender, EventArgs e)
    {
      bool runBackup = !this._projectBackupSupressed;
      List<IProjectFilesAgent> toBackup = new List<IProjectFilesAgent>();
      FlexEventResult result = new FlexEventResult();
      foreach (IFlexStudioDocument flexStudioDocument in this._flexProject.GetAllDocuments<IFlexStudioDocument>())
      {
        if (flexStudioDocument.IsOpened && !flexStudioDocument.IsOpenAsReadOnly)
        {
          Singleton<EventProvider>.Instance.Invoke(NamedEvents.Entity_Backup, this, ref result, new object[1]
          {
            flexStudioDocument
          });
          if (result == FlexEventResult.OK)
            toBackup.Add(flexStudioDocument);
          if (result == FlexEventResult.ABORT)
          {
            runBackup = false;
            break;
          }
        }
      }
      if (runBackup)
      {
        if (toBackup.Count > 0)
        {
          ProgressForm progressForm = new ProgressForm();
          progressForm.Run(Singleton<LRS>.Instance["Project", "AutoBackup", "AutoBackup"], new ProgressForm.ObjectDelegate(this.BackupOpenedEntities), this.ParentForm, new object[1]
          {
            toBackup
          });
          try
          {
            progressForm.Dispose();
          }
          catch (Exception ex)
          {
          }
        }
        this.tmrAutoBackup.Interval = (int) StudioSettings.Instance.AutoBackup.Period.NumVal * 1000;
      }
      else
        this.tmrAutoBackup.Interval = 2500;
    }

    /// <summary>
    /// Backs up each queued entity and reports progress as done/total; with 3 entities that is
    /// about 0.333, 0.667 and 1.0. A missing or wrongly typed argument does nothing.
    /// </summary>
    private object BackupOpenedEntities(object[] objs)
    {
      int doneCount = 0;
      if (objs != null && objs.Length != 0 && objs[0] is List<IProjectFilesAgent>)
      {
        foreach (IProjectFilesAgent projectFilesAgent in (List<IProjectFilesAgent>) objs[0])
        {
          projectFilesAgent.Backup(true);
          Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, new object[2]
          {
            ((double) ++doneCount / (double) ((List<IProjectFilesAgent>) objs[0]).Count),
            Singleton<LRS>.Instance["PleaseWait", "PleaseWait"]
          });
        }
      }
      return null;
    }

    /// <summary>
    /// Returns true when the caller may proceed, leaving the wait cursor for the caller to reset.
    /// For an unopened project, pending watcher changes are checked and a test lock is taken and
    /// released; an unknown holder "???" is accepted only when acceptReadOnlyProject is true and
    /// the file is read-only. For an opened, modified project, the user must agree to save. Save
    /// failures are only logged, yet the check still passes and Modified is cleared. An opened,
    /// unmodified project passes with no lock.
    /// </summary>
    private bool CheckSituationBeforeCacheCleanUp(bool acceptReadOnlyProject)
    {
      // set WaitCursor
      this.FindForm().Cursor = Cursors.WaitCursor;
      if (!_flexProject.IsOpened)
      {
        ReactOnFSWChanges();
        string lockedBy = _flexProject.Lock();
        if (lockedBy != null)
        {
          if ((lockedBy == "???") && acceptReadOnlyProject)
          {
            if (!FlexIOBase.IsReadonly(_flexProject.Path))
              return false;
          }
          else
          {
            FlexMessageBox.Error("Studio",
              lockedBy != "" && lockedBy != "???" ? new MsgArgs("ProjectIsLocked", lockedBy) : new MsgArgs("ProjectLockErr"),
              new MsgArgs("CannotBeModified"));
            _flexProject.Release();
            FindForm().Cursor = Cursors.Default;
            return false;
          }
        }
        _flexProject.Release();
      }
      else if (Modified)
      {
        if (_flexProject.Lock() == null)
        {
          if (FlexMessageBox.Info(FlexMessageBox.Buttons.YES_NO, "Studio", "write_project_required") == DialogResult.Yes)
          {
            // save data
            SaveResult result;

            try
            {
              result = this.InnerSaveDocument();
            }
            catch (Exception ex)
            {
              result = SaveResult.Failure;
            }

            if (result != SaveResult.NoLicense)
            {
              if (result == SaveResult.Failure)
              {
                Log.Error("Failed to save project before cache clean up.");
              }
            }
            else
            {
              Log.Error("No license to save project before cache clean up.");
            }
            _flexProject.Release();
            Modified = false;
          }
          else
          {
            FindForm().Cursor = Cursors.Default;
            return false;
          }
        }
        else
        {
          _flexProject.Release();
          FindForm().Cursor = Cursors.Default;
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Progress maximum is workdesks + workspaces + nailboards + files in the project folder, e.g.
    /// 2 + 1 + 0 + 5 = 8. After the check, the library file cache is cleared with the list of used
    /// items. Each folder file except the EIS file is then healed. Errors on single files are
    /// swallowed so the rest still run.
    /// </summary>
    private object CleanUpCache(object[] objs)
    {
      FlexProject flexProject = objs.Length != 0 ? objs[0] as FlexProject : null;
      if (flexProject == null)
        return null;
      FlexProject.ProgressInfo pi = new FlexProject.ProgressInfo(flexProject.GetWorkdesks().Count + flexProject.GetWorkspaces().Count + flexProject.GetNailboards().Count + FlexIOBase.GetFiles(FlexIOBase.GetParentPath(flexProject.Path)).Count, 0.0);
      if (!this.CheckSituationBeforeCacheCleanUp(false))
        return null;
      GUIDVerList usedLibraryItems = flexProject.GetListOfUsedLibraryItems(pi, true);
      flexProject.LibraryPool.ClearFileCache(usedLibraryItems);
      List<string> files = FlexIOBase.GetFiles(FlexIOBase.GetParentPath(flexProject.Path));
      if (files.Count == 0)
        return null;
      foreach (string path in files)
      {
        try
        {
          if (path.ToLower() != FlexIOBase.BuildPath(FlexIOBase.GetParentPath(flexProject.Path), StructuredBOMConfig.EISFileName).ToLower())
          {
            ++pi.ProgressVal;
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, new object[2]
            {
              (pi.ProgressVal / pi.ProgressMax),
              Singleton<LRS>.Instance["PleaseWait", "PleaseWait"]
            });
            FileManager.HealFile(path);
          }
        }
        catch (Exception ex)
        {
        }
      }
      this.FindForm().Cursor = Cursors.Default;
      return null;
    }
    
    /// <summary>
    /// Runs CleanUpCache in a progress form with the project as its only argument, after the same
    /// read/write gate as the other actions.
    /// </summary>
    private void acCleanUpCache_Execute(object sender, EventArgs e)
    {
      string error;
      if (!IOUtils.HpdCanReadWrite(out error))
      {
        FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, error);
      }
      else
      {
        ProgressForm progressForm = new ProgressForm();
        object[] objs = new object[1] { this._flexProject };
        progressForm.Run(Singleton<LRS>.Instance["Studio", "cleanin_up_project", "Project cleaning in progress"], new ProgressForm.ObjectDelegate(this.CleanUpCache), this.ParentForm, objs);
        try
        {
          progressForm.Dispose();
        }
        catch (Exception ex)
        {
        }
      }
    }

    /// <summary>
    /// Backup is refused while any project document is open. The check then accepts a read-only
    /// project. The dialog starts in the last export folder with the current project name, and the
    /// chosen folder is stored for next time. The boolean from BackupProject selects the finished
    /// or failed message.
    /// </summary>
    private void acBackupProject_Execute(object sender, EventArgs e)
    {
      string error;
      if (!IOUtils.HpdCanReadWrite(out error))
      {
        FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, error);
      }
      else
      {
        foreach (IFlexStudioDocument flexStudioDocument in this._flexProject.GetAllDocuments<IFlexStudioDocument>())
        {
          if (flexStudioDocument.IsOpened)
          {
            FlexMessageBox.Error(FlexMessageBox.Buttons.OK, "Studio", "close_documents_before_backup", "Close opened documents and start Backup process again.");
            return;
          }
        }
        if (!this.CheckSituationBeforeCacheCleanUp(true))
          return;

        // open SaveDialog
        SaveFileDialog saveFileDialog = new SaveFileDialog();
        saveFileDialog.AddExtension = true;
        saveFileDialog.InitialDirectory = StudioSettings.Instance.Path_BackupProjectExport;
        saveFileDialog.Filter = Singleton<LRS>.Instance["HpDExt_ProjectBackup", "HpDExt_ProjectPacked (*.hxzproj)"] + "|*.hxzproj";
        saveFileDialog.FileName = FlexProject.CurrentProject.Name;
        if (saveFileDialog.ShowDialog() != DialogResult.OK)
        {
          this.FindForm().Cursor = Cursors.Default;
          return; //operation cancelled by user
        }
        string file = saveFileDialog.FileName;
        StudioSettings.Instance.Path_BackupProjectExport = FlexIOBase.GetParentPath(file);
        ProgressForm progressForm = new ProgressForm();
        if ((bool)progressForm.Run(Singleton<LRS>.Instance["Studio", "backing_up_project", "Back up project in progress"], new ProgressForm.ObjectDelegate(this.BackupProject), this.ParentForm, new object[2]
        {
          this._flexProject,
          file
        }))
          FlexMessageBox.Info(FlexMessageBox.Buttons.OK, "Studio", "backup_project_finished");
        else
          FlexMessageBox.Info(FlexMessageBox.Buttons.OK, "Studio", "backup_project_failed");
        try
        {
          progressForm.Dispose();
        }
        catch (Exception ex)
        {
          RedPillMod.Assert(false, "dev.owner", "ProgressBar Dispose() failed." + ex.ToString(), true, false, false);
        }
      }
    }
    
    /// <summary>
    /// Packs the project into the folder and file name of targetPath, with progress measured in
    /// documents. Only FINISHED_UNSUCCESSFUL gives false.
    /// </summary>
    private object BackupProject(object[] objs)
    {
      FlexProject flexProject = objs.Length != 0 ? objs[0] as FlexProject : null;
      string targetPath = objs.Length > 1 ? objs[1] as string : string.Empty;
      if (flexProject == null)
      {
        RedPillMod.Assert(false, "dev.owner", "Backup project has no project", true, false, false);
        return null;
      }
      FlexProject.ProgressInfo pi = new FlexProject.ProgressInfo(flexProject.GetAllDocuments<IFlexStudioDocument>().Count, 0.0);
      CmdPackProject cmdPackProject = new CmdPackProject(FlexIOBase.GetParentPath(targetPath), FlexIOBase.GetFileName(targetPath), pi);
      cmdPackProject.Execute();
      this.FindForm().Cursor = Cursors.Default;
      if (cmdPackProject.Status == CommandStatus.FINISHED_UNSUCCESSFUL)
        return false;
      return true;
    }
    
    protected override void OnSettingsChanged(object sender, EPEventArg e)
    {
      base.OnSettingsChanged(sender, e);
      // The timer changes only when the wanted state (the Simple backup type) differs from its
      // current state; the interval is the period in seconds times 1000.
      if (StudioSettings.Instance.AutoBackup.Type == AutoBackupType.Simple != this.tmrAutoBackup.Enabled)
      {
        this.tmrAutoBackup.Interval = (int) StudioSettings.Instance.AutoBackup.Period.NumVal * 1000;
        this.tmrAutoBackup.Enabled = StudioSettings.Instance.AutoBackup.Type == AutoBackupType.Simple;
      }
    }

    /// <summary>
    /// Only a bool in the first data slot is accepted; any other payload leaves the flag unchanged.
    /// </summary>
    private void OnBackupSupressed(object sender, EPEventArg e)
    {
      if (e.Data == null || e.Data.Length == 0 || !(e.Data[0] is bool))
        return;
      this._projectBackupSupressed = (bool) e.Data[0];
    }

    /// <summary>
    /// The timer is disabled first so each debounce window leads to one check. If the file's
    /// timestamp differs from the stored LastModified, the reload is marked pending. It runs now
    /// when the document is active, otherwise ActivateDocument runs it later.
    /// </summary>
    private void ReactOnFSWChanges()
    {
      this.tmrProjectReload.Enabled = false;
      if (this._prereloadPath == null)
        return;
      if (FlexIOBase.GetExtension(this._prereloadPath).ToLower() == "hxproj".ToLower())
      {
        if (FlexIOBase.GetFileTime(this._prereloadPath, FILE_TIME.LAST_MODIFIED).ToString() != this._flexProject.CommonProps.LastModified.ToString())
        {
          this._reloadPath = this._prereloadPath;
          this._projectReloadedRequired = true;
          if (this.IsActive)
            this.StartReloadProject();
        }
      }
    }

    public CtrlStructure StructureControl
    {
      get
      {
        return this._structure;
      }
    }

    /// <summary>
    /// The watcher raises events on the UI thread because SynchronizingObject is this document.
    /// Neither timer is enabled here; the initial 1000 ms and 600000 ms intervals are replaced by
    /// the handlers above. CanClose is set to false.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      this._alp_Main.Parent = (Control) this;
      this.acSaveAsPrjTempl = new Action(this.components);
      this.acCleanUpCache = new Action(this.components);
      this.acBackupProject = new Action(this.components);
      this.fswProject = new FileSystemWatcher();
      this.tmrProjectReload = new Timer(this.components);
      this.tmrAutoBackup = new Timer(this.components);
      this._alp_Main.BeginInit();
      this.langRes1.BeginInit();
      this.fswProject.BeginInit();
      this.SuspendLayout();
      this.acSave.CParent = this.components;
      this.langRes1.SetLRSable(this.acSave, LRSOption.Translate);
      this._alp_Main.Actions.Add(this.acSaveAsPrjTempl);
      this._alp_Main.Actions.Add(this.acCleanUpCache);
      this._alp_Main.Actions.Add(this.acBackupProject);
      this.langRes1.ControlClass = "DocProject";
      this.langRes1.Namespace = "Studio";
      this.acSaveAsPrjTempl.CParent = this.components;
      this.langRes1.SetLRSable(this.acSaveAsPrjTempl, LRSOption.Translate);
      this.acSaveAsPrjTempl.Name = "acSaveAsPrjTempl";
      this.acSaveAsPrjTempl.Text = "SaveProjectTemplate";
      this.acSaveAsPrjTempl.ToolTipText = "SaveProjectTemplate";
      this.acSaveAsPrjTempl.Execute += new EventHandler(this.acSaveAsPrjTempl_Execute);
      this.acCleanUpCache.CParent = this.components;
      this.langRes1.SetLRSable(this.acCleanUpCache, LRSOption.Translate);
      this.acCleanUpCache.Name = "acCleanUpCache";
      this.acCleanUpCache.Text = "CleanUp cache";
      this.acCleanUpCache.ToolTipText = "CleanUp cache";
      this.acCleanUpCache.Execute += new EventHandler(this.acCleanUpCache_Execute);
      this.acBackupProject.CParent = this.components;
      this.langRes1.SetLRSable(this.acBackupProject, LRSOption.Translate);
      this.acBackupProject.Name = "acBackupProject";
      this.acBackupProject.Text = "BackupProject";
      this.acBackupProject.ToolTipText = "BackupProjectTooltip";
      this.acBackupProject.Execute += new EventHandler(this.acBackupProject_Execute);
      this.fswProject.EnableRaisingEvents = true;
      this.langRes1.SetLRSable(this.fswProject, LRSOption.Translate);
      this.fswProject.SynchronizingObject = (ISynchronizeInvoke) this;
      this.fswProject.Changed += new FileSystemEventHandler(this.fswProject_Changed);
      this.tmrProjectReload.Interval = 1000;
      this.langRes1.SetLRSable(this.tmrProjectReload, LRSOption.Translate);
      this.tmrProjectReload.Tick += new EventHandler(this.tmrProjectReload_Tick);
      this.tmrAutoBackup.Interval = 600000;
      this.langRes1.SetLRSable(this.tmrAutoBackup, LRSOption.Translate);
      this.tmrAutoBackup.Tick += new EventHandler(this.tmrAutoBackup_Tick);
      this.CanClose = false;
      this.langRes1.SetLRSable(this, LRSOption.Translate);
      this.Name = "DocProject";
      this._alp_Main.EndInit();
      this.langRes1.EndInit();
      this.fswProject.EndInit();
      this.ResumeLayout(false);
    }
  }
}
