/*
 * Drives the start page that lists recently opened projects and the project templates found in one
 * folder, and shows details of the selected one. Selections in either list update the buttons and
 * a preview panel. Open, new and restore commands end by raising named project events rather than
 * loading projects here. The list items and the settings' project history share the same index
 * order, and the _killClick flag is set around selection changes and dialogs so that their event
 * handlers do not start a second operation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.AppCore.About;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Project.Controls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Studio.Forms;

namespace QUADATO.Harness.Studio.Controls
{
   public partial class CtrlWelcome : QUADATO.Harness.AppCore.Controls.CtrlApplicationInvoker
   {
      /// <summary>
      /// Search pattern handed to FlexIOBase.GetFiles when a template folder is scanned.
      /// </summary>
      private const string PROJECT_TEMPLATE = "*.hxpt";
      /// <summary>
      /// Folder whose templates fill lsbNew; it stays null until ReloadTemplates accepts an
      /// existing folder, and every handler that builds a template path checks it first.
      /// </summary>
      private string _currentTmpPath;
      /// <summary>
      /// Guard flag that makes every click, key and selection handler do nothing while it is true;
      /// it is raised while a dialog or a programmatic change of SelectedIndex is running.
      /// </summary>
      private bool _killClick;

      /// <summary>
      /// Parameterless form of the constructor, which passes a null UI provider to the main
      /// constructor.
      /// </summary>
      protected CtrlWelcome()
         : this(null)
      {
      }

      public CtrlWelcome(BaseUIProvider uiprov)
         : base(uiprov)
      {
         // The inherited LRS namespace and module are set only after InitializeComponent has
         // created the controls.
         InitializeComponent();
         _lrsNamespace = "Studio";
         _hpdModule = HpDModule.Studio;
      }

      public override void ActivateControlOnce()
      {
         // History is loaded and trimmed before SetOpenControls(-1), and templates are loaded
         // before SetNewControls(-1), because both of those calls read the list items.
         LoadProjectHistory();
         ReloadTemplates(StudioSettings.Instance.DefaultTemplatePath);
         SetOpenControls(-1);
         SetNewControls(-1);
         SetLinksPositions();
         SetLicInfos();
         SetEnvironmentsIcons();
         EnableRedpillControls(RedPillMod.IsActive);
      }

      /// <summary>
      /// Builds the actions offered to the host. The four project actions are always included, and
      /// the test and command recorder actions only when RedPillMod is active. The base class
      /// entries come after this control's own.
      /// </summary>
      protected override List<ActionControlBase> CreateExposedActionList()
      {
         List<ActionControlBase> actions = new List<ActionControlBase>();
         actions.Add(new ActionControlButton(acNewProject, "ProjectMain", "NewProj"));
         actions.Add(new ActionControlButton(acOpenProject, "ProjectMain", "OpenProj"));
         actions.Add(new ActionControlButton(acClearHistory, "ProjectMain", "ClearHist"));
         actions.Add(new ActionControlButton(acRestoreProject, "ProjectMain", "RestoreProject"));
         if (RedPillMod.IsActive)
         {
            actions.Add(new ActionControlButton(acTest, "ProjectMain", "Test"));
            actions.Add(new ActionControlButton(acCmdRecord, "CmdRecorder", "CmdRec"));
            actions.Add(new ActionControlButton(acCmdPlay, "CmdRecorder", "CmdPlay"));
            actions.Add(new ActionControlButton(acCmdPlayOne, "CmdRecorder", "CmdPlayOne"));
            actions.Add(new ActionControlButton(acCmdStop, "CmdRecorder", "CmdStop"));
         }
         actions.AddRange(base.CreateExposedActionList());
         return actions;
      }

      /// <summary>
      /// Once the language resources are loaded, the 2007 style is applied again to the three group
      /// boxes and their parents are repainted.
      /// </summary>
      protected override void AfterLRSLoaded()
      {
         base.AfterLRSLoaded();
         grbInfo.Load2007Style();
         grbNewProject.Load2007Style();
         grbOpenProject.Load2007Style();
         grbInfo.Parent.Refresh();
         grbNewProject.Parent.Refresh();
         grbOpenProject.Parent.Refresh();
      }

      private void btnOpen_Click(object sender, EventArgs e)
      {
         if (!_killClick)
            OpenProject(null);
      }

      private void btnOpenFromHistory_Click(object sender, EventArgs e)
      {
         // The list index is used directly as an index into ProjectHistory. This works because
         // LoadProjectHistory adds the items in history order and DeleteFromHistory removes an
         // entry from both at once.
         if (!_killClick && lsbOpen.SelectedIndex >= 0)
            OpenProject(StudioSettings.Instance.ProjectHistory[lsbOpen.SelectedIndex]);
      }

      private void lsbOpen_DoubleClick(object sender, EventArgs e)
      {
         if (!_killClick && lsbOpen.SelectedIndex >= 0)
            OpenProject(StudioSettings.Instance.ProjectHistory[lsbOpen.SelectedIndex]);
      }

      private void lsbOpen_KeyDown(object sender, KeyEventArgs e)
      {
         if (e.KeyCode == Keys.Return && !_killClick && lsbOpen.SelectedIndex >= 0)
            OpenProject(StudioSettings.Instance.ProjectHistory[lsbOpen.SelectedIndex]);
      }

      private void btnRemove_Click(object sender, EventArgs e)
      {
         if (!_killClick && lsbOpen.SelectedIndex >= 0)
            RemoveHistoryItem(lsbOpen.SelectedIndex);
      }

      private void lsbOpen_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Does nothing while SetOpenControls itself is changing the selection, so the handler
         // does not call back into itself.
         if (!_killClick)
            SetOpenControls(lsbOpen.SelectedIndex);
      }

      private void btnNew_Click(object sender, EventArgs e)
      {
         if (!_killClick)
            NewProject(null);
      }

      private void btnNewFromTemplate_Click(object sender, EventArgs e)
      {
         // The list holds file names only, so the full template path is built again from
         // _currentTmpPath.
         if (!_killClick && _currentTmpPath != null && lsbNew.SelectedIndex >= 0)
            NewProject(FlexIOBase.BuildPath(_currentTmpPath, lsbNew.SelectedItem.ToString()));
      }

      private void lsbNew_DoubleClick(object sender, EventArgs e)
      {
         if (!_killClick && _currentTmpPath != null && lsbNew.SelectedIndex >= 0)
            NewProject(FlexIOBase.BuildPath(_currentTmpPath, lsbNew.SelectedItem.ToString()));
      }

      private void lsbNew_KeyDown(object sender, KeyEventArgs e)
      {
         if (e.KeyCode == Keys.Return && !_killClick && _currentTmpPath != null && lsbNew.SelectedIndex >= 0)
            NewProject(FlexIOBase.BuildPath(_currentTmpPath, lsbNew.SelectedItem.ToString()));
      }

      private void lnkBrowse_Click(object sender, EventArgs e)
      {
         // Starts the folder browser in the current template folder. After the dialog closes, even
         // if it was cancelled, the first template is selected when the list has any items.
         FolderBrowserDialog folderDialog = new FolderBrowserDialog();
         folderDialog.SelectedPath = _currentTmpPath;
         folderDialog.ShowNewFolderButton = false;
         if (FlexIO.Browse(folderDialog, this) == DialogResult.OK)
            ReloadTemplates(folderDialog.SelectedPath);
         SetNewControls(lsbNew.Items.Count > 0 ? 0 : -1);
      }

      private void lsbNew_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (!_killClick)
            SetNewControls(lsbNew.SelectedIndex);
      }

      private void lnkDocumentation_Click(object sender, EventArgs e)
      {
         // The help address is built from the symbol of the current LRS language.
         string language = LRS.LangToSymbol(Singleton<LRS>.Instance.Language);
         Process.Start("http://help.example/" + language + "/Infoportal/Content/Harness/2.9/Help.htm#htm/");
      }

      private void lnkAbout_Click(object sender, EventArgs e)
      {
         AboutHexStudio aboutForm = new AboutHexStudio();
         aboutForm.ShowDialog(this);
         // Any exception thrown while disposing the closed About dialog is discarded.
         try
         {
            aboutForm.Dispose();
         }
         catch
         {
         }
      }

      private void lnkWebPages_Click(object sender, EventArgs e)
      {
         // The web link is looked up by the name of the WWWLinkActions value and lowercased before
         // it is opened. The two handlers that follow do the same with other link keys.
         string url = QUADATO.Harness.Core.Utils.Utils.GetWebLink(QUADATO.Harness.Core.Utils.Utils.WWWLinkActions.WebPages.ToString()).ToLower();
         OpenWebPage(url);
      }

      private void lnkSPDownload_Click(object sender, EventArgs e)
      {
         string url = QUADATO.Harness.Core.Utils.Utils.GetWebLink(QUADATO.Harness.Core.Utils.Utils.WWWLinkActions.SPDownload.ToString()).ToLower();
         OpenWebPage(url);
      }

      private void lnkWhatsNew_Click(object sender, EventArgs e)
      {
         string url = QUADATO.Harness.Core.Utils.Utils.GetWebLink(QUADATO.Harness.Core.Utils.Utils.WWWLinkActions.WhatsNew.ToString()).ToLower();
         OpenWebPage(url);
      }

      /// <summary>
      /// Starts the URL through the shell. Any failure is turned into a localized error message
      /// that includes the URL.
      /// </summary>
      private void OpenWebPage(string url)
      {
         try
         {
            Process.Start(url);
         }
         catch (Exception)
         {
            FlexMessageBox.Error("Studio", "ErrWebPageOpen", url);
         }
      }

      /// <summary>
      /// Writes the path of the selected history project to args.txt in the application startup
      /// folder. With no selection, an existing args.txt is deleted instead. Any error is reported
      /// through RedPillMod.Fail.
      /// </summary>
      private void btnDBGDefaultProj_Click(object sender, EventArgs e)
      {
         try
         {
            string projectPath = null;
            if (lsbOpen.SelectedIndex >= 0)
               projectPath = StudioSettings.Instance.ProjectHistory[lsbOpen.SelectedIndex];

            string argsFile = FlexIOBase.BuildPath(Application.StartupPath, "args.txt");
            if (projectPath == null && FlexIOBase.FileExists(argsFile))
               FlexIOBase.DeleteFile(argsFile, true);
            else if (projectPath != null)
               FlexIOBase.WriteTextFile(argsFile, projectPath, false);
         }
         catch (Exception ex)
         {
            RedPillMod.Fail("dev.owner", "Failed to write args.txt (" + ex.Message + ")", false);
         }
      }

      /// <summary>
      /// The action handlers below respect the same _killClick guard as the buttons.
      /// </summary>
      private void acNewProject_Execute(object sender, EventArgs e)
      {
         if (!_killClick)
            NewProject(null);
      }

      private void acOpenProject_Execute(object sender, EventArgs e)
      {
         if (!_killClick)
            OpenProject(null);
      }

      private void acClearHistory_Execute(object sender, EventArgs e)
      {
         if (!_killClick)
            ClearHistory();
      }

      /// <summary>
      /// Restores a packed *.hxzproj backup in two dialogs, one to choose the file and one wizard
      /// to choose the options, and then unpacks it with a progress display.
      /// </summary>
      private void acRestoreProject_Execute(object sender, EventArgs e)
      {
         OpenFileDialog fileDialog = new OpenFileDialog();
         fileDialog.AddExtension = true;
         fileDialog.InitialDirectory = StudioSettings.Instance.Path_BackupProjectImport;
         fileDialog.Filter = Singleton<LRS>.Instance["HpDExt_ProjectBackup", "HpDExt_ProjectPacked (*.hxzproj)"] + "|*.hxzproj";
         if (fileDialog.ShowDialog() != DialogResult.OK)
         {
            // When the file dialog is cancelled, the form cursor is reset to default before
            // returning.
            FindForm().Cursor = Cursors.Default;
            return;
         }

         string backupFile = fileDialog.FileName;
         // Suggested target folder is the default projects root plus the backup name without its
         // extension. For example, a backup named Car.hxzproj gives the root folder plus Car.
         string targetDir = FlexIOBase.BuildPath(StudioSettings.Instance.DeafultProjectsRoot, FlexIOBase.GetFileNameWithoutExt(backupFile));
         wizRestoreProject wizard = new wizRestoreProject(backupFile, targetDir);
         if (wizard.ShowDialog(this) != DialogResult.OK)
            return;

         // If the wizard option is set, existing files are overwritten without asking. Otherwise
         // the unpack command asks about each one.
         OverwriteMode overwriteMode = wizard.OverrrideProject ? OverwriteMode.OverwriteAll : OverwriteMode.AskOverwrite;
         IProgress progress = SimpleIoCContainer.GetInstance<IProgressWithMessage>(null);
         int currentStep = 0;
         progress.BeginProgress(Singleton<LRS>.Instance["Studio", "RestoringProject", "Project restore in progress"], false);

         bool cleanProjectDir = wizard.CleanProjectDir;
         bool preserveBackup = wizard.PreserveBackup;
         string projectDirPath = wizard.ProjectDirPath;
         string projectName = wizard.ProjectName;
         // Remembers the backup's parent folder, so the next restore dialog opens there.
         StudioSettings.Instance.Path_BackupProjectImport = FlexIOBase.GetParentPath(backupFile);

         // Progress is split into totalStep parts, and unpacking takes CmdUnpackProject.TotalStep
         // of them.
         int totalStep = 1 + CmdUnpackProject.TotalStep;
         CmdUnpackProject unpackCommand = new CmdUnpackProject(backupFile, projectDirPath, overwriteMode, cleanProjectDir, preserveBackup, false, projectName);
         unpackCommand.OnProgressChanged += new ProgressHandler((o, fraction) =>
         {
            // Maps the unpack fraction onto overall progress. For example, with TotalStep 4,
            // totalStep is 5 and unpackShare is 0.8. With currentStep 0 and fraction 0.5, the bar
            // shows 0.4.
            float unpackShare = (float)CmdUnpackProject.TotalStep / totalStep;
            progress.DoProgress((float)currentStep / totalStep + unpackShare * fraction,
               Singleton<LRS>.Instance["Studio", "StudioProcRestoringProject", "Restoring project"] + " ...", 0);
         });
         unpackCommand.Execute();

         // A cancelled unpack only shows a message. Otherwise the extracted project is opened
         // through the Project_Open event.
         if (unpackCommand.IsCanceled)
         {
            FlexMessageBox.Info(FlexMessageBox.Buttons.OK, "Studio", "restore_project_failed");
         }
         else
         {
            int step = currentStep++;
            progress.DoProgress((float)step / totalStep,
               Singleton<LRS>.Instance["Studio", "StudioProcRestoringProject", "Restoring project"] + " ...", 0);
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Open, this, new object[] { unpackCommand.ExtractedProjectPath });
         }
         progress.EndProgress();
      }

      /// <summary>
      /// With a null argument, asks the user for a project file, starting in the default projects
      /// root. With a path, checks that the file still exists before raising Project_Open. A
      /// missing file shows an error instead.
      /// </summary>
      private void OpenProject(string openDoc)
      {
         _killClick = true;
         if (openDoc == null)
         {
            openDoc = "";
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.CheckFileExists = true;
            fileDialog.CheckPathExists = true;
            fileDialog.Multiselect = false;
            fileDialog.Title = Singleton<LRS>.Instance["Studio", "OpenProjectTitle", "OpenProjectTitle"];
            fileDialog.Filter = Singleton<LRS>.Instance["HXPROJ_Filter", "HXPROJ_Filter"];
            fileDialog.InitialDirectory = StudioSettings.Instance.DeafultProjectsRoot;
            if (FlexIO.Browse(fileDialog, this) != DialogResult.OK)
            {
               // The flag must be cleared on cancel too, or every later click would be ignored.
               _killClick = false;
               return;
            }
            openDoc = fileDialog.FileName;
         }

         if (FlexIOBase.FileExists(openDoc))
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Open, this, new object[] { openDoc });
         else
            FlexMessageBox.Error("Studio", "OpenProjectNotExist");
         _killClick = false;
      }

      /// <summary>
      /// A null template is passed unchanged in the Project_New event arguments. This is what the
      /// plain New button and action do.
      /// </summary>
      private void NewProject(string template)
      {
         _killClick = true;
         Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_New, this, new object[] { template });
         _killClick = false;
      }

      private void RemoveHistoryItem(int index)
      {
         _killClick = true;
         // The form receives the index and DeleteFromHistory as its callback, so the entry is
         // removed only if the form calls back.
         new DeleteProjectForm(index, new Action<int>(DeleteFromHistory)).ShowDialog(ParentForm);
         _killClick = false;
      }

      /// <summary>
      /// Removes one entry from both the settings history and the list, then selects a neighbour.
      /// For example, with three items, deleting index 0 selects the new index 0, deleting index 2
      /// selects index 1, and deleting the only item leaves nothing selected.
      /// </summary>
      private void DeleteFromHistory(int index)
      {
         if (index < 0)
            return;

         StudioSettings.Instance.ProjectHistory.RemoveAt(index);
         lsbOpen.Items.RemoveAt(index);
         if (index < lsbOpen.Items.Count)
            lsbOpen.SelectedIndex = index;
         else
            lsbOpen.SelectedIndex = StudioSettings.Instance.ProjectHistory.Count > 0 ? lsbOpen.Items.Count - 1 : -1;
         SetOpenControls(lsbOpen.SelectedIndex);
         btnOpenFromHistory.Enabled = btnRemove.Enabled = StudioSettings.Instance.ProjectHistory.Count > 0;
      }

      /// <summary>
      /// Empties both the stored history and the list, then clears the selection and the open
      /// preview.
      /// </summary>
      private void ClearHistory()
      {
         _killClick = true;
         StudioSettings.Instance.ProjectHistory.Clear();
         lsbOpen.Items.Clear();
         SetOpenControls(-1);
         _killClick = false;
      }

      /// <summary>
      /// Applies a selection to the history list and makes the Remove and Open-from-history buttons
      /// and the preview follow it; -1 clears all three. The guard is set first because assigning
      /// SelectedIndex raises lsbOpen_SelectedIndexChanged.
      /// </summary>
      private void SetOpenControls(int index)
      {
         _killClick = true;
         lsbOpen.SelectedIndex = index;
         btnRemove.Enabled = btnOpenFromHistory.Enabled = lsbOpen.SelectedIndex >= 0;
         ShowPreview(true, lsbOpen.SelectedIndex >= 0 ? lsbOpen.SelectedItem.ToString() : null);
         _killClick = false;
      }

      /// <summary>
      /// Same as SetOpenControls, for the template list. No template preview is shown while the
      /// template folder is unknown.
      /// </summary>
      private void SetNewControls(int index)
      {
         _killClick = true;
         lsbNew.SelectedIndex = index;
         btnNewFromTemplate.Enabled = lsbNew.SelectedIndex >= 0;
         ShowPreview(false, _currentTmpPath != null && lsbNew.SelectedIndex >= 0
            ? FlexIOBase.BuildPath(_currentTmpPath, lsbNew.SelectedItem.ToString())
            : null);
         _killClick = false;
      }

      private void LoadProjectHistory()
      {
         // Drops entries from the end until the count is at most ProjectHistoryMaxItems. For
         // example, 12 entries with a limit of 10 removes indices 11 and 10.
         for (int count = StudioSettings.Instance.ProjectHistory.Count; count > StudioSettings.Instance.ProjectHistoryMaxItems; count--)
            StudioSettings.Instance.ProjectHistory.RemoveAt(count - 1);

         lsbOpen.Items.Clear();
         foreach (string projectPath in StudioSettings.Instance.ProjectHistory)
            lsbOpen.Items.Add(projectPath);
      }

      /// <summary>
      /// A null or missing folder leaves the current list and _currentTmpPath unchanged. Otherwise
      /// the list is replaced with the names of the template files directly in that folder, without
      /// the path.
      /// </summary>
      private void ReloadTemplates(string tempPath)
      {
         if (tempPath == null || !FlexIOBase.DirExists(tempPath))
            return;

         List<string> templates = FlexIOBase.GetFiles(tempPath, false, PROJECT_TEMPLATE);
         lsbNew.Items.Clear();
         foreach (string template in templates)
            lsbNew.Items.Add(FlexIOBase.GetFileName(template));
         _currentTmpPath = tempPath;
      }

      /// <summary>
      /// Chooses the open or the new preview panel. It fills the panel from the project or template
      /// file when that file exists and can be read, and clears the panel in every other case.
      /// </summary>
      private void ShowPreview(bool open, string path)
      {
         bool previewSet = false;
         PreviewProps previewProps = open ? ppOpen : ppNew;
         if (path != null && FlexIOBase.FileExists(path))
         {
            // The preview object is created inside the scope returned by
            // SelfControler<FlexProject>.BlockRegistration_Using(true), and that scope is disposed
            // right after.
            using (SelfControler<FlexProject>.BlockRegistration_Using(true))
            {
               previewSet = open
                  ? SetPreview(ppOpen, new FlexProject(path, true))
                  : SetPreview(ppNew, new FlexProjectTemplate(path));
            }
         }
         if (!previewSet)
            SetPreview(previewProps, null);
      }

      /// <summary>
      /// Returns true only when the common data of the project was read and shown. A project passed
      /// in is always disposed here, whether or not the read succeeded.
      /// </summary>
      private bool SetPreview(PreviewProps pprops, FlexProject flexProj)
      {
         if (flexProj == null)
         {
            pprops.SetPreview(null);
            return false;
         }

         bool result = false;
         if (flexProj.Read(DataReaderRequest.Common))
         {
            pprops.SetPreview(flexProj.CommonProps);
            result = true;
         }
         flexProj.Dispose();
         return result;
      }

      private void SetLicInfos()
      {
         // The git info string is added to the version only when RedPillMod is active.
         lblCurrentVersion.Text = Singleton<LRS>.Instance["CurrentVersion", "Current version"] + ": " + QUADATO.Harness.Core.Utils.Utils.GetAssemblyVersionWithDescriptionString();
         if (RedPillMod.IsActive)
            lblCurrentVersion.Text = lblCurrentVersion.Text + " " + QUADATO.Harness.Core.Utils.GitUtils.GitInfoString;

         // Pointer size in bits shows the process width: 8 bytes gives 64 bit and 4 bytes gives 32
         // bit.
         lblPlatform.Text = Singleton<LRS>.Instance["Controls", "Platform", "Platform"] + " " + (IntPtr.Size * 8).ToString() + " bit";

         string licensedProducts = Lamparna.Instance.GetLicensedProductsText(", ");
         lblLicensedProducts.Text = Singleton<LRS>.Instance["Controls", "LicensedProduct", "LicensedProduct"] + " " + licensedProducts;
         lblLicensedTo.Text = Singleton<LRS>.Instance["Controls", "LicenseCustomer", "LicenseCustomer"] + " " + Lamparna.Instance.GetLicensedCustommerName();
      }

      private void SetEnvironmentsIcons()
      {
         // Indices follow the key names set on imlEnvironments in InitializeComponent: 0, 1, 2, 3
         // and 8 are the On icons.
         picWSP.Image = imlEnvironments.Images[0];
         picDSK.Image = imlEnvironments.Images[1];
         picCD.Image = imlEnvironments.Images[8];
         picNB.Image = imlEnvironments.Images[2];
         picREP.Image = imlEnvironments.Images[3];
      }

      /// <summary>
      /// The picture and the debug button are hidden unless RedPillMod is active.
      /// </summary>
      private void EnableRedpillControls(bool enable)
      {
         SetPinkPanter(enable);
         btnDBGDefaultProj.Visible = btnDBGDefaultProj.Enabled = enable;
      }

      private void SetPinkPanter(bool visible)
      {
         pctboxPinkPanter.Visible = visible;
      }

      private void SetLinksPositions()
      {
         // Right-aligns each auto-sized link 16 pixels from the right edge of pnlInfo. For
         // example, a width of 724 gives a right edge of 708, so lnkAbout, 142 wide, starts at
         // 566.
         int right = pnlInfo.Width - 16;
         lnkAbout.Left = right - lnkAbout.Width;
         lnkDocumentation.Left = right - lnkDocumentation.Width;
         lnkSPDownload.Left = right - lnkSPDownload.Width;
         lnkWebPages.Left = right - lnkWebPages.Width;
         lnkWhatsNew.Left = right - lnkWhatsNew.Width;
      }

      private void acTest_Execute(object sender, EventArgs e)
      {
      }
   }
}
