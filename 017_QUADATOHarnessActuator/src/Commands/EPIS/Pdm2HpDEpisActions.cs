/*
 * Runs the configured external pre- and post-processing programs around transfers of a project or
 * a project header from PDM. Each of the four methods posts a progress message and calls the
 * program named in the EPIS definition with the matching pre or post timeout. Each returns true
 * only when the exit code equals the configured ERP-PDM success code. Any exception goes to
 * ResolveException, and its result becomes the return value.
 */
using System;
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
	public class Pdm2HpDEpisActions : BaseEpisPrePostActions, IPdm2HpdEpisActions, IEpisPrePostActions
	{
		/// <summary>
		/// The holder is optional, and with null no progress is shown because every update uses a
		/// null-conditional call.
		/// </summary>
		public Pdm2HpDEpisActions(ProgressHolder progressHolder = null) : base(progressHolder)
		{
		}

		public bool ProjectPdm2HpdPreProcess()
		{
			try
			{
				// This message-only update also advances the holder's step counter by one.
				ProgressHolder?.UpdateProgress($"{LRS.Instance["Commands", Constants.PreActionStep]} ...");

				var episProgramExitCode = CallPreOrPostProcess(EpisInfo.Config.Definition.ProjectPdm2HpdPreProcess, EpisInfo.Config.Definition.PreProcessTimeout);
				return EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode == episProgramExitCode;
			}
			catch (Exception ex)
			{
				return ResolveException(ex);
			}
		}

		public bool ProjectPdm2HpdPostProcess()
		{
			try
			{
				ProgressHolder?.UpdateProgress($"{LRS.Instance["Commands", Constants.PostActionStep]} ...");

				// Post steps use PostProcessTimeout, while pre steps use PreProcessTimeout.
				var episProgramExitCode = CallPreOrPostProcess(EpisInfo.Config.Definition.ProjectPdm2HpdPostProcess, EpisInfo.Config.Definition.PostProcessTimeout);
				return EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode == episProgramExitCode;
			}
			catch (Exception ex)
			{
				return ResolveException(ex);
			}
		}

		public bool ProjectHeaderPdm2HpdPreProcess()
		{
			try
			{
				ProgressHolder?.UpdateProgress($"{LRS.Instance["Commands", Constants.PreActionStep]} ...");

				var episProgramExitCode = CallPreOrPostProcess(EpisInfo.Config.Definition.ProjectHeaderPdm2HpdPreProcess, EpisInfo.Config.Definition.PreProcessTimeout);
				return EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode == episProgramExitCode;
			}
			catch (Exception ex)
			{
				return ResolveException(ex);
			}
		}

		public bool ProjectHeaderPdm2HpdPostProcess()
		{
			try
			{
				ProgressHolder?.UpdateProgress($"{LRS.Instance["Commands", Constants.PostActionStep]} ...");

				var episProgramExitCode = CallPreOrPostProcess(EpisInfo.Config.Definition.ProjectHeaderPdm2HpdPostProcess, EpisInfo.Config.Definition.PostProcessTimeout);
				return EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode == episProgramExitCode;
			}
			catch (Exception ex)
			{
				return ResolveException(ex);
			}
		}
	}
}
