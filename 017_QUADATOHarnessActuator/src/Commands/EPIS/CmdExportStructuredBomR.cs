/*
 * Exports a structured BOM of the current project and hands it to the ERP/PDM program. The
 * constructor builds a config from the current project, and the single dialog request passes it
 * through PrepareStructuredBOMConfig. That method shows the settings form only when the config
 * asks for it. The chosen config then reaches HandleStructuredBOMConfig, which saves the project
 * and runs Process: export through CmdExportStructuredBomCommon, then call the ERP/PDM program
 * with the zipped project name. If either step fails, the command breaks without calling Finish.
 * An exception is resolved against the step that was running.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.EPIS.HelperCommands;
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Forms;
using QUADATO.Harness.Actuator.Operators.InputOperators.Dialog;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;


namespace QUADATO.Harness.Actuator.Commands.EPIS
{
    /// <summary>
    /// Creates Structured Bill Of Material
    /// </summary>
    [CommandRecord("episExportStructuredBom")]
    public class CmdExportStructuredBomR : BaseEpisRecordableCommand
    {
        private StructuredBOMConfig _structuredBomConfig;
        private IHpd2PdmEpisActions _episActions;

        public CmdExportStructuredBomR(bool shiftPressed) : base(true)
        {
            _structuredBomConfig = new StructuredBOMConfig(
                FlexProject.CurrentProject.Name,
                FlexProject.CurrentProject.ProjectLocation,
                FlexProject.CurrentProject.CustomProperties,
                FlexProject.CurrentProject.GetSharedProperties());

            CmdExportStructuredBomCommon.InitializeStructuredBomConfig(_structuredBomConfig);
            // Holding Shift sets ForceShowDialog, which can make DisplayDialog show the settings
            // form.
            _structuredBomConfig.ForceShowDialog = shiftPressed;
            _episActions = new HpD2PdmEpisActions(ProgressHolder);
        }

        protected override IEnumerable<Core.Commands.Recordable.DataRequest> CreateDataRequests()
        {
            yield return new DialogRequest<StructuredBOMConfig>(this, packet => HandleStructuredBOMConfig(packet),
                new OpInputDialogWithArgs<StructuredBOMConfig>.Args
                {
                    data = _structuredBomConfig,
                    showDialog = PrepareStructuredBOMConfig
                });
        }

        protected override BaseRecordableCommand CreateClone()
        {
            // Only the Shift flag is carried over. The clone rebuilds its config from whatever
            // project is current when it is created.
            return new CmdExportStructuredBomR(_structuredBomConfig?.ForceShowDialog ?? false);
        }

        /// <summary>
        /// Used as the dialog callback. Through ref it can replace the config with the form's
        /// edited copy, and the DialogRequest handler receives that replacement.
        /// </summary>
        public static DialogResult PrepareStructuredBOMConfig(ref StructuredBOMConfig config)
        {
            config.ApplyFiltering();

            // If no dialog is needed, the filtered config is accepted as is and OK is returned.
            if (config.DisplayDialog())
            {
                var form = new StructuredBOMSettings(FlexProject.CurrentProject, config);
                var result = form.ShowDialog();
                config = form.Config;

                // The edited settings are written to the EIS file in the project folder and
                // filtering is applied again, so the new settings take effect. This happens
                // whether the form returned OK or Cancel.
                config.SaveToEisFile(FlexIOBase.BuildPath(FlexProject.CurrentProject.Location,
                    StructuredBOMConfig.EISFileName), false);
                config.ApplyFiltering();

                return result;
            }

            return DialogResult.OK;
        }

        private void HandleStructuredBOMConfig(StructuredBOMConfig config)
        {
            _structuredBomConfig = config;

            BeginProgress();
            // If the save fails, the command is broken with the save-step label, and IsCanceled
            // then stops processing before the export.
            SaveProjectWithProgress();
            if (IsCanceled) return;

            Process();
        }

        private void Process()
        {
            // This local step label is used only by the catch block. A step that returns false
            // instead of throwing has already reported its own failure.
            var currentStep = (string.Empty, string.Empty);

            try
            {
                currentStep = Constants.ExportBomStep;
                if (!ExportStructuredBom())
                {
                    Break();
                    return;
                }

                currentStep = Constants.PdmRemoteExecuteStep;
                if (!CallErpPdmProgram())
                {
                    Break();
                    return;
                }

                Finish();
            }
            catch (System.Exception ex)
            {
                Break();
                Resolve(ex, currentStep);
            }
        }

        private void SaveProjectWithProgress()
        {
            ProgressHolder.UpdateProgress(ProgressHolder.GetProgressValue(), Singleton<LRS>.Instance["Epis", Constants.SaveProjectStep] + " ...");
            // A null localized label falls back to an empty string so that BreakCommand still
            // receives text.
            if (!SaveProject()) this.BreakCommand(Singleton<LRS>.Instance["Epis", Constants.SaveProjectStep] ?? "", "cmdSaveProject");
        }

        private bool CallErpPdmProgram()
        {
            // The command being called is ExportBom for the current project's zipped name. The
            // meaning of the three false flags depends on CmdCallErpPdmProgramProject.
            var callErpPdmProgram = new CmdCallErpPdmProgramProject(QUADATO.Harness.Common.Interfaces.EpisCommandEnum.ExportBom, FlexProject.CurrentProject.NameZipPrj, false, false, false);
            callErpPdmProgram.Execute();
            var exitCode = callErpPdmProgram.ReturnCode;
            // Cancellation, an unfinished run or any exit code other than the configured success
            // code counts as failure. The user is shown an error and the return code is written to
            // the log.
            if (ProgressHolder.IsCanceled || !callErpPdmProgram.IsFinished || exitCode != EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, Singleton<LRS>.Instance["Commands", Constants.ActionCompletedWithErrors] + " " + Singleton<LRS>.Instance["Epis", Constants.PdmRemoteExecuteStep]);
                QUADATO.Harness.Common.Log.Error($"{this}: cmdErpPdmProgramProject - Break (PDM return code: {callErpPdmProgram.ReturnCode})");
                return false;
            }

            return true;
        }

        private bool ExportStructuredBom()
        {
            ProgressHolder.UpdateProgress(ProgressHolder.GetProgressValue(),
                Singleton<LRS>.Instance["Epis", Constants.ExportBomStep] + " ...");
            var command = new CmdExportStructuredBomCommon(FlexProject.CurrentProject, _structuredBomConfig, _episActions);
            command.Execute();
            // The export fails on cancellation or when the common command did not finish. The
            // break uses the export-step label and the cmdExportStructuredBOM key.
            if (ProgressHolder.IsCanceled || !command.IsFinished)
            {
                this.BreakCommand(Singleton<LRS>.Instance["Epis", Constants.ExportBomStep] ?? "", "cmdExportStructuredBOM");
                return false;
            }
            return true;
        }
    }
}
