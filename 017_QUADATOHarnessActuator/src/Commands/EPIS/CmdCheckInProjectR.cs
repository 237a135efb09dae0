/*
 * Checks the open project into PDM. It prepares the project for transfer, runs the external
 * ERP-PDM program for the CheckInProject command and compares that program's return code with the
 * configured success code. On success it can drop the project from the project history, then
 * closes the project and deletes or write-protects the local copy. On failure it breaks and shows
 * an error. Cancellation is checked before the transfer, after closing and at the end, and Finish
 * runs only when every step succeeded.
 */
using QUADATO.Harness.Actuator.Commands.EPIS.HelperCommands;
using QUADATO.Harness.Core.Commands.Recordable.Recorder;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
	[CommandRecord("episCheckInProject")]
	public class CmdCheckInProjectR : BaseEpisHpd2PdmWithExportDocumentsCommand
	{
		public CmdCheckInProjectR(bool shiftPressed) : base(EpisCommandEnum.CheckInProject, true, shiftPressed, "CheckInProject")
		{
		}

		protected override void Initialize()
		{
			base.Initialize();
			// Message-based progress updates divide the step counter by this total, so with 5
			// steps each update moves the bar by 0.2.
			ProgressHolder.TotalSteps = 5;
		}

		protected override void Process()
		{
			// Captured before CloseProject because the local folder is still needed after closing,
			// for deleting or write-protecting it.
			var tempPath = FlexProject.CurrentProject.Location;
			var projectPath = FlexProject.CurrentProject.Path;
			var nameZipPrj = FlexProject.CurrentProject.NameZipPrj;

			if (IsCanceled)
			{
				Break();
				return;
			}

			if (!PrepareProjectForTransferWithMessage())
				return;

			SetProgressTransferingToPdm();

			var cmdErpPdmProgramProject = new CmdCallErpPdmProgramProject(EpisCommandEnum.CheckInProject, nameZipPrj, true);
			cmdErpPdmProgramProject.WaitForRun = true;
			cmdErpPdmProgramProject.Execute();
			// An unfinished external call breaks the command with the PDM transfer step text, and
			// the return code is not examined.
			if (!cmdErpPdmProgramProject.IsFinished)
			{
				this.BreakCommand(LRS["Epis", Constants.PdmTransferStep], nameof(cmdErpPdmProgramProject));
				return;
			}


			var projectCheckInSuccessCode = EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode;
			var projectCheckInSuccess = cmdErpPdmProgramProject.ReturnCode == projectCheckInSuccessCode;

			if (projectCheckInSuccess)
			{
				if (EpisInfo.Config.Definition.RemoveProjectFromHpd)
				{
					StudioSettings.Instance.ProjectHistory.Remove(projectPath);
				}

				CloseProject();

				// The project is already closed here, so a cancel only returns and does not call
				// Break.
				if (IsCanceled)
				{
					return;
				}

				// A false result breaks the command even though PDM has already accepted the
				// check-in.
				if (!DeleteMakeReadonlyProject(tempPath))
				{
					Break();
					return;
				}
			}
			else
			{
				Break();
				FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR,
					LRS["Commands", Constants.ActionCompletedWithErrors] + " " + LRS["Epis", Constants.PdmRemoteExecuteStep]);

				Log.Error($"{this}: cmdErpPdmProgramProject - Break (PDM return code: {cmdErpPdmProgramProject.ReturnCode})", Log.VerbosityLevel.Minimal);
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
			// The clone keeps only the force-dialog flag, and a null export config counts as
			// false.
			return new CmdCheckInProjectR(_exportConfig?.ForceShowDialog ?? false);
		}
	}
}
