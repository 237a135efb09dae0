/*
 * Sets up the studio's main window and routes project and entity events to the open documents. The
 * constructors set the title, the search tooltip, key bindings and the command-recorder icons.
 * CreateFirstDocument subscribes handlers on EventProvider, then either opens the project given on
 * the command line, with an optional entity, or shows a welcome document. Most handlers pass the
 * first item of the event data to GetFlexDoc to find the matching document, and do nothing when
 * none is found. The settings and display-configuration actions call LockProject first, and on
 * cancel they release a lock that this call took.
 */
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore.Interfaces;
using QUADATO.Harness.AppCore.Settings;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.IO;
using QUADATO.Harness.Project;
using QUADATO.Harness.ProjectCore;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace QUADATO.Harness.Studio.Forms
{

	public partial class StudioApp : BaseApp
	{
		/// <summary>
		/// Chains to the splash constructor with a null splash, then calls InitializeIoC. That runs
		/// after the chained constructor's own call, and it still runs when the designer flag made
		/// that constructor return early.
		/// </summary>
		protected StudioApp()
			: this(null)
		{
			InitializeIoC();
		}

		public StudioApp(System.Windows.Forms.Form splash)
			: base(splash)
		{
			InitializeComponent();
			// In the designer, setup stops here, so _isFullyInitialized is never set and
			// InitializeIoC is not called by this constructor.
			if (__inDesigner)
			{
				return;
			}
			QUADATO.Harness.Core.Library.LibrarySystem.ReadOnly = true;
			alpFront.SetAction(mnHHelp, acHelp);
			alpFront.SetAction(mnHContexHelp, acHelpArrow);
			// _formTitle is kept so DocumentNameChangedHandler can later append the project name
			// to it; setting Text goes through the override below, which may add suffixes.
			_formTitle = "QUADATO Harness proD Studio";
			Text = _formTitle;
			DevComponents.DotNetBar.BaseItem baseItem = cmbSearch;
			QUADATO.Harness.Common.LrsSystem.LRS lrs = QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance;
			string componentId = "PartBrowser";
			string textCode = "fulltext";
			string defaultText = "Fulltext name search";
			// The tooltip comes from the LRS lookup for the PartBrowser component and the fulltext
			// code, with the English text given as the default.
			baseItem.Tooltip = lrs[componentId, textCode, defaultText];
			// Keys are built after both help menu items have had their actions assigned above.
			alpFront.BuildKeys(true);
			SetupCmdPanelIcons(ribbCmdRecorder, imlCmdRecorder, dotNetBarManager1.Images);
			// This flag is set only once setup has finished, after the icons are in place and
			// before IoC initialization.
			_isFullyInitialized = true;
			InitializeIoC();
		}

		/// <summary>
		/// Full UI setup runs first through this(splash), and then the command-line values are
		/// stored. CreateFirstDocument reads the project and entity paths later, so they must be
		/// set before that method runs.
		/// </summary>
		public StudioApp(System.Windows.Forms.Form splash, string projectPath, string entityPath = null, string commandRecordPath = null, bool exitAfterReplay = false)
			: this(splash)
		{
			_defaultProjectPath = projectPath;
			_defaultEntityPath = entityPath;
			_defaultCommandRecord = commandRecordPath;
			_exitAfterCmdReplay = exitAfterReplay;
			InitializeIoC();
		}

		protected FlexProject CurrentProject
		{
			get
			{
				// The project document's data source is tried first; otherwise the first
				// DocProject among the opened documents is used. The result is null if neither
				// yields a FlexProject.
				FlexProject flexProject = (_projectDoc as BaseStudioDoc)?.FlexDataSource as FlexProject;
				if (flexProject != null)
				{
					return flexProject;
				}
				return (base.OpenedDocuments?.FirstOrDefault((IDocument doc) => doc is DocProject) as DocProject)?.FlexDataSource as FlexProject;
			}
		}

		protected override string FormName
		{
			get
			{
				return "studio.main";
			}
		}

		/// <summary>
		/// This reads the keyboard state at the moment of the call, not at the time of any earlier
		/// event.
		/// </summary>
		protected bool IsShiftPressed => Control.ModifierKeys.HasFlag(Keys.Shift);

		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// Suffixes are added in a fixed order: the Red Pill text, then the network monitor
				// info. For example, "Studio" becomes "Studio in Red Pill Mode <info>" when both
				// apply.
				if (QUADATO.Harness.Common.RedPillMod.IsActive)
				{
					value += " in Red Pill Mode";
				}
				if (!Log.NetMonitorInfo.IsNullOrEmpty())
				{
					value = value + " " + Log.NetMonitorInfo;
				}
				base.Text = value;
			}
		}

		protected override BaseDoc CreateFirstDocument()
		{
			base.CreateFirstDocument();
			// Project_Open and ProjectOpenedByHPAPI share OnOpenProject. Likewise, the API and UI
			// variants of entity save and close share OnEntitySave and OnEntityClose.
			EventProvider.Instance.Register(NamedEvents.Project_New, OnNewProject);
			EventProvider.Instance.Register(NamedEvents.Project_Open, OnOpenProject);
			EventProvider.Instance.Register(NamedEvents.ProjectOpenedByHPAPI, OnOpenProject);
			EventProvider.Instance.Register(NamedEvents.ProjectClosedByHPAPI, OnCloseProject);
			EventProvider.Instance.Register(NamedEvents.DocumentSavedByApi, OnEntitySave);
			EventProvider.Instance.Register(NamedEvents.DocumentClosedByApi, OnEntityClose);
			EventProvider.Instance.Register(NamedEvents.ProjectEntity_Changed, OnChangedProjectEntity);
			EventProvider.Instance.Register(NamedEvents.Project_Refresh, OnRefreshProject);
			EventProvider.Instance.Register(NamedEvents.Project_SettingsModified, OnModifiedProjectSettings);
			// Entity_Open gets two handlers: OnEntityBeforeOpen is attached through
			// RegisterBefore, and OnEntityOpen through the normal registration.
			EventProvider.Instance.RegisterBefore(NamedEvents.Entity_Open, OnEntityBeforeOpen);
			EventProvider.Instance.Register(NamedEvents.Entity_Open, OnEntityOpen);
			EventProvider.Instance.Register(NamedEvents.Entity_Backup, OnEntityBackup);
			EventProvider.Instance.Register(NamedEvents.Entity_Deposit, OnEntityDeposit);
			EventProvider.Instance.Register(NamedEvents.Entity_Close, OnEntityClose);
			EventProvider.Instance.Register(NamedEvents.Entity_Save, OnEntitySave);
			EventProvider.Instance.Register(NamedEvents.Project_Structure_Update, RefreshUI);
			EventProvider.Instance.Register(NamedEvents.Project_Save_All_Documents, OnSaveAllDocuments);
			EventProvider.Instance.Register(NamedEvents.Project_Close, OnCloseProject);
			EventProvider.Instance.Register(NamedEvents.Entity_Navigators_Update, OnEntityNavigatorsUpdate);
			EventProvider.Instance.Register(NamedEvents.PropGrid_Update, OnPropertyChange);
			EventProvider.Instance.Register(NamedEvents.Document_AfterSaveAs, OnDocumentSaveAs);
			EventProvider.Instance.Register(NamedEvents.Entity_Settings_Change, OnEntitySettingsChange);
			// The command-line project is used only when a path was given and the file exists;
			// otherwise the welcome document is shown.
			if (_defaultProjectPath != null && FlexIOBase.FileExists(_defaultProjectPath))
			{
				OnOpenProject(this, new EPEventArg(_defaultProjectPath));
				if (_projectDoc != null)
				{
					// In Red Pill mode, ParseExtArgs may turn the entity argument into a type, id
					// and root path. An entity created from these replaces _defaultEntityPath with
					// its own path, so the open step below uses the new file.
					if (RedPillMod.IsActive && ParseExtArgs(_defaultEntityPath, out FlexDocType type, out string id, out string rootPath))
					{
						IFlexStudioDocument flexStudioDocument = _projectDoc.CreateEntityFromCMDLine(type, id, rootPath);
						if (flexStudioDocument != null)
						{
							_defaultEntityPath = flexStudioDocument.Path;
							// HideModifyDlg is forced to true only for the structure reload, and
							// its previous value is then restored.
							bool hideModifyDlg = QUADATO.Harness.Core.Settings.StudioSettings.Instance.HideModifyDlg;
							QUADATO.Harness.Core.Settings.StudioSettings.Instance.HideModifyDlg = true;
							_projectDoc.ReloadStructure();
							QUADATO.Harness.Core.Settings.StudioSettings.Instance.HideModifyDlg = hideModifyDlg;
							// The project is marked modified and opened before
							// SaveDocument(false), so that the save writes out the project with
							// the new entity in its structure.
							_projectDoc.Modified = true;
							if (_projectDoc.FlexDataSource is FlexProject flexProject)
							{
								flexProject.IsOpened = true;
							}
							_projectDoc.SaveDocument(false);
						}
					}
					if (_defaultEntityPath != null && FlexIOBase.FileExists(_defaultEntityPath))
					{
						_projectDoc.OpenEntityFromCMDLine(_defaultEntityPath);
						// Pumps pending window messages so the opened entity is processed before
						// this method returns.
						System.Windows.Forms.Application.DoEvents();
					}
					// Returning null means no first document is created here. If the project
					// failed to open, _projectDoc is null and the code falls through to the
					// welcome page.
					return null;
				}
			}
			// The welcome document is created, registered as a window and initialized, in that
			// order.
			_welcomeDoc = new DocWelcome(_barUiProvider, true);
			RegisterWindow(_welcomeDoc, true);
			InicializeWelcome();
			return _welcomeDoc;
		}

		/// <summary>
		/// Disables the form, turns off verbose saving and shows the wait cursor while the document
		/// found from the event is saved; failures are gathered into one error message.
		/// </summary>
		private void OnEntitySave(object sender, EPEventArg e)
		{
			base.Enabled = false;
			BaseApp.UI_Verbose_Save = false;
			WaitCrs(true);
			StringBuilder view;
			StringBuilder errorString = new StringBuilder();
			// A null event, null Data or empty Data all lead to GetFlexDoc being called with null.
			BaseStudioDoc flexDoc = GetFlexDoc((e is { Data.Length: > 0 }) ? (e.Data[0] as ICommonDocProps) : null) as BaseStudioDoc;
			if (flexDoc != null)
			{
				view = new StringBuilder();
				StringBuilder details = new StringBuilder();
				try
				{
					// A false result records the document's text and the view output. An exception
					// records its message instead, and the finally block re-enables the form in
					// both cases.
					if (!flexDoc.SaveDocument(true, view, details))
					{
						errorString.AppendLine(flexDoc.Text);
						errorString.AppendLine(view.ToString());
					}
				}
				catch (Exception ex)
				{
					errorString.AppendLine(flexDoc.Text);
					errorString.AppendLine(ex.Message);
				}
				finally
				{
					WaitCrs(false);
					base.Enabled = true;
				}
				// A localized header is put in front of the collected text. For example, one
				// failed document shows the header, then the document text, then the view output.
				if (errorString.Length > 0)
				{
					errorString.Insert(0, QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Core", "save_error", ""] + Environment.NewLine);
					var type = QUADATO.Harness.Core.Controls.FlexMessageBox.Type.ERROR;
					string text = errorString.ToString();
					{
						QUADATO.Harness.Core.Controls.FlexMessageBox.ShowText(type, text);
					}
				}
				BaseApp.UI_Verbose_Save = true;
			}
			else
			{
				// When no document matches, only the cursor and the form's enabled state are
				// restored.
				WaitCrs(false);
				base.Enabled = true;
			}
		}

		/// <summary>
		/// After a save-as, the document takes the new props as its data source, its tab is renamed
		/// from DocumentName, and Modified is cleared.
		/// </summary>
		private void OnDocumentSaveAs(object sender, EPEventArg e)
		{
			ICommonDocProps docProps = (e is { Data.Length: > 0 }) ? (e.Data[0] as ICommonDocProps) : null;
			if (GetFlexDoc(docProps) is BaseStudioDoc baseStudioDoc)
			{
				baseStudioDoc.FlexDataSource = docProps;
				_documents[baseStudioDoc].Text = baseStudioDoc.DocumentName;
				baseStudioDoc.Modified = false;
			}
		}

		private void OnEntitySettingsChange(object sender, EPEventArg e)
		{
			// Only the settings flag is set here; nothing is saved at this point.
			if (GetFlexDoc((e is { Data.Length: > 0 }) ? (e.Data[0] as IFlexStudioDocument) : null) is BaseStudioDoc baseStudioDoc)
			{
				baseStudioDoc.ModifiedSettings = true;
			}
		}

		// Registered in CreateFirstDocument, deregistered in Dispose: the data of
		// PropGrid_Update is the organizer whose objects changed and the name of the property to show
		// again; the shown control of that organizer's document reloads its property grid.
		private void OnPropertyChange(object sender, EPEventArg e)
		{
			if (GetFlexDoc((e is { Data.Length: > 0 }) ? (e.Data[0] as ICommonDocProps) : null) is BaseDoc doc)
			{
				(doc.GetVisibleControl() as AppCore.Controls.BaseStudioControl)?.ReloadPropGrid((e.Data.Length > 1) ? (e.Data[1] as string) : null);
			}
		}

		/// <summary>
		/// Nothing happens when the event data does not resolve to a BaseDoc.
		/// </summary>
		private void OnEntityNavigatorsUpdate(object sender, EPEventArg e)
		{
			(GetFlexDoc((e is { Data.Length: > 0 }) ? (e.Data[0] as ICommonDocProps) : null) as BaseDoc)?.ReloadNavigators();
		}

		/// <summary>
		/// Has no effect when no project document is open.
		/// </summary>
		private void OnRefreshProject(object sender, EPEventArg e)
		{
			if (_projectDoc != null)
			{
				_projectDoc.ReloadStructure();
			}
		}

		private void OnModifiedProjectSettings(object sender, EPEventArg e)
		{
			if (_projectDoc != null)
			{
				_projectDoc.ModifiedSettings = true;
			}
		}

		protected override void InitToolbars()
		{
			base.InitToolbars();
			ribbMain.DockLine = (ribbNailMain.DockLine = (ribb3DTransform.DockLine = (ribbEdit3D.DockLine = (ribbReport.DockLine = (ribbPdm.DockLine = (ribbCTRL.DockLine = 1))))));
			ribbNail2DEntities.DockLine = (ribbWspPlace.DockLine = (ribbWspManipulations.DockLine = (ribbDoc.DockLine = (ribbCmd.DockLine = (ribbWspRP.DockLine = (ribbDsgCE.DockLine = 2))))));
			ribbMain.DockOffset = 1;
			ribbPdm.DockOffset = 2;
			ribb3DTransform.DockOffset = 2;
			ribbEdit3D.DockOffset = 5;
			ribbCTRL.DockOffset = 10;
			ribbWspPlace.DockOffset = 2;
			ribbWspManipulations.DockOffset = 3;
			ribbWspRP.DockOffset = 4;
			ribbDsgCE.DockOffset = 5;
			ribbNail2DEntities.DockOffset = 1;
			ribbNailMain.DockOffset = 3;
			ribbDoc.DockOffset = 4;
			ribbCmd.DockOffset = 5;
			ribbReport.DockOffset = 2;
			_barUiProvider.AddToolbars(ribbWspPlace, ribb3DTransform, ribbMain, ribbNail2DEntities, ribbNailMain, ribbWspManipulations, ribbEdit3D, ribbReport, barStatus, ribbWspRP, ribbDsgCE, ribbPdm);
			_barUiProvider.PluginsMenu = mnPlugins;
			SubItemsCollection subItems = barMenu.Items;
			// The menus are removed and then re-inserted at index 0 in reverse order. The final
			// order is File, Edit, View, Drawings, Insert, RP, CE, Tools, Plugins, PDM, Help,
			// followed by any items that were not removed.
			subItems.Remove(mnTools);
			subItems.Remove(mnView);
			subItems.Remove(mnEdit);
			subItems.Remove(mnFile);
			subItems.Remove(mnHelp);
			subItems.Remove(mnInsert);
			subItems.Remove(mnDrawings);
			subItems.Remove(mnRP);
			subItems.Remove(mnCE);
			subItems.Remove(mnPDM);
			subItems.Remove(mnPlugins);
			subItems.Insert(0, mnHelp);
			subItems.Insert(0, mnPDM);
			subItems.Insert(0, mnPlugins);
			subItems.Insert(0, mnTools);
			subItems.Insert(0, mnCE);
			subItems.Insert(0, mnRP);
			subItems.Insert(0, mnInsert);
			subItems.Insert(0, mnDrawings);
			subItems.Insert(0, mnView);
			subItems.Insert(0, mnEdit);
			subItems.Insert(0, mnFile);
			// Recomputes the dock site layout after the menu reordering.
			dockSite7.RecalcLayout();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// The signal file is written only when an IEPISInfo instance is registered and reports
			// itself active; command replay is scheduled after that check.
			QUADATO.Harness.Common.Interfaces.IEPISInfo episInfo = SimpleIoCContainer.GetInstance<QUADATO.Harness.Common.Interfaces.IEPISInfo>();
			if (episInfo != null && episInfo.IsActive)
			{
				episInfo.WriteSignalFile();
			}
			DelayedInvokeReplay();
		}

		protected override void AfterDocClose()
		{
			// When the project or the welcome page becomes selected, the current-document settings
			// are cleared and the PDM toolbar is rebuilt; a selected project also refreshes its
			// structure.
			if (base.SelectedDocument is DocProject || base.SelectedDocument == _welcomeDoc)
			{
				QUADATO.Harness.Core.Settings.StudioSettings.Instance.ActualDocument = null;
				InitPdmToolBar();
			}
			if (base.SelectedDocument is DocProject)
			{
				(base.SelectedDocument as DocProject).UpdateProjectStructure();
			}
			base.AfterDocClose();
		}

		protected override void DocumentNameChangedHandler(object sender, EventArgs e)
		{
			base.DocumentNameChangedHandler(sender, e);
			if (FlexProject.CurrentProject != null)
			{
				// For example, a project named "P1" gives "QUADATO Harness proD Studio - [P1]",
				// plus any suffixes added by the Text setter.
				Text = _formTitle + " - [" + FlexProject.CurrentProject.Name + "]";
			}
		}

		protected override void SetUpSidebar(BaseDoc r, bool force)
		{
			base.SetUpSidebar(r, force);
			InitPdmToolBar();
		}

		private void acProjStructure_Execute(object sender, EventArgs e)
		{
			if (FlexProject.CurrentProject != null)
			{
				// The explicit cast throws if GetFlexDoc returns a document that is not a
				// DocProject; a null result skips the block.
				if ((DocProject)GetFlexDoc(FlexProject.CurrentProject) is DocProject doc)
				{
					TabDocs.SelectedTab = _documents[doc];
					doc.ShowStructure();
				}
			}
		}

		/// <summary>
		/// Resets all three outputs and stops the running commands in every open document. Then, if
		/// a project document is open, it takes the project lock, and it reports the selected
		/// non-project document through studioDoc.
		/// </summary>
		private void LockProject(ref bool projectWasLocked, ref bool readOnly, ref IStudioDoc studioDoc)
		{
			projectWasLocked = false;
			readOnly = false;
			studioDoc = null;
			foreach (IDocument key in _documents.Keys)
			{
				(key as BaseDoc).KillRunningCommands();
			}
			if (_projectDoc != null && _documents.ContainsKey(_projectDoc))
			{
				// Whether the project was already opened is read before locking, so callers
				// release on cancel only a lock taken by this call.
				projectWasLocked = FlexProject.CurrentProject.IsOpened;
				string lockedBy = FlexProject.CurrentProject.Lock();
				// Lock returns null on success, which puts the project settings into
				// StudioSettings for editing. Otherwise a warning names the lock holder unless the
				// returned name is empty or "???", and editing becomes read-only.
				if (lockedBy == null)
				{
					QUADATO.Harness.Core.Settings.StudioSettings.Instance.Project = FlexProject.CurrentProject.Settings;
				}
				else
				{
					QUADATO.Harness.Core.Controls.FlexMessageBox.Warning("Studio", new QUADATO.Harness.Core.Controls.MsgArgs[] { (lockedBy != "" && lockedBy != "???") ? new QUADATO.Harness.Core.Controls.MsgArgs("ProjectIsLocked", lockedBy) : new QUADATO.Harness.Core.Controls.MsgArgs("ProjectLockErr"), new QUADATO.Harness.Core.Controls.MsgArgs("ProjSettingNotAvailable") });
					readOnly = true;
				}
				foreach (System.Collections.Generic.KeyValuePair<IDocument, DevComponents.DotNetBar.TabItem> document in _documents)
				{
					// Only the selected tab is used, and only when its document is not the
					// project.
					if (document.Value != base.TabDocs.SelectedTab || document.Key is DocProject)
					{
						continue;
					}
					studioDoc = document.Key as IStudioDoc;
					if (studioDoc != null)
					{
						QUADATO.Harness.Core.Settings.StudioSettings.Instance.ActualDocument = studioDoc.FlexDataSettings;
					}
				}
			}
		}

		private void acSettings_Execute(object sender, EventArgs e)
		{
			bool projectWasLocked = false;
			bool readOnly = false;
			IStudioDoc studioDoc = null;
			LockProject(ref projectWasLocked, ref readOnly, ref studioDoc);
			// The form is created read-only when the lock failed.
			SettingsForm frm = new SettingsForm(readOnly);
			if (frm.Edit(QUADATO.Harness.Core.Settings.StudioSettings.Instance) == System.Windows.Forms.DialogResult.OK)
			{
				// On OK, the edited settings replace the singleton and are saved, and then the
				// project and document parts are copied back with their settings marked modified.
				QUADATO.Harness.Core.Settings.StudioSettings studioSettings = (QUADATO.Harness.Core.Settings.StudioSettings)frm.SelectedObjects[0];
				QUADATO.Harness.Core.Settings.StudioSettings.Instance = studioSettings;
				QUADATO.Harness.Core.Settings.StudioSettings.Instance.SaveSingleton();
				if (studioSettings.Project != null)
				{
					FlexProject.CurrentProject.Settings = (QUADATO.Harness.Core.Settings.ProjectSettings)studioSettings.Project;
					_projectDoc.ModifiedSettings = true;
				}
				if (studioSettings.ActualDocument != null)
				{
					studioDoc.FlexDataSettings = studioSettings.ActualDocument;
					studioDoc.ModifiedSettings = true;
				}
			}
			else if (_projectDoc != null && _documents.ContainsKey(_projectDoc) && !projectWasLocked)
			{
				FlexProject.CurrentProject.Release();
				_projectDoc.Modified = false;
			}
			frm.Dispose();
			// Disposes the form and then restores the selected document's command.
			base.SelectedDocument.RestoreCommand();
		}

		private void acEditNailboardStyles_Execute(object sender, EventArgs e)
		{
			bool projectWasLocked = false;
			bool readOnly = false;
			IStudioDoc studioDoc = null;
			LockProject(ref projectWasLocked, ref readOnly, ref studioDoc);
			DisplayConfigurationEditor displayConfigurationEditor = new DisplayConfigurationEditor(readOnly);
			// The editor works on a clone, so cancelling leaves the project's set unchanged.
			displayConfigurationEditor.DisplayConfigurationSet = FlexProject.CurrentProject.NailboardDisplayConfigurationSet.Clone() as QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.NailboardDisplayConfigurationSet;
			if (displayConfigurationEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				FlexProject.CurrentProject.NailboardDisplayConfigurationSet = displayConfigurationEditor.DisplayConfigurationSet as QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.NailboardDisplayConfigurationSet;
				_projectDoc.Modified = true;
				// After OK, every library item used by any nailboard configuration is requested
				// from the project's library pool.
				foreach (QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration displayConfiguration in FlexProject.CurrentProject.NailboardDisplayConfigurationSet.DisplayConfigurations)
				{
					foreach (QUADATO.Harness.Core.Common.GUIDVerClass item in displayConfiguration.GetListOfUsedLibraryItems())
					{
						FlexProject.CurrentProject.LibraryPool.GetEntity(item.ToStruct(), true, false);
					}
				}
			}
			else if (_projectDoc != null && _documents.ContainsKey(_projectDoc) && !projectWasLocked)
			{
				FlexProject.CurrentProject.Release();
				_projectDoc.Modified = false;
			}
			displayConfigurationEditor.Dispose();
			base.SelectedDocument.RestoreCommand();
		}

		private void acEditCableDrawingDisplayConfiguration_Execute(object sender, EventArgs e)
		{
			bool projectWasLocked = false;
			bool readOnly = false;
			IStudioDoc studioDoc = null;
			LockProject(ref projectWasLocked, ref readOnly, ref studioDoc);
			// Like the nailboard editor, this editor is given readOnly, and a cancel releases a
			// lock taken by this call.
			DisplayConfigurationEditor displayConfigurationEditor = new DisplayConfigurationEditor(readOnly);
			// This editor also works on a clone of the project's set; the result is cast back to
			// the cable-drawing type on OK.
			displayConfigurationEditor.DisplayConfigurationSet = FlexProject.CurrentProject.CableDrawingDisplayConfigurationSet.Clone() as QUADATO.Harness.ProjectCore.DisplayConfigurationSet;
			if (displayConfigurationEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				FlexProject.CurrentProject.CableDrawingDisplayConfigurationSet = displayConfigurationEditor.DisplayConfigurationSet as QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.CableDrawingDisplayConfigurationSet;
				_projectDoc.Modified = true;
			}
			else if (_projectDoc != null && _documents.ContainsKey(_projectDoc) && !projectWasLocked)
			{
				FlexProject.CurrentProject.Release();
				_projectDoc.Modified = false;
			}
			displayConfigurationEditor.Dispose();
			base.SelectedDocument.RestoreCommand();
		}

		/// <summary>
		/// The close-project action calls OnCloseProject directly.
		/// </summary>
		private void acCloseProject_Execute(object sender, EventArgs e)
		{
			OnCloseProject();
		}
	}

}
