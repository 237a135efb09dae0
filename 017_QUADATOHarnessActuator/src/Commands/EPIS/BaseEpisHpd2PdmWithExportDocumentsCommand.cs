/*
 * Runs an EPIS export-and-transfer command in stages. The constructor builds the export and
 * structured BOM configurations. CreateDataRequests yields a dialog request for the export
 * settings and, only when a structured BOM is flagged for output, a second request for the BOM
 * settings. Whichever handler answers the last request saves the project, exports the documents
 * and the BOM, and then calls the derived Process. Process can use the protected step helpers:
 * progress text, PrepareProjectForTransferWithMessage and CloseProject. Any failed step calls
 * BreakCommand or Break, and the recordable base ends progress on Break.
 */
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Forms;
using QUADATO.Harness.Actuator.Operators.InputOperators.Dialog;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.EPIS.Config;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;
using System.Collections.Generic;
using System.Linq;
using static QUADATO.Harness.Core.EPIS.ExportDocumentsConfig;
using static QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis.StructuredBOMConfig;
using static QUADATO.Harness.ProjectCore.FlexProject;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
    public abstract class BaseEpisHpd2PdmWithExportDocumentsCommand : BaseEpisRecordableCommand
    {
        protected Core.EPIS.ExportDocumentsConfig _exportConfig;
        protected StructuredBOMConfig _structuredBomConfig;
        /// <summary>
        /// One action object is shared by document export, BOM export and the transfer pre/post
        /// processes; it is bound to this command's ProgressHolder.
        /// </summary>
        private IHpd2PdmEpisActions _episActions;

        /// <summary>
        /// This constructor only creates the actions; `_exportConfig` and `_structuredBomConfig`
        /// stay unset.
        /// </summary>
        protected BaseEpisHpd2PdmWithExportDocumentsCommand() : base() => Initialize();

        protected BaseEpisHpd2PdmWithExportDocumentsCommand(EpisCommandEnum episCommand, bool showProgress, bool shiftPressed, string exportActionName) : base(showProgress)
        {
            Initialize();
            // `isLoaded` is true only when the project had no stored config and a fresh default is
            // created; it is then passed to LoadOutputDocumentSettings.
            var isLoaded = false;
            _exportConfig = CurrentProject.Settings.EpisInsertSaveCheckinConfig;
            if (_exportConfig is null)
            {
                isLoaded = true;
                _exportConfig = new Core.EPIS.ExportDocumentsConfig();
            }

            (EpisInfo.Config as HpDConfig)?.LoadOutputDocumentSettings(episCommand, _exportConfig, isLoaded);
            // Output settings are loaded only when the EPIS config is an HpDConfig. The per-call
            // fields below are assigned after that load, so their values win over anything the
            // load set.
            _exportConfig.ForceShowDialog = shiftPressed;
            _exportConfig.ExportActionName = exportActionName;
            _exportConfig.EpisCommnad = episCommand;
            _structuredBomConfig = new StructuredBOMConfig(CurrentProject.Name, CurrentProject.ProjectLocation, CurrentProject.CustomProperties, CurrentProject.GetSharedProperties());
            _structuredBomConfig.ForceShowDialog = shiftPressed;

            // Attaches the local export action registered for this command value.
            _exportConfig.LocalExportAction = EpisInfo.LocalConfig.ExportActions.Find(f => f.Action == episCommand);
        }

        /// <summary>
        /// Called from the constructors after the base constructor has created ProgressHolder. An
        /// override therefore runs before any derived constructor body.
        /// </summary>
        protected virtual void Initialize()
        {
            _episActions = new HpD2PdmEpisActions(ProgressHolder);
        }

        #region Processes
        /// <summary>
        /// Method to be implemented in derived class (the actual execution command)
        /// </summary>
        protected abstract void Process();

        /// <summary>
        /// Used as the showDialog delegate of the export request. When the config asks for a
        /// dialog, the user edits a copy through the form, and the edited config is returned
        /// through `ref`. Otherwise, output settings without the Output flag are removed and OK is
        /// returned. For example, settings [A with Output, B without] leave only A.
        /// </summary>
        private static System.Windows.Forms.DialogResult PrepareExportInsertSaveCheckinConfig(ref Core.EPIS.ExportDocumentsConfig exportConfig)
        {
            if (exportConfig.DisplayDialog())
            {
                var actionName = exportConfig.ExportActionName;
                // The action is matched by name, ignoring case. It is null when the container,
                // config or list is missing, or when no name matches.
                var action = SimpleIoCContainer.GetInstance<IEPISInfo>()?.Config?.ExportActions?.FirstOrDefault(action => action.Name.Equals(actionName, System.StringComparison.OrdinalIgnoreCase));

                var exportDocumentForm = new ExportDocumentForm(exportConfig, exportConfig, Core.EPIS.EPISInfo.GetCurrentProjectCultureCode(), CurrentProject, action);
                exportDocumentForm.ProjectName = CurrentProject.Name;
                var dialogResult = exportDocumentForm.ShowDialog();
                exportConfig = exportDocumentForm.ExportDocConfig;
                // The comparison must come before the assignment below, which overwrites the
                // stored config. A changed config raises the check-out/check-in event and locks
                // the project.
                if (!exportConfig.IsEqualTo(CurrentProject.Settings.EpisInsertSaveCheckinConfig))
                {
                    EventProvider.Instance.Invoke(NamedEvents.CheckOutCheckInWithUpdates, null);
                    CurrentProject.Lock();
                }
                CurrentProject.Settings.EpisInsertSaveCheckinConfig = exportConfig;
                return dialogResult;
            }
            else
                exportConfig.OutputDocumentSettings.RemoveAll(p => !p.Settings.HasFlag(OutputDocumentSetting.Output));

            return System.Windows.Forms.DialogResult.OK;
        }

        #endregion Processes

        #region Datarequests

        /// <summary>
        /// Requests are yielded lazily. The structured BOM check and InitializeStructuredBomConfig
        /// run only when enumeration reaches them, using `_exportConfig` as it is at that moment.
        /// </summary>
        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new DialogRequest<Core.EPIS.ExportDocumentsConfig>(this, HandleExportConfig, new OpInputDialogWithArgs<Core.EPIS.ExportDocumentsConfig>.Args()
            {
                data = _exportConfig, showDialog = PrepareExportInsertSaveCheckinConfig
            });
            if (_exportConfig.OutputDocumentSettings.Contains(OutputDocumentTypes.StructuredBom, OutputDocumentSetting.Output))
            {
                CmdExportStructuredBomCommon.InitializeStructuredBomConfig(_structuredBomConfig);
                yield return new DialogRequest<StructuredBOMConfig>(this, HandleStructuredBOMConfig, new OpInputDialogWithArgs<StructuredBOMConfig>.Args()
                {
                    data = _structuredBomConfig,
                    showDialog = CmdExportStructuredBomR.PrepareStructuredBOMConfig
                });
            }
        }

        /// <summary>
        /// If no structured BOM is output, this is the last request, so the whole pipeline runs
        /// here. Otherwise the pipeline waits for HandleStructuredBOMConfig so the BOM settings are
        /// known first.
        /// </summary>
        private void HandleExportConfig(Core.EPIS.ExportDocumentsConfig config)
        {
            _exportConfig = config;
            if (!config.OutputDocumentSettings.Contains(OutputDocumentTypes.StructuredBom, OutputDocumentSetting.Output))
            {
                BeginProgress();
                SaveProjectWithProgress();
                // Stops when saving broke the command, so nothing is exported from an unsaved
                // project.
                if (IsCanceled)
                    return;
                ExportDocuments();

                Process();
            }
        }

        /// <summary>
        /// Runs the same save, export and Process sequence as HandleExportConfig, after storing the
        /// answered BOM settings.
        /// </summary>
        private void HandleStructuredBOMConfig(StructuredBOMConfig config)
        {
            _structuredBomConfig = config;
            BeginProgress();
            SaveProjectWithProgress();
            if (IsCanceled)
                return;
            ExportDocuments();
            Process();
        }

        #endregion Datarequests

        #region EpisProcess

        /// <summary>
        /// Shows the localized save step. If SaveProject returns false, the command is broken using
        /// that step's text.
        /// </summary>
        private void SaveProjectWithProgress()
        {
            ProgressHolder.UpdateProgress(Singleton<LRS>.Instance["Epis", Constants.SaveProjectStep] + " ...");
            if (!SaveProject()) // Save the entire project now.
                this.BreakCommand(Singleton<LRS>.Instance["Epis", Constants.SaveProjectStep], nameof(SaveProject));
        }

        /// <summary>
        /// Two stages run in order: document export, then structured BOM export. `episExportStep`
        /// tracks the current stage so the catch block reports the stage that failed.
        /// </summary>
        private void ExportDocuments()
        {
            (string lrsKey, string errorMsg) episExportStep = (string.Empty, string.Empty);
            try
            {
                // 2. Step Export Documents i.e. structured BOM, ...
                episExportStep = Constants.ExportDocumentStep;
                ProgressHolder.UpdateProgress(Singleton<LRS>.Instance["Epis", episExportStep] + " ...");
                if (_exportConfig is not null)
                {
                    // Each sub-command gets an equal share of the bar; for example, 4 total steps
                    // give a weight of 0.25.
                    var progressWeight = 1f / ProgressHolder.TotalSteps;
                    var cmdExportDocsToPdm = new CmdExportDocumentsSubCommand(_exportConfig, ProgressHolder, progressWeight, _episActions);
                    cmdExportDocsToPdm.Execute();
                    // A user abort or an unfinished sub-command breaks the command and skips the
                    // BOM export.
                    if (ProgressHolder.IsCanceled || !cmdExportDocsToPdm.IsFinished)
                    {
                        Break();
                        return;
                    } // Execution from initial command failure or user abort
                }

                if ((_exportConfig?.OutputDocumentSettings.Contains(OutputDocumentTypes.StructuredBom, OutputDocumentSetting.Output) ?? false))
                {
                    episExportStep = Constants.ExportBomStep;
                    ProgressHolder.UpdateProgress(Singleton<LRS>.Instance["Epis", episExportStep] + " ...");
                    // Invalid BOM settings break the command before any BOM export starts.
                    if (!_structuredBomConfig.Validate())
                    {
                        this.BreakCommand(Singleton<LRS>.Instance["Epis", Constants.ExportBomStep], nameof(Constants.ExportBomStep));
                        return;
                    }

                    var cmdExportStructuredBom = new CmdExportStructuredBomCommon(CurrentProject, _structuredBomConfig, _episActions);
                    cmdExportStructuredBom.Execute();
                    if (ProgressHolder.IsCanceled || !cmdExportStructuredBom.IsFinished)
                        this.BreakCommand(Singleton<LRS>.Instance["Epis", Constants.ExportBomStep], nameof(Constants.ExportBomStep));
                }
            }
            catch (System.Exception e)
            {
                // Break runs first so progress has ended before Resolve shows the error box.
                Break();
                Resolve(e, episExportStep);
            }
        }

        /// <summary>
        /// step 3.
        /// </summary>
        protected void SetProgressTransferingToPdm()
        {
            ProgressHolder.UpdateProgress(Singleton<LRS>.Instance["Epis", Constants.TransferStep] + " ...");
        }

        /// <summary>
        /// Returns false after breaking the command, so a caller can simply stop.
        /// </summary>
        protected bool PrepareProjectForTransferWithMessage()
        {
            //step 3.1 - prepare for transfer
            ProgressHolder.UpdateProgress(Singleton<LRS>.Instance["Epis", Constants.TransferPreparationStep] + " ...");
            if (!PrepareProjectForTransfer())  //Perform and call preProcess
            {
                this.BreakCommand(Singleton<LRS>.Instance["Epis", Constants.TransferPreparationStep], nameof(PrepareProjectForTransfer));
                return false;
            }
            return true;
        }

        /// <summary>
        /// A close that does not finish breaks the command; the caller must check for that itself,
        /// because the method returns nothing.
        /// </summary>
        protected void CloseProject()
        {
            //step 3.3 - closing the project
            ProgressHolder.UpdateProgress(Singleton<LRS>.Instance["Project", Constants.CloseProjectStep] + " ...");
            var cmdCloseProject = new Project.CmdCloseProject();
            cmdCloseProject.Execute();
            if (!cmdCloseProject.IsFinished)
                this.BreakCommand(Singleton<LRS>.Instance["Project", Constants.CloseProjectStep], nameof(cmdCloseProject));
        }

        /// <summary>
        /// Run the entire transfer. I.e. make it ready for the transfer (pack etc.)
        /// </summary>
        /// <returns>true is everything succeded, false otherwise</returns>
        public bool PrepareProjectForTransfer()
        {
            // A missing project returns false without breaking the command.
            if (CurrentProject == null)
                return false;
            try
            {
                // PDM transfer runs the pre-process, packs the project into the configured
                // transfer path, and then runs the post-process. A canceled pack returns false
                // without BreakCommand.
                if (_exportConfig.OutputDocumentSettings.Contains(OutputDocumentTypes.PdmTransfer, OutputDocumentSetting.Output)) // CheckOut Transfer folder
                {
                    if (!_episActions.ProjectHpd2PdmPreProcess())
                    {
                        this.BreakCommand(Singleton<LRS>.Instance["Commands", Constants.PreActionStep], nameof(_episActions.ProjectHpd2PdmPreProcess));
                        return false;
                    }
                    var cmdPackProject = new Actuator.Commands.Project.CmdPackProject(EpisInfo.Config.Definition.TransferpathHpd2PdmProjects, null);
                    cmdPackProject.Execute();
                    if (cmdPackProject.IsCanceled)
                        return false;
                    if (!_episActions.ProjectHpd2PdmPostProcess())
                    {
                        this.BreakCommand(Singleton<LRS>.Instance["Commands", Constants.PostActionStep], nameof(_episActions.ProjectHpd2PdmPostProcess));
                        return false;
                    }
                }
                // Metadata runs the pre-process, writes the metadata file and then runs the
                // post-process. When both flags are set, it runs after the PDM transfer.
                if (_exportConfig.OutputDocumentSettings.Contains(OutputDocumentTypes.Metadata, OutputDocumentSetting.Output)) //TransferMetadata
                {
                    if (!_episActions.ProjectHeaderHpd2PdmPreProcess())
                    {
                        this.BreakCommand(Singleton<LRS>.Instance["Commands", Constants.PreActionStep], nameof(_episActions.ProjectHeaderHpd2PdmPreProcess));
                        return false;
                    }
                    if (!CreateMetadataFile())
                        return false;
                    if (!_episActions.ProjectHeaderHpd2PdmPostProcess())
                    {
                        this.BreakCommand(Singleton<LRS>.Instance["Commands", Constants.PostActionStep], nameof(_episActions.ProjectHeaderHpd2PdmPostProcess));
                        return false;
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
                // Any exception from the steps above breaks the command and is reported as false.
                this.BreakCommand();
                return false;
            }
        }

        #endregion EpisProcess
    }
}
