/*
 * Runs a structured BOM round trip with the ERP/PDM program for a context-menu action. The
 * command's single empty data request starts Process, which runs three steps in order: save the
 * given groups to the EIS transfer file, call the ERP/PDM program, then load the updated file back
 * into the groups. Each step first stores its label in _currentStep, so a failure at any point is
 * reported against the step that was running. A missing simulator is reported separately.
 * Cancellation is checked between steps, and the command finishes only if all three steps succeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;
using QUADATO.Harness.Actuator.DataRequests;


namespace QUADATO.Harness.Actuator.Commands.EPIS
{
    /// <summary>
    /// Creates Structured Bill Of Material
    /// </summary>
    public class CmdExportStructuredBomFromContextMenuR : BaseEpisRecordableCommand
    {
        private readonly IContextMenuItemConf _action;

        /// <summary>
        /// Groups that are written to the outgoing EIS file and passed again when the returned file
        /// is loaded.
        /// </summary>
        private IEnumerable<StructuredBOMGroup> _data;
        private StructuredBOMConfig _config;
        /// <summary>
        /// Label pair of the step now running, used for both the progress text and the error report
        /// in Process.
        /// </summary>
        private (string, string) _currentStep = (string.Empty, string.Empty);

        public CmdExportStructuredBomFromContextMenuR(IContextMenuItemConf action, IEnumerable<StructuredBOMGroup> data, StructuredBOMConfig config) : base(true)
        {
            _action = action;
            _data = data;
            // Set to three to match the save, call and load steps in Process.
            ProgressHolder.TotalSteps = 3;
            _config = config;
            _ = new HpD2PdmEpisActions(ProgressHolder);
        }

        protected override IEnumerable<Core.Commands.Recordable.DataRequest> CreateDataRequests()
        {
            yield return new EmptyRequest(this, Process);
        }

        protected override BaseRecordableCommand CreateClone()
        {
            // The clone gets the same action, groups and config, so a replay runs the same round
            // trip.
            return new CmdExportStructuredBomFromContextMenuR(_action, _data, _config);
        }

        private void Process()
        {
            try
            {
                ProgressHolder.BeginProgress(Singleton<LRS>.Instance["Commands", "CommandActions", "Command actions"], false);

                SaveEisFile();
                if (IsCanceled) return;

                CallErpPdmProgram();
                if (IsCanceled) return;

                LoadEisFile();
                if (IsCanceled) return;

                Finish();
            }
            catch (EpisSimulatorNotFoundException ex)
            {
                // A missing simulator is reported with its own ErpPdmNotDefined label instead of
                // the current step.
                Break();
                Resolve(ex, Constants.ErpPdmNotDefined);
            }
            catch (Exception ex)
            {
                Break();
                Resolve(ex, _currentStep);
            }
        }

        private void SaveEisFile()
        {
            _currentStep = Constants.EisFileSave;
            ProgressHolder.UpdateProgress(Singleton<LRS>.Instance["Epis", _currentStep.Item1, _currentStep.Item2] + " ...");

            var path = EpisInfo.Config.Definition.TransferpathHpd2PdmData;
            FlexIOBase.CreateDir(path);

            // A null config counts as a failed save, so the step throws and Process reports it
            // under EisFileSave.
            if (!(_config?.SaveToEisFile(FlexIOBase.BuildPath(path, StructuredBOMConfig.EISFileName), _data, true) ?? false))
            {
                throw new Exception();
            }
        }

        private void CallErpPdmProgram()
        {
            _currentStep = Constants.PdmRemoteExecuteStep;
            ProgressHolder.UpdateProgress(Singleton<LRS>.Instance["Epis", _currentStep.Item1, _currentStep.Item2] + " ...");

            var ver = Utils.GetAssemblyVersion();
            // The argument string is the action name, then its parameter, then an escaped quoted
            // tag built from the assembly version; for example, version 5.3 gives HPD53.
            var callErpPdmProgram = new HelperCommands.CmdCallErpPdmProgram($"{_action.ActionName} {_action.ActionParameter} \"\\\"HPD{ver.Major}{ver.Minor}\\\"\"", true);
            callErpPdmProgram.Execute();
            var exitCode = callErpPdmProgram.ReturnCode;
            // Both an unfinished run and any exit code other than the configured success code
            // throw, and the error is reported under PdmRemoteExecuteStep.
            if (!callErpPdmProgram.IsFinished || exitCode != EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode) throw new Exception();
        }

        private void LoadEisFile()
        {
            _currentStep = Constants.ErpPdmGroupsUpdate;
            ProgressHolder.UpdateProgress(Singleton<LRS>.Instance["Epis", _currentStep.Item1, _currentStep.Item2] + " ...");

            // The file is read from the PDM-to-HPD transfer folder, not from the folder
            // SaveEisFile wrote to.
            var file = FlexIOBase.BuildPath(EpisInfo.Config.Definition.TransferpathPdm2HpdData, StructuredBOMConfig.EISFileName);
            if (!(_config?.LoadFromEisFile(file, _data.ToList(), true, true) ?? false)) throw new Exception();
            // The file is deleted only after a successful load. A failed load throws before this
            // line and leaves the file in place.
            FlexIOBase.DeleteFile(file, true);
        }
    }
}
