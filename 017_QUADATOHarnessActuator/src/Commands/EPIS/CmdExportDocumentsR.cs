/*
 * Exports the current project's EPIS output documents as a recordable command. A constructor fills
 * an export config and a structured BOM config, either from the current project settings or from
 * the caller. CreateDataRequests yields a dialog request for the export config and, when
 * structured BOM output with properties is chosen, a second request for the BOM config. Each
 * handler stores the config it gets back, and processing starts from whichever handler comes last.
 * Process saves the project and runs the selected stages in a fixed order: project pack, metadata,
 * structured BOM, then documents. It then calls the ERP/PDM program, which has no selection check.
 * Any failed stage or thrown exception ends the command with Break.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.EPIS.HelperCommands;
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Forms;
using QUADATO.Harness.Actuator.Operators.InputOperators.Dialog;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.EPIS.Config;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
    [ CommandRecord("episExportDocuments") ]
    public class CmdExportDocumentsR : BaseEpisRecordableCommand
    {
        /// <summary>
        /// Export settings that decide which stages Process runs; HandleExportConfig replaces them
        /// with the dialog result.
        /// </summary>
        private ExportDocumentsConfig _exportConfig;
        /// <summary>
        /// Settings for the structured BOM stage; HandleStructuredBOMConfig replaces them with the
        /// dialog result.
        /// </summary>
        private StructuredBOMConfig _structuredBomConfig;
        /// <summary>
        /// Pre- and post-process hooks bound to this command's ProgressHolder and passed on to the
        /// BOM and document subcommands.
        /// </summary>
        private IHpd2PdmEpisActions _episActions;

        /// <summary>
        /// Builds both configs from the current project settings, and shiftPressed becomes
        /// ForceShowDialog on both.
        /// </summary>
        public CmdExportDocumentsR (bool shiftPressed)
            : base (true)
        {
            InitExportConfig (shiftPressed);
            InitStructuredBOMConfig (shiftPressed);
            _episActions = new HpD2PdmEpisActions (ProgressHolder);
        }

        /// <summary>
        /// Uses the caller's configs unless the export config has neither an output document
        /// setting nor a drawing source. In that case both configs are discarded and rebuilt from
        /// the project settings with ForceShowDialog off.
        /// </summary>
        public CmdExportDocumentsR (ExportDocumentsConfig exportDocumentsConfig, StructuredBOMConfig structuredBomConfig)
            : base (true)
        {
            _exportConfig = exportDocumentsConfig;
            _structuredBomConfig = structuredBomConfig;
            _episActions = new HpD2PdmEpisActions (ProgressHolder);
            
            if (exportDocumentsConfig.OutputDocumentSettings.IsEmpty () &&
                exportDocumentsConfig.DrawingSourcesToExport.IsEmpty ())
            {
                InitExportConfig (false);
                InitStructuredBOMConfig (false);
            }
        }

        /// <summary>
        /// Starts from the config stored in the project settings. A null there creates a fresh
        /// config, and firstExport is passed as true to LoadOutputDocumentSettings.
        /// </summary>
        private void InitExportConfig (bool shiftPressed)
        {
            _exportConfig = FlexProject.CurrentProject.Settings.EpisExportDocConfig;

            bool firstExport = false;

            if (_exportConfig == null)
            {
                firstExport = true;
                _exportConfig = new ExportDocumentsConfig ();
            }

            (EpisInfo.Config as HpDConfig)?.LoadOutputDocumentSettings (EpisCommandEnum.ExportDocuments, _exportConfig, firstExport);
            // These three values are set after the settings load, so they always come from this
            // call, whatever the stored or loaded config held.
            _exportConfig.EpisCommnad = EpisCommandEnum.ExportDocuments;
            _exportConfig.ForceShowDialog = shiftPressed;
            // Picks the local export action whose Action is ExportDocuments.
            _exportConfig.LocalExportAction =
                EpisInfo.LocalConfig.ExportActions.Find (f => f.Action == EpisCommandEnum.ExportDocuments);
        }

        /// <summary>
        /// Always builds a new BOM config from the project's name, location, custom properties and
        /// shared properties; no earlier BOM config is reused.
        /// </summary>
        private void InitStructuredBOMConfig (bool shiftPressed)
        {
            _structuredBomConfig = new StructuredBOMConfig (
                FlexProject.CurrentProject.Name,
                FlexProject.CurrentProject.ProjectLocation,
                FlexProject.CurrentProject.CustomProperties,
                FlexProject.CurrentProject.GetSharedProperties());
            
            _structuredBomConfig.ForceShowDialog = shiftPressed;
        }

        /// <summary>
        /// Serves as the showDialog callback of the export dialog request and replaces the caller's
        /// config through ref. When DisplayDialog returns true, the form is shown, its edited
        /// config replaces the argument and is written back to the project settings, and the form's
        /// own result is returned, which may be a cancel. Otherwise no form appears: outputs
        /// flagged false are removed in place and OK is returned without touching the stored
        /// settings.
        /// </summary>
        public static DialogResult PrepareExportDocumentsConfig (ref ExportDocumentsConfig exportConfig)
        {
            if (exportConfig.DisplayDialog())
            {
                // Looks up the configured action named ExportDocuments, ignoring case; the result
                // is null when the config, its action list or a match is missing.
                var exportAction = EpisInfo.Config?.ExportActions?.FirstOrDefault(action => action.Name.Equals("ExportDocuments", StringComparison.OrdinalIgnoreCase));
                var exportForm = new ExportDocumentForm(exportConfig, exportConfig, EPISInfo.GetCurrentProjectCultureCode(), FlexProject.CurrentProject, exportAction)
                {
                    ProjectName = FlexProject.CurrentProject.Name,
                };

                DialogResult result = exportForm.ShowDialog ();
                exportConfig = exportForm.ExportDocConfig;

                // A changed config raises the project refresh event and locks the project; an
                // unchanged one is stored without either step.
                if (!exportConfig.IsEqualTo (FlexProject.CurrentProject.Settings.EpisExportDocConfig))
                {
                    Singleton<EventProvider>.Instance.Invoke (NamedEvents.Project_Refresh);
                    FlexProject.CurrentProject.Lock ();
                }

                FlexProject.CurrentProject.Settings.EpisExportDocConfig = exportConfig;
                return result;
            }

            exportConfig.OutputDocumentSettings.RemoveFalseOutputs();

            return DialogResult.OK;
        }

        /// <summary>
        /// When structured BOM with properties is selected, processing waits for the second dialog,
        /// whose handler calls Process; otherwise processing starts here.
        /// </summary>
        private void HandleExportConfig (ExportDocumentsConfig config)
        {
            _exportConfig = config;

            if (!config.OutputDocumentSettings.Contains (OutputDocumentTypes.StructuredBom, OutputDocumentSetting.WithProperties))
                Process ();
        }

        /// <summary>
        /// Saves the project before calling Process, which saves again at its start. Returns
        /// without processing if the command is canceled after this save.
        /// </summary>
        private void HandleStructuredBOMConfig (StructuredBOMConfig config)
        {
            _structuredBomConfig = config;
            SaveProjectWithProgress ();
            if (IsCanceled)
                return;
            Process ();
        }

        /// <summary>
        /// Shows the save step text while keeping the current progress value. A failed SaveProject
        /// breaks the command under the cmdSaveProject name, with an empty message if the text
        /// lookup returns null.
        /// </summary>
        private void SaveProjectWithProgress ()
        {
            ProgressHolder.UpdateProgress (ProgressHolder.GetProgressValue (), Singleton<LRS>.Instance [ "Epis", Constants.SaveProjectStep ] + " ...");

            if (!SaveProject ())
                this.BreakCommand (Singleton<LRS>.Instance ["Epis", Constants.SaveProjectStep] ?? "", "cmdSaveProject");
        }

        private void Process ()
        {
            // Three fixed steps, plus one each for project, metadata and structured BOM when
            // selected, plus one when any output setting exists, so between three and seven.
            // Example: project and metadata selected, no BOM, settings present gives 3+1+1+0+1 = 6
            // steps, each worth 1/6 ≈ 0.167 of the bar.
            int stepCount = 3
                + (_exportConfig.OutputDocumentSettings.Contains (OutputDocumentTypes.Project, OutputDocumentSetting.WithProperties) ? 1 : 0)
                + (_exportConfig.OutputDocumentSettings.Contains (OutputDocumentTypes.Metadata, OutputDocumentSetting.WithProperties) ? 1 : 0)
                + (_exportConfig.OutputDocumentSettings.Contains (OutputDocumentTypes.StructuredBom, OutputDocumentSetting.WithProperties) ? 1 : 0)
                + (_exportConfig.OutputDocumentSettings.Any() ? 1 : 0);

            float stepSizePercent = 1.0f / stepCount;
            // Each completed stage adds one step size, so with six steps and three stages done the
            // progress value reads 0.5.
            float overallProgressPercent = 0.0f;

            BeginProgress ();
            // A failed save has already broken the command.
            SaveProjectWithProgress ();
            if (IsCanceled)
                return;

            (string, string) currentStep = (string.Empty, string.Empty);
            // currentStep holds the step key of the stage that was running, so Resolve can name it
            // when an exception escapes. It stays empty only if the throw comes before any stage
            // starts.
            try
            {
                if (_exportConfig.OutputDocumentSettings.Contains (OutputDocumentTypes.Project, OutputDocumentSetting.WithProperties))
                {
                    currentStep = Constants.ExportProjectStep;
                    if (!ExportProject (stepSizePercent, ref overallProgressPercent))
                    {
                        Break ();
                        return;
                    }
                }

                if (_exportConfig.OutputDocumentSettings.Contains (OutputDocumentTypes.Metadata, OutputDocumentSetting.WithProperties))
                {
                    currentStep = Constants.ExportMetadataStep;
                    if (!ExportMetadata(stepSizePercent, ref overallProgressPercent))
                    {
                        Break ();
                        return;
                    }
                }

                if (_exportConfig.OutputDocumentSettings.Contains (OutputDocumentTypes.StructuredBom, OutputDocumentSetting.WithProperties))
                {
                    currentStep = Constants.ExportBomStep;
                    if (!ExportBom(stepSizePercent, ref overallProgressPercent))
                    {
                        Break ();
                        return;
                    }
                }

                // Runs when either output settings or drawing sources are present, so drawing
                // sources alone still trigger the document stage.
                if (_exportConfig.OutputDocumentSettings.Any() || _exportConfig.DrawingSourcesToExport.Any())
                {
                    currentStep = Constants.ExportDocumentStep;
                    if (!ExportDocuments(stepSizePercent, ref overallProgressPercent))
                    {
                        Break ();
                        return;
                    }
                }

                // Runs after every export path that succeeded, whatever stages were selected.
                currentStep = Constants.PdmRemoteExecuteStep;
                if (!CallErpPdmProgram())
                {
                    Break ();
                    return;
                }

                Finish ();
            }
            catch (Exception ex)
            {
                // Break comes before Resolve, which receives the exception and the step key
                // recorded last.
                Break ();
                Resolve (ex, currentStep);
            }
        }

        /// <summary>
        /// Packs the project into the configured transfer directory between the pre- and
        /// post-process hooks. A failing hook breaks the command itself, while a canceled or
        /// unfinished pack shows a warning and logs instead. Either way, returning false makes
        /// Process call Break. Progress advances only after the post hook succeeds.
        /// </summary>
        private bool ExportProject (float stepLength, ref float overallProgresss)
        {
            if (!_episActions.ProjectHpd2PdmPreProcess())
            {
                this.BreakCommand(Singleton<LRS>.Instance["Commands", Constants.PreActionStep], "ProjectHpd2PdmPreProcess");
                return false;
            }

            ProgressHolder.UpdateProgress (ProgressHolder.GetProgressValue (), Singleton<LRS>.Instance ["Epis", Constants.ExportProjectStep.Item1, Constants.ExportProjectStep.Item2] + " ...");

            string transferPath = EpisInfo.Config.Definition.TransferpathHpd2PdmProjects;
            // The transfer directory is created before packing so the pack command has a target.
            FlexIOBase.CreateDir (transferPath);

            var packProjectCmd = new CmdPackProject (transferPath, null, null);
            packProjectCmd.Execute ();

            if (ProgressHolder.IsCanceled || !packProjectCmd.IsFinished)
            {
                FlexMessageBox.ShowText (FlexMessageBox.Type.WARNING, Singleton<LRS>.Instance ["Commands", Constants.ActionCompletedWithErrors] + " " + Singleton<LRS>.Instance ["Epis", Constants.ExportProjectStep.Item1, Constants.ExportProjectStep.Item2]);
                Log.Error ("{0}: cmdPackProject - Break.", this);
                return false;
            }

            if (!_episActions.ProjectHpd2PdmPostProcess())
            {
                this.BreakCommand(Singleton<LRS>.Instance["Commands", Constants.PostActionStep], "ProjectHpd2PdmPostProcess");
                return false;
            }

            overallProgresss += stepLength;
            ProgressHolder.UpdateProgress (overallProgresss, Singleton<LRS>.Instance ["Epis", Constants.ExportProjectStep.Item1, Constants.ExportProjectStep.Item2] + " ...");

            return true;
        }

        /// <summary>
        /// Runs the external ERP/PDM program for the project's zip name. Only a finished,
        /// uncanceled run whose return code equals the configured success code is accepted. For
        /// example, with a success code of 0, a return of 1 shows a warning, logs the code and
        /// returns false.
        /// </summary>
        private bool CallErpPdmProgram ()
        {
            var callErpPdmProgramCommand = new CmdCallErpPdmProgramProject(
                EpisCommandEnum.ExportDocuments,
                FlexProject.CurrentProject.NameZipPrj,
                false,
                false,
                false);
            callErpPdmProgramCommand.Execute ();

            int exitCodePdm = callErpPdmProgramCommand.ReturnCode;
            if (ProgressHolder.IsCanceled || !callErpPdmProgramCommand.IsFinished || exitCodePdm != EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode)
            {
                FlexMessageBox.ShowText (FlexMessageBox.Type.WARNING, Singleton<LRS>.Instance ["Commands", Constants.ActionCompletedWithErrors] + " " + Singleton<LRS>.Instance ["Epis", Constants.PdmRemoteExecuteStep.Item1, Constants.PdmRemoteExecuteStep.Item2]);
                Log.Error  ($"{this}: cmdErpPdmProgramProject - Break (PDM return code: {callErpPdmProgramCommand.ReturnCode})");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The pre hook runs before the metadata file is written. The cancel check short-circuits,
        /// so no metadata file is created once the progress holder is canceled.
        /// </summary>
        private bool ExportMetadata(float stepLength, ref float overallProgresss)
        {
            ProgressHolder.UpdateProgress (ProgressHolder.GetProgressValue (), Singleton<LRS>.Instance ["Epis", Constants.ExportMetadataStep.Item1, Constants.ExportMetadataStep.Item2] + " ...");

            if (!_episActions.ProjectHeaderHpd2PdmPreProcess())
            {
                this.BreakCommand(Singleton<LRS>.Instance["Commands", Constants.PreActionStep], "ProjectHeaderHpd2PdmPreProcess");
                return false;
            }

            if (ProgressHolder.IsCanceled || !CreateMetadataFile())
            {
                FlexMessageBox.ShowText (FlexMessageBox.Type.WARNING, Singleton<LRS>.Instance ["Commands", Constants.ActionCompletedWithErrors] + " " + Singleton<LRS>.Instance [ "Epis", Constants.ExportMetadataStep.Item1, Constants.ExportMetadataStep.Item2 ]);
                Log.Error ("{0}: cmdProjectsExportPropertiesToMetafile - Break.", this);
                return false;
            }

            if (!_episActions.ProjectHeaderHpd2PdmPostProcess())
            {
                this.BreakCommand(Singleton<LRS>.Instance["Commands", Constants.PostActionStep], "ProjectHeaderHpd2PdmPostProcess");
                return false;
            }

            overallProgresss += stepLength;
            ProgressHolder.UpdateProgress(overallProgresss, Singleton<LRS>.Instance["Epis", Constants.ExportMetadataStep.Item1, Constants.ExportMetadataStep.Item2] + " ...");
            
            return true;
        }

        /// <summary>
        /// The structured BOM subcommand receives the same EPIS actions object as this command, so
        /// its hooks act on that same instance.
        /// </summary>
        private bool ExportBom(float stepLength, ref float overallProgresss)
        {
            ProgressHolder.UpdateProgress (ProgressHolder.GetProgressValue (), Singleton<LRS>.Instance ["Epis", Constants.ExportBomStep.Item1, Constants.ExportBomStep.Item2] + " ...");

            var exportBOMMetadataCommand = new CmdExportStructuredBomCommon(FlexProject.CurrentProject, _structuredBomConfig, _episActions);
            exportBOMMetadataCommand.Execute ();

            if (ProgressHolder.IsCanceled || !exportBOMMetadataCommand.IsFinished)
            {
                FlexMessageBox.ShowText (FlexMessageBox.Type.WARNING, Singleton<LRS>.Instance ["Commands", Constants.ActionCompletedWithErrors] + " " + Singleton<LRS>.Instance ["Epis", Constants.ExportBomStep.Item1, Constants.ExportBomStep.Item2]);
                Log.Error ("{0}: cmdExportStructuredBOM - Break.", this);
                return false;
            }

            overallProgresss += stepLength;
            ProgressHolder.UpdateProgress (overallProgresss, Singleton<LRS>.Instance["Epis", Constants.ExportBomStep.Item1, Constants.ExportBomStep.Item2] + " ...");

            return true;
        }

        /// <summary>
        /// The subcommand gets the progress holder and this stage's step length. On failure this
        /// method returns false without showing a warning of its own.
        /// </summary>
        private bool ExportDocuments (float stepLength, ref float overallProgresss)
        {
            ProgressHolder.UpdateProgress (ProgressHolder.GetProgressValue (), Singleton<LRS>.Instance ["Epis", Constants.ExportDocumentStep.Item1, Constants.ExportDocumentStep.Item2] + " ...");

            var quadatoExportCommand = new CmdExportDocumentsSubCommand (_exportConfig, ProgressHolder, stepLength, _episActions);
            quadatoExportCommand.Execute ();

            if (ProgressHolder.IsCanceled || !quadatoExportCommand.IsFinished)
                return false;

            overallProgresss += stepLength;
            ProgressHolder.UpdateProgress (overallProgresss,  Singleton<LRS>.Instance ["Epis", Constants.ExportDocumentStep.Item1, Constants.ExportDocumentStep.Item2] + " ...");

            return true;
        }

        /// <summary>
        /// The BOM config is initialized and its dialog requested only when the export config, as
        /// read when the iterator resumes after the first request, selects structured BOM with
        /// properties.
        /// </summary>
        protected override IEnumerable<DataRequest> CreateDataRequests ()
        {
            yield return new DialogRequest<ExportDocumentsConfig> (
                this, HandleExportConfig, new OpInputDialogWithArgs<ExportDocumentsConfig>.Args
                {
                    data = _exportConfig,
                    showDialog = PrepareExportDocumentsConfig
                });

            if (_exportConfig.OutputDocumentSettings.Contains (OutputDocumentTypes.StructuredBom, OutputDocumentSetting.WithProperties))
            {
                CmdExportStructuredBomCommon.InitializeStructuredBomConfig (_structuredBomConfig);
                
                yield return new DialogRequest<StructuredBOMConfig> (
                    this, HandleStructuredBOMConfig, new OpInputDialogWithArgs<StructuredBOMConfig>.Args
                    {
                        data = _structuredBomConfig,
                        showDialog = CmdExportStructuredBomR.PrepareStructuredBOMConfig
                    });
            }
        }

        /// <summary>
        /// Clones through the settings-based constructor and carries over only the forced-dialog
        /// flag; the configs held here are not passed on.
        /// </summary>
        protected override BaseRecordableCommand CreateClone ()
        {
            return new CmdExportDocumentsR (_exportConfig?.ForceShowDialog == true);
        }
    }
}
