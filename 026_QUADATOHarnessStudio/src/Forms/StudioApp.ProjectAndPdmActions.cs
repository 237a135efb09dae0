/*
 * Handles the main form's project lifecycle and menu actions: creating, opening and closing
 * projects, opening project-tree entities as typed document tabs, and running PDM commands.
 * Creating and opening a project follow the same path: build a DocProject, register it as a
 * window, initialize the project, then close the welcome document. Closing reverses this by
 * clearing the current project and settings and registering a fresh welcome document. Open
 * documents are found through the form's paired _documents (document to tab) and _documents_Rev
 * maps, matched either by data-source ID or by organizer ID. Each PDM action wraps one command in
 * a wait cursor and hands it to AppCommandInvoker, and some of them refresh the PDM actions once
 * their command has finished.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using QUADATO.Harness.Actuator.Commands.EPIS;
using QUADATO.Harness.Actuator.Forms;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.AppCore.About;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore.Interfaces;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.EPIS.Config;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Settings.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Designer;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.IO;
using QUADATO.Harness.Nailboard;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.Project;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Studio.Controls;
using QUADATO.Harness.Workdesk;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Studio.Forms
{
	/// <summary>
	/// Main form of the application
	/// </summary>
	public partial class StudioApp : BaseApp
	{
		/// <summary>
		/// Close current opened project if any
		/// </summary>
		protected void OnCloseProject()
		{
			// close active project
			if (CloseAllDocuments(CloseBehavior.AllDocuments))
			{
				// Runs only when CloseAllDocuments reports success. The current project and the
				// settings' project and active document are cleared together, so none of them
				// keeps pointing at the closed project.
				FlexProject.CurrentProject = null;
				StudioSettings.Instance.Project = null;
				StudioSettings.Instance.ActualDocument = null;

				// open welcome page
				_welcomeDoc = new DocWelcome(_barUiProvider, true);

				// set default library to cache
				LibrarySystem.ChangeLibraryProvider(null);
				// The new welcome page is registered only after ChangeLibraryProvider(null) has
				// dropped the project's library provider.
				RegisterWindow(_welcomeDoc, true);

				InicializeWelcome();

				if (RedPillMod.IsActive)
				{
					FlexProject.ClearAllHashes();
				}
			}
			else if (_projectDoc != null)
			{
				// Reached when CloseAllDocuments returns false. The project document, if there is
				// one, gets CanClose set to false, and the current project and settings stay as
				// they were.
				_projectDoc.CanClose = false;
			}
		}

		/// <summary>
		/// Toggles a borderless full-screen mode, using _fullScreenState to restore the window when
		/// leaving it.
		/// </summary>
		private void acFullScreen_Execute(object sender, EventArgs e)
		{
			_fullScreen = !_fullScreen;

			if (_fullScreen)
			{
				// Saves the window state from before entering, so leaving restores it. For
				// example, a window that was Maximized returns to Maximized.
				_fullScreenState = this.WindowState;
				// The window passes through Normal before the border is removed and it is
				// maximized again, so the maximize is applied together with the borderless style.
				this.WindowState = FormWindowState.Normal;
				this.FormBorderStyle = FormBorderStyle.None;
				this.WindowState = FormWindowState.Maximized;
			}
			else
			{
				this.FormBorderStyle = FormBorderStyle.Sizable;
				this.WindowState = FormWindowState.Normal;
				// Lets the pending border and Normal-state changes be processed before the saved
				// state is applied again.
				Application.DoEvents();
				this.WindowState = _fullScreenState;
			}
		}

		private void acWebPages_Execute(object sender, EventArgs e)
		{
			// The link is looked up by the name of the HexagonBasic enum value and lowercased
			// before it is opened.
			string link = Utils.GetWebLink(Utils.WWWLinkActions.HexagonBasic.ToString()).ToLower();
			OpenWebPage(link);
		}

		private void acInfoPortal_Execute(object sender, EventArgs e)
		{
			string link = Utils.GetInfoPortalLink();
			OpenWebPage(link);
		}

		/// <summary>
		/// Passes the URL to the shell through Process.Start. Any exception becomes a localized
		/// error message that shows the URL, instead of propagating.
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

		private void acAboutStudio_Execute(object sender, EventArgs e)
		{
			// Shown modally over this form. Any exception thrown while disposing it afterwards is
			// swallowed.
			AboutHexStudio aboutBox = new AboutHexStudio();
			aboutBox.ShowDialog(this);
			try
			{
				aboutBox.Dispose();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Methods makes action 'acDownloadManager'
		/// </summary>
		/// <param name="sender"> object sender</param>
		/// <param name="e"> event args</param>
		public void acDownloadManager_Execute(object sender, EventArgs e)
		{
			StartDownloadManager();
		}

	    /// <summary>
	    /// Being called when 'File | New Project' menu is clicked
	    /// </summary>
	    /// <param name="sender">Event originator</param>
	    /// <param name="e">Event arguments</param>
	    private void OnNewProject(object sender, EPEventArg e)
	    {
	        // Template mode needs exactly one non-null entry in the event data, and that entry's
	        // string is the template path. For example, Data = { path } gives true, while an empty
	        // array or two entries gives false.
	        bool templateMode = (e.Data.GetLength(0) == 1) && e.Data[0] != null;
	        string templateName = templateMode ? e.Data[0].ToString() : null;

	        // A template file that does not exist aborts the command before the wizard is shown.
	        if (templateMode && !FlexIOBase.FileExists(templateName))
	        {
	            FlexMessageBox.Error("Studio", "ErrProjectTemplNotExist");
	            return;
	        }

	        var newProjectDialog = new WizNewProject(templateMode);
	        if (newProjectDialog.ShowDialog(this) == DialogResult.OK)
	        {
	            CreateNewProjectData data = new CreateNewProjectData
	            {
	                ProjectName = newProjectDialog.ProjectName,
	                ProjectLocation = newProjectDialog.ProjectLocation,
	                LibraryConnection = newProjectDialog.LibConnection,
	                ProjectVariants = newProjectDialog.ProjectVariants
	            };

	            // A null result from CreateProject is reported as a creation error.
	            FlexProject newProj = FlexProject.CreateProject(data.ProjectLocation,
	                data.ProjectName, data.LibraryConnection);
	            if (newProj != null)
	            {
	                _projectDoc = new DocProject(_barUiProvider, true)
	                {
	                    FlexDataSource = newProj
	                };

	                // The project must pass Lock() with a null result and then read with
	                // DataReaderRequest.Common before its new properties are set. The template
	                // name is passed only in template mode. Write and Release both happen before
	                // the document is registered.
	                if (newProj.Lock() == null && newProj.Read(DataReaderRequest.Common))
	                {
	                    newProj.SetNewProjProps(data, (!templateMode ? null : templateName));
	                    newProj.Write();
	                    newProj.Release();

	                    RegisterWindow(_projectDoc, true);

	                    InicializeProject(newProj);

	                    CloseWelcomeDoc();

	                }
	                else
	                {
	                    // On this path the DocProject that was just built is never registered.
	                    FlexMessageBox.Error("Studio", "ErrProjectCreation");
	                }
	            }
	            else
	            {
	                FlexMessageBox.Error("Studio", "ErrProjectCreation");
	            }
	        }
	    }

	    /// <summary>
	    /// Being called when 'File | Open Project' menu clicked or open project event is fired
	    /// </summary>
	    /// <param name="sender">Event originator</param>
	    /// <param name="e">Event arguments</param>
	    private void OnOpenProject(object sender, EPEventArg e)
	    {
	        Cursor = Cursors.AppStarting;
	        // e.Data[0] must hold the project path. The AppStarting cursor is shown only while
	        // OpenProject runs.
	        FlexProject proj = FlexProject.OpenProject(e.Data[0].ToString());
	        Cursor = Cursors.Default;
	        if (proj != null)
	        {
	            // create document for current project
	            _projectDoc = new DocProject(_barUiProvider, true)
	            {
	                FlexDataSource = proj
	            };

	            // Same order as project creation, with one extra step: register the window, add to
	            // recent documents, initialize, then close the welcome page.
	            RegisterWindow(_projectDoc, true);

	            RegisterToRecentDocs(proj);

	            InicializeProject(proj);

	            CloseWelcomeDoc();
	        }
	        else
	        {
	            // On failure, FlexProject.LoadException decides the message. A
	            // WrongVersionException shows localized text followed by its version in brackets.
	            // The first two branches reset LoadException to null after showing it.
	            var wrongVersion = FlexProject.LoadException as WrongVersionException;
	            if (wrongVersion != null)
	            {
	                FlexMessageBox.ShowText(FlexMessageBox.Type.INFO,
	                    Singleton<LRS>.Instance["Studio", "ProjectCannotBeOpened-OldVersion", "ProjectCannotBeOpened-OldVersion"] +
	                    " [" + wrongVersion.Version + "]");
	                FlexProject.LoadException = null;
	            }
            else if (FlexProject.LoadException is OpenErrorExceptionL)
	        {
                FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, FlexProject.LoadException.Message);
                FlexProject.LoadException = null;
	        }
	        else if (RedPillMod.IsActive && FlexProject.LoadException != null)
	        {
	            FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, FlexProject.LoadException.Message);
	        }
	        else
	        {
	            FlexMessageBox.Error("Studio", "ProjectCannotBeOpened");
	        }
	    }

	        // Runs whether or not the project opened, updating tab-dependent state and the UI.
	        AfterSelectedTabChanged();

	        RefreshUI(null, null);
	    }

		private void OnSaveAllDocuments(object sender, EPEventArg e)
		{
			string msg;
			// When HpdCanReadWrite returns false, its out message is shown and nothing is saved.
			// Otherwise the base class saves all documents.
			if (!IOUtils.HpdCanReadWrite(out msg))
			{
				FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, msg);
				return;
			}
			base.OnSaveAllDocuments();
		}

		private void OnCloseProject(object sender, EPEventArg e)
		{
			OnCloseProject();
		}

		private void OnChangedProjectEntity(object sender, EPEventArg e)
		{
			// The null-conditional drops the change when no project document is open.
			_projectDoc?.UpdateStructureRow((ICommonDocProps)e.Data[0]);
		}

		private void OnEntityBeforeOpen(object sender, EPCancelEventArg e)
		{
			// Cancel becomes true only when a document for this entity is already open. Its tab is
			// selected instead of opening a second copy.
			e.Cancel = false;
			var instance = GetFlexDoc((ICommonDocProps) e.Data[0]) as BaseStudioDoc;
			if (instance != null)
			{
				TabDocs.SelectedTab = _documents[instance];
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Being called when user hits Enter on project tree
		/// </summary>
		/// <param name="sender">Event originator</param>
		/// <param name="e">Event arguments</param>
		private void OnEntityOpen(object sender, EPEventArg e)
		{
			BaseStudioDoc doc;

			// setting Entity props //
			ICommonDocProps entityProp = ((ICommonDocProps) e.Data[0]);
			// The entity type picks the document class. Attached documents are opened by the shell
			// from their path and get no tab, and unknown types are ignored.
			switch (entityProp.Type)
			{
				case FlexDocType.Variant:
					doc = new DocVariant(_barUiProvider, false);
					break;
				case FlexDocType.Workspace:
					doc = new DocWorkspace(_barUiProvider, false);
					break;
				case FlexDocType.Workdesk:
					doc = new DocWorkdesk(_barUiProvider, false);
					break;
				case FlexDocType.Nailboard:
					doc = new DocNailboard(_barUiProvider, false);
					break;
				case FlexDocType.Report:
					doc = new DocReport(_barUiProvider, false);
					break;
				case FlexDocType.CableDrawing:
					doc = new DocCableDrawing(_barUiProvider, false);
					break;
				case FlexDocType.AttachedDoc:
                    try
                    {
                        Process.Start(entityProp.Path);
                    }
                    catch (Exception)
                    {
                        FlexMessageBox.Error("Studio", "ErrAttachedDocOpen", entityProp.Path);
                    }
                    return;
                default:
					return;
			}
			// EO setting Entity props //

			doc.FlexDataSource = entityProp;
			// The entity is assigned as the data source before RegisterWindow is called.
			RegisterWindow(doc, true);

			// Any auto-backup type other than None triggers a backup. The cast passes null when
			// the entity is not an IProjectFilesAgent.
			if (StudioSettings.Instance.AutoBackup.Type != AutoBackupType.None)
			{
				doc.BackupClosedEntity(entityProp as IProjectFilesAgent);
			}
		}

		private void OnEntityBackup(object sender, EPEventArg e)
		{
			// No open document, or an unmodified one, gives IGNORE. A modified document gives OK
			// if AllowBackup agrees and ABORT if it does not.
			BaseStudioDoc doc = GetFlexDoc((ICommonDocProps)e.Data[0]) as BaseStudioDoc;
			if (doc != null)
			{
				if (!doc.Modified)
				{
					e.Result = FlexEventResult.IGNORE;
				}
				else
				{
					e.Result = doc.AllowBackup() ? FlexEventResult.OK : FlexEventResult.ABORT;
				}
			}
			else
			{
				e.Result = FlexEventResult.IGNORE;
			}
		}

		private void OnEntityDeposit(object sender, EPEventArg e)
		{
			// Data[0] must be a bool, and it directly enables or disables Save All.
			bool modified = (bool)e.Data[0];
			acSaveAll.Enabled = modified;
		}

		private void OnEntityClose(object sender, EPEventArg e)
		{
			// With no event data entityDoc stays null and there is nothing to close.
			IFlexStudioDocument entityDoc = e != null && e.Data?.Length > 0
				? (IFlexStudioDocument) e.Data[0]
				: null;
			if (entityDoc == null)
			{
				return;
			}

			// Compares each open document's data-source ID with the entity's ID and takes the
			// first match. Data sources that are not IIDentifiable never match.
			var docToClose = _documents_Rev.Values.OfType<BaseStudioDoc>()
				.FirstOrDefault(docWsp => (docWsp.FlexDataSource as IIDentifiable)?.ID == entityDoc.ID);

			if (docToClose != null)
			{
				CloseDocument(docToClose, false, false, false);
				// Redraws the tab strip after the document has been closed.
				TabDocs.Refresh();
			}
		}

		private void StudioApp_Load(object sender, EventArgs e)
		{
			// Skipped in the designer, so the PDM toolbar is built only at run time.
			if (!DesignMode)
			{
				InitPdmToolBar();
			}
		}

		private void btnInsertHarnessesTable_Click(object sender, EventArgs e)
		{
		}

		private void acStartProcess_Execute(object sender, EventArgs e)
		{
			using (WaitCursor.Using)
			{
				// The external application comes from the clicked ButtonItem's Tag. A sender that
				// is not a ButtonItem, or a Tag that is not a string, passes null.
				CmdStartExternalAppR cmd = new CmdStartExternalAppR(((sender as ButtonItem)?.Tag as string), null);
				AppCommandInvoker.ExecuteCommand(cmd);
			}
		}

		private void acStartPDM_Execute(object sender, EventArgs e)
		{
			using (WaitCursor.Using)
			{
				CmdStartPdmR cmd = new CmdStartPdmR();
				AppCommandInvoker.ExecuteCommand(cmd);
			}
		}
		private void acStartPDMWithProject_Execute(object sender, EventArgs e)
		{
			using (WaitCursor.Using)
			{
				CmdStartPdmWithProjectR cmd = new CmdStartPdmWithProjectR();
				AppCommandInvoker.ExecuteCommand(cmd);
			}
		}
		private void acOpenProjectFromPDM_Execute(object sender, EventArgs e)
		{
			using (WaitCursor.Using)
			{
				CmdOpenProjectFromPDMR cmd = new CmdOpenProjectFromPDMR(true);
				AppCommandInvoker.ExecuteCommand(cmd);
			}
		}

		private void acCheckInProject_Execute(object sender, EventArgs e)
		{
			using (WaitCursor.Using)
			{
				// IsShiftPressed is read when the action runs and handed to the command.
				CmdCheckInProjectR cmd = new CmdCheckInProjectR(IsShiftPressed);
				AppCommandInvoker.ExecuteCommand(cmd);
				// UpdatePDMActions(false) runs only for a command whose IsFinished is true.
				cmd.AfterExecute += (send, exc) =>
				{
					//check if command was finished correctly
					if (cmd.IsFinished)
					{
						UpdatePDMActions(false);
					}
				};
			}
		}

		private void acSaveProject_Execute(object sender, EventArgs e)
		{
			using (WaitCursor.Using)
			{
				CmdSaveProjectToPdmR cmd = new CmdSaveProjectToPdmR(IsShiftPressed);
				AppCommandInvoker.ExecuteCommand(cmd);
			}
		}

		private void acInsertProjectInTP_Execute(object sender, EventArgs e)
		{
			using (WaitCursor.Using)
			{
				CmdInsertProjectInTpR cmd = new CmdInsertProjectInTpR(IsShiftPressed);
				AppCommandInvoker.ExecuteCommand(cmd);
				// Same completion handling as check-in: the PDM actions are refreshed only when
				// IsFinished is true.
				cmd.AfterExecute += (send, exc) =>
				{
					//check if command was finished correctly
					if (cmd.IsFinished)
					{
						UpdatePDMActions(false);
					}
				};
			}
		}

		private void acUndoCheckOutProject_Execute(object sender, EventArgs e)
		{
			using (WaitCursor.Using)
			{
				CmdUndoCheckoutR cmd = new CmdUndoCheckoutR();
				AppCommandInvoker.ExecuteCommand(cmd);
				// Same completion handling as check-in: the PDM actions are refreshed only when
				// IsFinished is true.
				cmd.AfterExecute += (send, exc) =>
				{
					//check if command was finished correctly
					if (cmd.IsFinished)
					{
						UpdatePDMActions(false);
					}
				};
			}
		}

		private void acAboutPDM_Execute(object sender, EventArgs e)
		{
			try
			{
				// The format text comes from LRS, with "EPIS version: {0}" passed as the third
				// argument. Any exception while building or showing the message is swallowed.
				string msg = string.Format(Singleton<LRS>.Instance["Studio", "EpisVersion", "EPIS version: {0}"], Utils.GetEpisVersion());
				FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, FlexMessageBox.Buttons.OK, msg, false);
			}
			catch { }
		}

		private void acExportDocuments_Execute(object sender, EventArgs e)
		{
			using (WaitCursor.Using)
			{
				CmdExportDocumentsR cmd = new CmdExportDocumentsR(IsShiftPressed);
				AppCommandInvoker.ExecuteCommand(cmd);
			}
		}

		private void acExportStructuredBom_Execute(object sender, EventArgs e)
		{
			using (WaitCursor.Using)
			{
				CmdExportStructuredBomR cmd = new CmdExportStructuredBomR(IsShiftPressed);
				AppCommandInvoker.ExecuteCommand(cmd);
			}
		}

		private void acUpdateProjectHeader_Execute(object sender, EventArgs e)
		{
			using (WaitCursor.Using)
			{
				CmdUpdateProjectHeaderR cmd = new CmdUpdateProjectHeaderR();
				AppCommandInvoker.ExecuteCommand(cmd);
			}
		}

		private void HideTabOfOrganizer(string id)
		{
			// Only hides the tab; the document itself stays open.
			TabItem t = GetTabItemByOrganizerID(id);
			if (t != null)
			{
				t.Visible = false;
			}
		}

		private void CloseWorkspace(string id)
		{
			DocWorkspace doc = GetDocumentByOrganizerID(id) as DocWorkspace;
			if (doc != null)
			{
				// Unlike OnEntityClose, this passes true for the last two CloseDocument flags.
				CloseDocument(doc, false, true, true);
			}
		}

		private BaseStudioDoc GetDocumentByOrganizerID(string id)
		{
			// Matches on the PDMdocument ID, whereas OnEntityClose matches on the FlexDataSource
			// ID. The first match wins, and null is returned when nothing matches.
			return _documents_Rev.Values.OfType<BaseStudioDoc>().FirstOrDefault(docWsp => (docWsp.PDMdocument as IIDentifiable)?.ID == id);
		}

		private TabItem GetTabItemByOrganizerID(string id)
		{
			BaseStudioDoc doc = GetDocumentByOrganizerID(id);
			// Returns null when no document matches or when the matching document has no tab in
			// _documents.
			if (doc != null && _documents.TryGetValue(doc, out var t))
			{
				return t;
			}

			return null;
		}

		private void InitializeIoC()
		{
			// Transient creates a new comparer on every request, while the icon provider below is
			// registered once as a singleton.
			SimpleIoCContainer.Register(typeof(IAccessoryReportComparer), LifeDefinition.Transient,
                () => new AccessoryReportComparer(), null);

			SimpleIoCContainer.Register(typeof(IOccurrenceIconProvider), LifeDefinition.Singleton,
                () => new OccurrenceIconProvider(), null);
		}

		/// <summary>
		/// Lets the user adjust the export configuration used for insert, save and check-in.
		/// </summary>
		/// <param name="exportConfig">May contains empty or "NONE" value.</param>
		private DialogResult PrepareExportInsertSaveCheckinConfig(ref ExportDocumentsConfig exportConfig)
		{
			// When DisplayDialog is false, the config is left unchanged and OK is returned, so
			// callers go on without a prompt.
			if (exportConfig.DisplayDialog())
			{
				var proj = (_projectDoc as BaseStudioDoc)?.FlexDataSource as FlexProject;
				var actionName = exportConfig.ExportActionName;
				// The export action is matched by name, ignoring case, from the EPIS config. It is
				// null when there is no IEPISInfo, config, action list or match.
				var exportAction = SimpleIoCContainer.GetInstance<IEPISInfo>(null)?.Config?.ExportActions
					?.FirstOrDefault(action => action.Name.Equals(actionName, StringComparison.OrdinalIgnoreCase));

				using (var form = new ExportDocumentForm(
					exportConfig, exportConfig, EPISInfo.GetCurrentProjectCultureCode(), proj, exportAction))
				{
					form.ProjectName = proj.Name;
					if (form.ShowDialog(this) == DialogResult.OK)
					{
						// On OK, the edited config replaces the caller's value through ref and is
						// also stored in the project settings.
						exportConfig = form.ExportDocConfig;
						var settings = (_projectDoc?.FlexDataSource as FlexProject)?.Settings;
						if (settings != null)
						{
							settings.EpisInsertSaveCheckinConfig = exportConfig;
						}
						return DialogResult.OK;
					}
					// On cancel, the form's config is still written to the settings, but the ref
					// parameter keeps the caller's original value and Cancel is returned.
					var cancelSettings = (_projectDoc?.FlexDataSource as FlexProject)?.Settings;
					if (cancelSettings != null)
					{
						cancelSettings.EpisInsertSaveCheckinConfig = form.ExportDocConfig;
					}
					return DialogResult.Cancel;
				}
			}
			return DialogResult.OK;
		}
	}
}
