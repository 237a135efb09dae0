/*
 * Sends the current project to PDM by preparing it for transfer in the base class and then calling
 * the external ERP/PDM program with the project's packed name. Success needs both a finished call
 * and a return code equal to the configured success code. Cancelling is turned off once the
 * transfer begins.
 */
using System;
using QUADATO.Harness.Actuator.Commands.EPIS.HelperCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.ImportExport;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
    [CommandRecord("episSaveProjectToPDM")]
    public class CmdSaveProjectToPdmR : BaseEpisHpd2PdmWithExportDocumentsCommand
    {
        /// <summary>
        /// shiftPressed goes to the base export setup; CreateClone rebuilds it from the export
        /// configuration's ForceShowDialog.
        /// </summary>
        public CmdSaveProjectToPdmR(bool shiftPressed)
            : base(EpisCommandEnum.SaveProject, true, shiftPressed, "SaveProject")
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            // Set after the base initialization so these five steps are the ones that count.
            ProgressHolder.TotalSteps = 5;
        }

        protected override void Process()
        {
            // A command already cancelled during setup breaks without starting the transfer.
            if (IsCanceled)
            {
                Break();
                return;
            }
            // When preparation fails, Process simply returns and starts no PDM call.
            if (!PrepareProjectForTransferWithMessage())
            {
                return;
            }
            SetProgressTransferingToPdm();
            // Cancelling is disabled before the external program runs, so the transfer cannot be
            // interrupted from the dialog.
            ProgressHolder.SetCancelable(false);

            var pdmCommand = new CmdCallErpPdmProgramProject(EpisCommandEnum.SaveProject, FlexProject.CurrentProject.NameZipPrj) 
            {
                WaitForRun = true
            };
            
            pdmCommand.Execute();
            if (!pdmCommand.IsFinished)
            {
                this.BreakCommand(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Epis", Constants.PdmTransferStep], "cmdErpPdmProgramProject");
                return;
            }
            
            // Check exit code
            int successExitCode = EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode;
            // The program's return code must equal the configured success code; any other value
            // breaks the command, shows an error and logs the code.
            if (pdmCommand.ReturnCode != successExitCode)
            {
                Break();
                FlexMessageBox.ShowText(
                    FlexMessageBox.Type.ERROR,
                    Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Commands", Constants.ActionCompletedWithErrors]
                    + " " + Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Epis", Constants.PdmRemoteExecuteStep]);

                QUADATO.Harness.Common.Log.Error($"{this}: cmdErpPdmProgramProject - Break (PDM return code: {pdmCommand.ReturnCode})");
                return;
            }
            
            if (IsCanceled)
            {
                Break();
            }
            else
            {
                Finish();
            }
        }

        protected override BaseRecordableCommand CreateClone()
        {
            // A missing export configuration clones as false.
            return new CmdSaveProjectToPdmR(_exportConfig?.ForceShowDialog ?? false);
        }
    }
}
