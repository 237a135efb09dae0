/*
 * Backs the main studio form's PDM features and its switch between the welcome state and an open
 * project. Two helpers show the PDM export-documents and structured-BOM dialogs and store the
 * edited configuration in the project or in a file next to it. InitPdmToolBar and UpdatePDMActions
 * set which PDM ribbon and menu actions are visible and enabled, and InicializeWelcome and
 * InicializeProject call UpdatePDMActions when the project state changes. InicializeProject also
 * keeps the recent-project list current. Command batches given on the command line are replayed
 * through the selected control's command invoker, and replay and close are queued with
 * BeginInvoke. Dispose removes every event-provider subscription the form holds.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Media;
using System.Security;
using System.Security.Permissions;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using System.Xml.XPath;
using System.Xml.Xsl;

using QUADATO.Harness.Actuator;
using QUADATO.Harness.Actuator.Forms;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.EPIS.Config;
using QUADATO.Harness.Core.EPIS.StructuredBOM;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.Nailboard;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Project;
using QUADATO.Harness.Project.Controls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Workdesk;

using DevComponents.DotNetBar;

using C1.Win.C1FlexGrid;
using QUADATO.Harness.Graphics;

#endregion Using Directives


namespace QUADATO.Harness.Studio.Forms {
	public partial class StudioApp : BaseApp {
        
        #region Private Methods

        /// <summary>
        /// Metoda provede sestaveni exportniho nastaveni pro HpD aktualnimu projektu.
        /// </summary>
        private DialogResult PrepareExportDocumentsConfig(ref ExportDocumentsConfig exportConfig) {
            // When the config says no dialog is needed, nothing is shown, exportConfig stays as it
            // is, and the method reports OK so the caller goes on with the export.
            if (exportConfig.DisplayDialog()) {
                // Takes the data source of the first opened DocProject as the project whose
                // documents are offered in the export form.
                FlexProject currentProject = (OpenedDocuments.FirstOrDefault(doc => doc is DocProject) as DocProject)?.FlexDataSource as FlexProject;
                // Looks up the configured export action named "ExportDocuments" without regard to
                // case; each null-conditional step makes the result null when the EPIS info, its
                // config or its action list is missing.
                HpDExportAction exportAction = (HpDExportAction)SimpleIoCContainer.GetInstance<IEPISInfo>()?.Config?.ExportActions?.FirstOrDefault(action => action.Name.Equals("ExportDocuments", StringComparison.OrdinalIgnoreCase));

                ExportDocumentForm form = new ExportDocumentForm(exportConfig,
                                                       exportConfig,
                                                       EPISInfo.GetCurrentProjectCultureCode(),
                                                       currentProject,
                                                       exportAction) {
                    ProjectName = currentProject.Name
                };

                DialogResult dlgResult = form.ShowDialog(this);
                // The form's configuration is copied back through the ref parameter whatever
                // button closed the dialog, and dlgResult is returned so the caller can decide
                // whether to export.
                exportConfig = form.ExportDocConfig;

                // Only a configuration that differs from the one stored in the project settings
                // marks the project settings as modified and locks the current project.
                if (!exportConfig.IsEqualTo(CurrentProject.Settings.EpisExportDocConfig)) {
                    _projectDoc.ModifiedSettings = true;
                    FlexProject.CurrentProject.Lock();
                }
                // The edited configuration is stored in the project settings even when it equals
                // the old one, so later calls start from the last dialog state.
                CurrentProject.Settings.EpisExportDocConfig = exportConfig;

                return dlgResult;
            }

            return DialogResult.OK;
        }

        /// <summary>
        /// Metoda provede sestaveni nastaveni pro Strukturovaný kusovník aktualnimu projektu.
        /// </summary>
        private DialogResult PrepareStructuredBOMConfig(ref StructuredBOMConfig config) {
            // Filtering is applied before the dialog check, so the config is filtered even when no
            // dialog is shown.
            config.ApplyFiltering();

            if (config.DisplayDialog()) {
                StructuredBOMSettings settings = new StructuredBOMSettings(FlexProject.CurrentProject, config);
                // The settings dialog works on the current project and the passed config, and its
                // Config property holds the result that replaces the caller's reference.
                DialogResult dlgResult = settings.ShowDialog();
                config = settings.Config;

                //Ulož nastavení do konfiguracniho souboru
                config.SaveToEisFile(FlexIOBase.BuildPath(CurrentProject.Location, StructuredBOMConfig.EISFileName));

                // Filtering is applied again because the config coming back from the dialog may
                // have different filter settings than the one filtered on entry.
                config.ApplyFiltering();
                return dlgResult;
            } else {
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// Inicializuje panel nastroju QUADATO PDM
        /// </summary>
        private void InitPdmToolBar() {
            IEPISInfo episInfo = SimpleIoCContainer.GetInstance<IEPISInfo>();
            // The ribbon and the PDM main menu are shown only when the EPIS info is registered,
            // enabled and active; the same three-part test decides the branch below.
            ribbPdm.Visible = episInfo != null && episInfo.IsEnabled && episInfo.IsActive;
            mnPDM.Visible = episInfo != null && episInfo.IsEnabled && episInfo.IsActive;
            if (episInfo != null && episInfo.IsEnabled && episInfo.IsActive) {
                // The comparison with false is true only for a non-null, non-blank menu name, so a
                // missing config, definition or name keeps the designer's menu text.
                if (episInfo.Config?.Definition?.MainMenuName?.IsNullOrWhiteSpace() == false) {
                    mnPDM.Text = episInfo.Config.Definition.MainMenuName;
                }

                ribbPdm.DockOffset = 0;
                // Each call passes the static action, its EPIS command and the ribbon button and
                // menu item that belong to it.
                InitPdmAction(acStartPDM, EpisCommandEnum.StartPdm, new ButtonItem[] { btnStartPDM, mnStartPDM });
                InitPdmAction(acStartPDMWithProject, EpisCommandEnum.StartPdmWithProject, new ButtonItem[] { btnStartPDMWithProject, mnStartPDMWithProject });
                InitPdmAction(acOpenProjectFromPDM, EpisCommandEnum.CheckOutAndOpenProject, new ButtonItem[] { btnOpenProjectFromPDM, mnOpenProjectFromPDM });
                InitPdmAction(acCheckInProject, EpisCommandEnum.CheckInProject, new ButtonItem[] { btnCheckInProject, mnCheckInProject });
                InitPdmAction(acSaveProject, EpisCommandEnum.SaveProject, new ButtonItem[] { btnSaveProject, mnSaveProject });
                InitPdmAction(acInsertProjectInTP, EpisCommandEnum.InsertProjectInTP, new ButtonItem[] { btnInsertProjectInTP, mnInsertProject });
                InitPdmAction(acUndoCheckOut, EpisCommandEnum.UndoCheckOutProject, new ButtonItem[] { btnUndoCheckOutProject, mnUndoCheckOutProject });
                InitPdmAction(acExportDocuments, EpisCommandEnum.ExportDocuments, new ButtonItem[] { btnExportDocuments, mnExportDocuments });
                InitPdmAction(acExportStructuredBOM, EpisCommandEnum.ExportBom, new ButtonItem[] { btnExportStructuredBOM, mnExportStructuredBOM });
                InitPdmAction(acUpdateProjectHeader, EpisCommandEnum.ProjectHeaderPdmToHpd, new ButtonItem[] { btnUpdateProjectHeader, mnUpdateProjectHeader });
                InitPdmAction(acAboutPDM, EpisCommandEnum.Info, new ButtonItem[] { btnAboutPDM, mnAboutPDM });
                // The generated start-process items are added only once per form; without this
                // flag each later call would insert another copy of every item into the menu and
                // the ribbon.
                if (!_pdmStartProcessActionsLoaded) {
                    // A config that is not an HpDConfig, or one that returns no items, leaves an
                    // empty list, and then no start-process items are created.
                    var list = (episInfo.Config as HpDConfig)?.GetMenuItems(EpisCommandEnum.StartProcess);
                    if (list == null) {
                        list = new List<IHpDMenuItem>();
                    }

                    // The counter starts at 1 and makes each generated name unique, so the second
                    // item gets acStartProcess2, mnStartProcess2 and btnStartProcess2.
                    int i = 1;
                    foreach (var menuItem in list) {
                        QUADATO.Harness.Common.Actions.Action action = new QUADATO.Harness.Common.Actions.Action(components) {
                            CParent = components,
                            LRSable = false,
                            Name = "acStartProcess" + i,
                            Text = menuItem.ActionDescriptionLocalized,
                            ToolTipText = menuItem.StatusBarTextLocalized,
                            Visible = menuItem.Visible
                        };
                        // The action text is taken from the menu item's localized description, so
                        // langRes1 is told to ignore this action.
                        this.langRes1.SetLRSable(action, LRSOption.Ignore);
                        // Every generated action shares the same Execute handler, and the items
                        // are told apart only by the ActionParameter stored in each button's Tag.
                        action.Execute += new System.EventHandler(this.acStartProcess_Execute);

                        ButtonItem mnStartProcess = new ButtonItem() {
                            ImageIndex = 196,
                            Name = "mnStartProcess" + i,
                            Tag = menuItem.ActionParameter,
                            Icon = GetPdmActionIcon(menuItem.PictureFile)
                        };
                        // Inserting at Count - 1 keeps the menu's last existing sub item at the
                        // end; with five sub items the new item goes to index 4.
                        mnPDM.SubItems.Insert(mnPDM.SubItems.Count - 1, mnStartProcess);
                        ButtonItem btnStartProcess = new ButtonItem() {
                            ImageIndex = 196,
                            Name = "btnStartProcess" + i,
                            Tag = menuItem.ActionParameter,
                            Icon = GetPdmActionIcon(menuItem.PictureFile)
                        };
                        // The ribbon button is inserted the same way, before the ribbon's last
                        // item.
                        ribbPdm.Items.Insert(ribbPdm.Items.Count - 1, btnStartProcess);

                        // Registering the action with alpFront and binding it to both the menu
                        // item and the ribbon button keeps their text, tooltip and visibility in
                        // step with the action.
                        alpFront.Actions.Add(action);
                        alpFront.SetAction(mnStartProcess, action);
                        alpFront.SetAction(btnStartProcess, action);
                        i++;
                    }

                    _pdmStartProcessActionsLoaded = true;
                }
            } else {
                // Without active PDM the static PDM actions are hidden; the generated
                // start-process actions are not touched here.
                acAboutPDM.Visible = false;
                acStartPDM.Visible = false;
                acStartPDMWithProject.Visible = false;
                acOpenProjectFromPDM.Visible = false;
                acCheckInProject.Visible = false;
                acSaveProject.Visible = false;
                acExportDocuments.Visible = false;
                acExportStructuredBOM.Visible = false;
                acUpdateProjectHeader.Visible = false;
                acInsertProjectInTP.Visible = false;
                acUndoCheckOut.Visible = false;
            }
        }

        /// <summary>
        /// najde a vrati dokumet na zaklade datove entity, na ktery ma ta entita nastaven _flexDataSource
        /// v pripade, ze takovy neexistuje vrati null
        /// </summary>
        /// <param name="flexEntity"></param>
        /// <returns></returns>
        private IStudioDoc GetFlexDoc(ICommonDocProps flexEntity) {
            // Matches by reference on FlexDataSource and returns the first match in the key order
            // of _documents, or null when no document uses this entity.
            foreach (IDocument doc in _documents.Keys) {
                IStudioDoc studioDoc = doc as IStudioDoc;
                if (studioDoc != null && studioDoc.FlexDataSource == flexEntity)
                    return studioDoc;
            }
            return null;
        }

        private void InicializeWelcome() {
            // Resets the title to the bare form title and turns off the project-only actions,
            // because no project is open in the welcome state.
            this.Text = _formTitle;
            acProjStructure.Enabled = false;
            acSaveAll.Enabled = false;
            acCloseAll.Enabled = false;
            acCloseProject.Enabled = false;

            acEditNailboardDisplayConfiguration.Visible = false;
            acEditCableDrawingDisplayConfiguration.Visible = false;
            // PDM actions are passed false, so every project-dependent PDM action is disabled.
            UpdatePDMActions(false);
        }

        private void InicializeProject(FlexProject flexProj) {
            // The title shows the name of FlexProject.CurrentProject, not of the flexProj
            // argument.
            this.Text = _formTitle + " - [" + FlexProject.CurrentProject.Name + "]";
            acProjStructure.Enabled = true;
            acSaveAll.Enabled = true;
            acCloseAll.Enabled = true;
            acCloseProject.Enabled = true;
            // The display-configuration actions are both shown and enabled here; InicializeWelcome
            // only hides them again.
            acEditNailboardDisplayConfiguration.Visible = acEditNailboardDisplayConfiguration.Enabled = true;
            acEditCableDrawingDisplayConfiguration.Visible = acEditCableDrawingDisplayConfiguration.Enabled = true;

            UpdatePDMActions(true);

            // Any earlier entry for the same path, compared without regard to case, is removed,
            // and the loop stops right after Remove so the enumeration does not go on over the
            // changed list.
            foreach (string path in StudioSettings.Instance.ProjectHistory) {
                if (path.ToLower() == flexProj.Path.ToLower()) {
                    StudioSettings.Instance.ProjectHistory.Remove(path);
                    break;
                }
            }
            // The path is then put first, so the list works as most-recent-first; with history B,
            // A, C, opening A gives A, B, C.
            StudioSettings.Instance.ProjectHistory.Insert(0, flexProj.Path);
            // The updated history is written out at once instead of waiting for the application to
            // close.
            SaveRecentProjects();
        }

        private void UpdatePDMActions(bool enabled) {
            // With no current project both flags fall back to true, so isOpenForEdit is false and
            // only acStartPDMWithProject can follow the enabled argument.
            bool isTempReadOnlyProject = CurrentProject?.IsOpenAsReadOnly ?? true;
            bool isReadOnlyProjectLocation = CurrentProject?.IsFilesystemReadOnly ?? true;

            bool isOpenForEdit = !isTempReadOnlyProject && !isReadOnlyProjectLocation;

            // Starting PDM with the project needs only an open project; every other action below
            // also needs a project that is neither opened read-only nor stored in a read-only
            // location.
            acStartPDMWithProject.Enabled = enabled;
            acCheckInProject.Enabled = enabled && isOpenForEdit;
            acSaveProject.Enabled = enabled && isOpenForEdit;
            acExportDocuments.Enabled = enabled && isOpenForEdit;
            acUpdateProjectHeader.Enabled = enabled && isOpenForEdit;
            acExportStructuredBOM.Enabled = enabled && isOpenForEdit;
            acInsertProjectInTP.Enabled = enabled && isOpenForEdit;
            acUndoCheckOut.Enabled = enabled && isOpenForEdit;

            // The ribbon size and layout are recalculated after the enabled states change.
            ribbPdm.RecalcSize();
            ribbPdm.RecalcLayout();
        }

        private void CloseWelcomeDoc() {
            // Nothing happens when no welcome document exists; otherwise its modified flag is
            // cleared and closing is allowed before the window is deregistered.
            if (_welcomeDoc != null) {
                _welcomeDoc.Modified = false;
                _welcomeDoc.CanClose = true;
                DeRegisterWindow(_welcomeDoc);
            }
        }

        private void RefreshUI(object sender, EPEventArg e) {
            // Copies the image, text and tooltip of the button for the current default quality
            // onto btnRenderQuality, so the drop-down shows the active choice; a quality outside
            // these five cases leaves it unchanged.
            switch (Settings.DefaultQuality) {
                case QUADATO.Harness.Core.Quality.Worst:
                    btnRenderQuality.ImageIndex = btnWorst.ImageIndex;
                    btnRenderQuality.Text = btnWorst.Text;
                    btnRenderQuality.Tooltip = btnWorst.Tooltip;
                    break;

                case QUADATO.Harness.Core.Quality.Low:
                    btnRenderQuality.ImageIndex = btnLow.ImageIndex;
                    btnRenderQuality.Text = btnLow.Text;
                    btnRenderQuality.Tooltip = btnLow.Tooltip;
                    break;

                case QUADATO.Harness.Core.Quality.Standard:
                    btnRenderQuality.ImageIndex = btnStandard.ImageIndex;
                    btnRenderQuality.Text = btnStandard.Text;
                    btnRenderQuality.Tooltip = btnStandard.Tooltip;
                    break;

                case QUADATO.Harness.Core.Quality.High:
                    btnRenderQuality.ImageIndex = btnHigh.ImageIndex;
                    btnRenderQuality.Text = btnHigh.Text;
                    btnRenderQuality.Tooltip = btnHigh.Tooltip;
                    break;

                case QUADATO.Harness.Core.Quality.Best:
                    btnRenderQuality.ImageIndex = btnBest.ImageIndex;
                    btnRenderQuality.Text = btnBest.Text;
                    btnRenderQuality.Tooltip = btnBest.Tooltip;
                    break;
            }

            // Render modes are grouped onto three buttons: four bundled and shaded modes show as
            // solid, four as solid with wire, and Wireframe as wire; any other mode leaves
            // btnRenderMode unchanged.
            switch (Settings.DefaultRenderMode) {
                case QUADATO.Harness.Core.Graphicals.RenderMode.Shaded:
                case QUADATO.Harness.Core.Graphicals.RenderMode.BundledSolid:
                case QUADATO.Harness.Core.Graphicals.RenderMode.BundledBundlePts:
                case QUADATO.Harness.Core.Graphicals.RenderMode.BundledSolidWire:
                    btnRenderMode.ImageIndex = btnSolid.ImageIndex;
                    btnRenderMode.Text = btnSolid.Text;
                    btnRenderMode.Tooltip = btnSolid.Tooltip;
                    break;

                case QUADATO.Harness.Core.Graphicals.RenderMode.BundledSolidPts:
                case QUADATO.Harness.Core.Graphicals.RenderMode.BundledWire:
                case QUADATO.Harness.Core.Graphicals.RenderMode.BundledWirePts:
                case QUADATO.Harness.Core.Graphicals.RenderMode.BundledWirePts2:
                    btnRenderMode.ImageIndex = btnSolidWire.ImageIndex;
                    btnRenderMode.Text = btnSolidWire.Text;
                    btnRenderMode.Tooltip = btnSolidWire.Tooltip;
                    break;

                case QUADATO.Harness.Core.Graphicals.RenderMode.Wireframe:
                    btnRenderMode.ImageIndex = btnWire.ImageIndex;
                    btnRenderMode.Text = btnWire.Text;
                    btnRenderMode.Tooltip = btnWire.Tooltip;
                    break;

                default:
                    break;
            }
        }

        private void RegisterToRecentDocs(FlexProject flexProj) {
            try {
                // Adds the project path to the Windows shell's recent documents list, using the
                // path form of the call; any exception is swallowed, so a failure here never stops
                // a project from opening.
                SHAddToRecentDocs(SHARD_PATH, flexProj.Path);
            } catch { }
        }

        private void SaveRecentProjects() {
            // A temporary instance is used only to read the settings file, and it is disposed
            // right after the load.
            StudioSettings settings = new StudioSettings();
            StudioSettings fromFile = settings.LoadFromFile() as StudioSettings;
            settings.Dispose();
            // When the file cannot be loaded, the whole in-memory singleton is saved instead.
            if (fromFile == null) {
                StudioSettings.Instance.SaveSingleton();
                return;
            }

            // Otherwise only the project history from memory is copied onto the settings read from
            // file, so the other values written are the ones already on disk.
            fromFile.ProjectHistory = new StringList(StudioSettings.Instance.ProjectHistory);
            fromFile.SaveSingleton();
            fromFile.Dispose();
        }

        private CtrlStructure FindCtrlStructure() {
            CtrlStructure result = null;

            // The fast path takes the structure control of the first DocProject among the document
            // panel's controls; a null StructureControl falls through to the search below.
            foreach (object obj in this.mainUI_page1.pnlDoc.Controls) {
                DocProject docProj = obj as DocProject;
                if (docProj != null) {
                    result = docProj.StructureControl;
                    break;
                }
            }

            if (result != null) {
                return result;
            }

            // The search goes through the form's control tree breadth first, one nesting level at
            // a time, so the CtrlStructure found is one at the shallowest level and the method
            // returns null when none exists.
            List<Control> controlList = new List<Control>(base.Controls.Count);
            foreach (Control item in base.Controls) {
                controlList.Add(item);
            }

            while (controlList.Count > 0) {
                List<Control> temp = new List<Control>();
                foreach (Control control in controlList) {
                    if (control is CtrlStructure) {
                        result = control as CtrlStructure;
                        // This break leaves only the loop over the current level; the check below
                        // then ends the outer loop.
                        break;
                    }

                    foreach (Control nextLayerControl in control.Controls) {
                        temp.Add(nextLayerControl);
                    }
                }

                if (result != null) {
                    break;
                }

                // The children collected from this level become the next level; an empty list ends
                // the loop.
                controlList = temp;
            }
            return result;
        }

        /// <summary>
        /// ziska jednotlive argumenty potrebne pro otevreni dokumentu pomoci operatoru "/filepath:"
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="type"></param>
        /// <param name="docName"></param>
        /// <returns>true pokud vse probehne v poradku, jinak fase</returns>
        private bool ParseExtArgs(string filepath, out FlexDocType type, out string docName, out string variantName) {
            // The out values are set first, so the caller gets an unknown type and empty names
            // whenever parsing fails early.
            type = FlexDocType.__Unknown;
            docName = string.Empty;
            variantName = string.Empty;

            if (string.IsNullOrWhiteSpace(filepath)) {
                return false;
            }

            // The text must split on colons into exactly four parts: the first part is not used,
            // the second is the variant name, the third the document type and the fourth the
            // document name, so "x:v:T:d" gives variant v, type T and name d. A value containing
            // any further colon, such as a drive letter, fails the count.
            var args = filepath.Split(':');

            if (args.Length != 4) {
                return false;
            }

            // The checks short-circuit, so when the type fails to parse the names keep their empty
            // initial values.
            return ParseExtArgs_EntityType(args[2], out type)
                   && ParseExtArgs_Name(args[1], out variantName)
                   && ParseExtArgs_Name(args[3], out docName);
        }

        private bool ParseExtArgs_EntityType(string arg, out FlexDocType type) {
            // Enum.TryParse here is case-sensitive and also accepts numeric strings, and the name
            // __Unknown itself parses successfully.
            return Enum.TryParse(arg, out type);
        }

        private bool ParseExtArgs_Name(string arg, out string name) {
            name = arg;
            // The name is assigned even when it is blank, and the method then returns false.
            return !name.IsNullOrWhiteSpace();
        }

        /// <summary>
        /// smyci prehrani zaznamu prikazu z cmdBatch
        /// </summary>
        /// <remarks>provede kontrolu, zda je definovana cesta k souboru zaznamu - cmdBatch
        /// a take zda soubor existuje, poté vyvolá metodu pro run všech příkazů potřebných pro reprodukci </remarks>
        private void ReplayCommandBatch() {
            // Replays the default command record with the default exit setting.
            ReplayCommandBatch(_defaultCommandRecord, _exitAfterCmdReplay);
        }

        /// <summary>
        /// smyci prehrani zaznamu prikazu z cmdBatch
        /// </summary>
        /// <remarks>provede kontrolu, zda je definovana cesta k souboru zaznamu - cmdBatch
        /// a take zda soubor existuje, poté vyvolá metodu pro run všech příkazů potřebných pro reprodukci </remarks>
        private void ReplayCommandBatch(string cmdBatchPath, bool exitAfterCmdReplay) {
            // Returns silently when no path is set, the file does not exist, or the selected
            // document has no selected control with a command invoker.
            if (cmdBatchPath.IsNullOrWhiteSpace() || !FlexIOBase.FileExists(cmdBatchPath) || SelectedDocument?.SelectedControl?.CommandInvoker == null) {
                return;
            }

            // SelectedDocument is read again when the callback runs, so it saves whichever
            // document is selected then, not necessarily the one selected at start.
            SaveAndExitDelegate delegateAfterFinishedMethod = new SaveAndExitDelegate(() => {
                SelectedDocument.SaveDocument(false);

                if (exitAfterCmdReplay) {
                    DelayedInvokeClose();
                }
            });
            // The callback is handed to the invoker's ReplayBatch together with the batch file
            // path.
            SelectedDocument.SelectedControl.CommandInvoker.ReplayBatch(cmdBatchPath, delegateAfterFinishedMethod);
        }

        /// <summary>
        /// vyvola specialni delegata pro spousteni prehrani prikazu, tim je to asynchronni a viceblokove
        /// </summary>
        /// <remarks>napr. pokud se complete blok skusi predat instancniho komponentu ktery jeste neexistuje, nebylo to pres to mozne.
        /// nynni se jedna o dva bloky kodu, ktere se davaji do jedne fronty komunikace s GUI</remarks>
        private void DelayedInvokeReplay() {
            ReplayCmdBatchDelegate invoker = new ReplayCmdBatchDelegate(ReplayCommandBatch);
            // BeginInvoke posts the replay to the form's message queue and returns at once, so the
            // replay runs only after the current message has been handled.
            BeginInvoke(invoker);
        }

        /// <summary>
        /// vyvola specialni delegata pro spousteni ukonceni tuto app instanci, aby to nenabourava se CommandInvokerem
        /// </summary>
        /// <remarks>Zjistil se pres vyjimku ze kdyz jsem volal Close() coz je pres MenuStrip - ComandInvoker, dostaval jsem se do vyjimky :
        /// "ComandInvoker: adding command to the root group is only allowed when root group is in execution"
        /// To je proto ze se close provadi v Base.App.FormOnClosed na end main loopu, kdezto replay commndu je v hlavnim bloku, 
        /// takze pokud se hlavni loop zrusi tak se porusi i vnitrni vyplnovani a provadeni CommandInvokeru, coz o tom vyjimka i pise.
        /// </remarks>
        private void DelayedInvokeClose() {
            CloseDelegate delegateClose = new CloseDelegate(this.Close);
            // Close is posted the same way, so it runs only after the code that requested it has
            // returned to the message loop.
            BeginInvoke(delegateClose);
        }

        #endregion
        
        #region Overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Unsubscribes from the singleton event provider, which outlives this form. Each
            // handler registered at setup must be removed here, or the provider would keep the
            // disposed form alive and call into it. Entity_Open uses DeRegisterBefore because its
            // handler was registered as a before-event.
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Project_New, OnNewProject);
            // OnOpenProject is subscribed to two events and OnCloseProject to two others, so each
            // subscription is removed on its own line.
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Project_Open, OnOpenProject);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.ProjectOpenedByHPAPI, OnOpenProject);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.ProjectClosedByHPAPI, OnCloseProject);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.DocumentSavedByApi, OnEntitySave);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.DocumentClosedByApi, OnEntityClose);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.ProjectEntity_Changed, OnChangedProjectEntity);
            Singleton<EventProvider>.Instance.DeRegisterBefore(NamedEvents.Entity_Open, OnEntityBeforeOpen);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Entity_Open, OnEntityOpen);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Entity_Backup, OnEntityBackup);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Entity_Deposit, OnEntityDeposit);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Project_SettingsModified, OnModifiedProjectSettings);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Entity_Close, OnEntityClose);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Entity_Save, OnEntitySave);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Entity_Navigators_Update, OnEntityNavigatorsUpdate);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.PropGrid_Update, OnPropertyChange);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Document_AfterSaveAs, OnDocumentSaveAs);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Entity_Settings_Change, OnEntitySettingsChange);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Project_Refresh, OnRefreshProject);
            // RefreshUI is the handler for project structure updates, which is how the
            // render-quality and render-mode buttons follow the settings.
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Project_Structure_Update, RefreshUI);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Project_Save_All_Documents, OnSaveAllDocuments);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Project_Close, OnCloseProject);
			// The components container is disposed only on an explicit dispose, and base.Dispose
			// runs last in both cases.
			if (disposing && xcomponents != null) {
				xcomponents.Dispose();
            }
			base.Dispose(disposing);
		}

        #endregion  
	}
}
