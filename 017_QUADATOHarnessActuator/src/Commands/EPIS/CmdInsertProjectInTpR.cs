/*
 * Recordable command that hands the current project to the external ERP/PDM program for
 * InsertProjectInTP. Process reads the project's location, path and zip name, prepares the project
 * for transfer, then runs the program with WaitForRun set. Only the configured success exit code
 * lets it go on: the project may be removed from history, is closed, and is then deleted or made
 * read-only. An unfinished run or any other exit code breaks the command, and a wrong exit code
 * also shows a warning and logs the code.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.EPIS.HelperCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
    [CommandRecord("episInsertProjectInTP")]
    public class CmdInsertProjectInTpR : BaseEpisHpd2PdmWithExportDocumentsCommand
    {
        public CmdInsertProjectInTpR(bool shiftPressed) :
            base(EpisCommandEnum.InsertProjectInTP, true, shiftPressed, "InsertProject")
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            ProgressHolder.TotalSteps = 5;
        }

        protected override void Process()
        {
            // Read before CloseProject, so the history removal and the delete step use this
            // project's path and location.
            string projLocation = FlexProject.CurrentProject.Location;
            string projPath = FlexProject.CurrentProject.Path;
            string projNameZip = FlexProject.CurrentProject.NameZipPrj;

            if (IsCanceled)
            {
                Break();
                return;
            }

            // On failure this returns without calling Break here.
            if (!PrepareProjectForTransferWithMessage())
                return;

            SetProgressTransferingToPdm();

            var callErpPdmProgramCommand = new CmdCallErpPdmProgramProject
                (EpisCommandEnum.InsertProjectInTP, projNameZip, true, false, true);

            callErpPdmProgramCommand.WaitForRun = true;
            callErpPdmProgramCommand.Execute();
            // An unfinished run breaks the command under the transfer step text before any exit
            // code is read.
            if (!callErpPdmProgramCommand.IsFinished)
            {
                this.BreakCommand(Singleton<LRS>.Instance["Epis", Constants.PdmTransferStep], "cmdErpPdmProgramProject");
                return;
            }

            int exitCodePdm = callErpPdmProgramCommand.ReturnCode;
            int successExitCode = EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode;
            
            if (exitCodePdm == successExitCode)
            {
                if (EpisInfo.Config.Definition.RemoveProjectFromHpd)
                {
                    // The project is removed from history only when RemoveProjectFromHpd is set in
                    // the definition.
                    StudioSettings.Instance.ProjectHistory.Remove(projPath);
                }

                CloseProject();

                // Checked after closing, so a cancel during the close skips the delete and Finish
                // without calling Break.
                if (IsCanceled)
                    return;

                if (!DeleteMakeReadonlyProject(projLocation))
                {
                    Break();
                    return;
                }
            }
            else
            {
                Break();
                FlexMessageBox.ShowText(FlexMessageBox.Type.WARNING, Singleton<LRS>.Instance["Commands", Constants.ActionCompletedWithErrors] + " " + Singleton<LRS>.Instance["Epis", Constants.PdmRemoteExecuteStep]);
                Log.Error($"{this}: cmdErpPdmProgramProject - Break (PDM return code: {exitCodePdm})");
                return;
            }
            
            if (IsCanceled)
            {
                Break();
                return;
            }
            
            Finish();
        }

        protected override BaseRecordableCommand CreateClone()
        {
            // The clone keeps only the forced-dialog flag from the base class's export config.
            return new CmdInsertProjectInTpR(_exportConfig?.ForceShowDialog == true);
        }
    }
}
