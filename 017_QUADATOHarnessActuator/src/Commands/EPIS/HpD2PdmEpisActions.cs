/*
 * Runs the external pre- and post-processes around the project, document, BOM and project-header
 * transfers. Each of the eight methods posts a pre- or post-action label to the optional progress
 * holder. It then runs the process configured for its step through CallPreOrPostProcess, with the
 * matching pre or post timeout. It reports success only when the exit code equals the configured
 * success code. Any exception goes to ResolveException, whose value becomes the method's result.
 */
using System;
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
	public class HpD2PdmEpisActions : BaseEpisPrePostActions, IHpd2PdmEpisActions
	{

		/// <summary>
		/// The holder may be null, because every progress update uses ?. and is then skipped. The
		/// document export builds this object that way.
		/// </summary>
		public HpD2PdmEpisActions(ProgressHolder progressHolder = null)
			: base(progressHolder)
		{
		}

		public bool ProjectHpd2PdmPreProcess()
		{
			try
			{
				ProgressHolder?.UpdateProgress(Singleton<LRS>.Instance["Commands", Constants.PreActionStep] + " ...");

				// Run and wait for the transformer.
				var result = CallPreOrPostProcess(EpisInfo.Config.Definition.ProjectHpd2PdmPreProcess, EpisInfo.Config.Definition.PreProcessTimeout);
				// Settings are read from EpisInfo.Config.Definition on each call and not stored in
				// this object. Any result other than the exact success code returns false, for
				// example 1 when success is 0.
				return EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode == result;
			}
			catch (Exception e)
			{
				return ResolveException(e);
			}
		}

		public bool ProjectHpd2PdmPostProcess()
		{
			try
			{
				ProgressHolder?.UpdateProgress(Singleton<LRS>.Instance["Commands", Constants.PostActionStep] + " ...");

				// Run and wait for the transformer.
				var result = CallPreOrPostProcess(EpisInfo.Config.Definition.ProjectHpd2PdmPostProcess, EpisInfo.Config.Definition.PostProcessTimeout);
				return EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode == result;
			}
			catch (Exception e)
			{
				return ResolveException(e);
			}
		}

		/// <summary>
		/// In the document export, false here makes it break before any file is exported.
		/// </summary>
		public bool DocumentHpd2PdmPreProcess()
		{
			try
			{
				ProgressHolder?.UpdateProgress(Singleton<LRS>.Instance["Commands", Constants.PreActionStep] + " ...");

				// Run and wait for the transformer.
				var result = CallPreOrPostProcess(EpisInfo.Config.Definition.DocumentHpd2PdmPreProcess, EpisInfo.Config.Definition.PreProcessTimeout);
				return EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode == result;
			}
			catch (Exception e)
			{
				return ResolveException(e);
			}
		}

		/// <summary>
		/// In the document export this runs only after every export step finished, so false breaks
		/// the export after the files were already written.
		/// </summary>
		public bool DocumentHpd2PdmPostProcess()
		{
			try
			{
				ProgressHolder?.UpdateProgress(Singleton<LRS>.Instance["Commands", Constants.PostActionStep] + " ...");

				// Run and wait for the transformer.
				var result = CallPreOrPostProcess(EpisInfo.Config.Definition.DocumentHpd2PdmPostProcess, EpisInfo.Config.Definition.PostProcessTimeout);
				return EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode == result;
			}
			catch (Exception e)
			{
				return ResolveException(e);
			}
		}

		/// <summary>
		/// The BOM pair uses the same pre and post timeouts as the other steps, and only the
		/// process setting differs.
		/// </summary>
		public bool BomHpd2PdmPreProcess()
		{
			try
			{
				ProgressHolder?.UpdateProgress(Singleton<LRS>.Instance["Commands", Constants.PreActionStep] + " ...");

				// Run and wait for the transformer.
				var result = CallPreOrPostProcess(EpisInfo.Config.Definition.BomHpd2PdmPreProcess, EpisInfo.Config.Definition.PreProcessTimeout);
				return EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode == result;
			}
			catch (Exception e)
			{
				return ResolveException(e);
			}
		}

		public bool BomHpd2PdmPostProcess()
		{
			try
			{
				ProgressHolder?.UpdateProgress(Singleton<LRS>.Instance["Commands", Constants.PostActionStep] + " ...");

				// Run and wait for the transformer.
				var result = CallPreOrPostProcess(EpisInfo.Config.Definition.BomHpd2PdmPostProcess, EpisInfo.Config.Definition.PostProcessTimeout);
				return EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode == result;
			}
			catch (Exception e)
			{
				return ResolveException(e);
			}
		}

		/// <summary>
		/// Pre and post calls are independent: nothing here stops a post-process from running
		/// without its pre-process, so the order is up to the caller.
		/// </summary>
		public bool ProjectHeaderHpd2PdmPreProcess()
		{
			try
			{
				ProgressHolder?.UpdateProgress(Singleton<LRS>.Instance["Commands", Constants.PreActionStep] + " ...");

				// Run and wait for the transformer.
				var result = CallPreOrPostProcess(EpisInfo.Config.Definition.ProjectHeaderHpd2PdmPreProcess, EpisInfo.Config.Definition.PreProcessTimeout);
				return EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode == result;
			}
			catch (Exception e)
			{
				return ResolveException(e);
			}
		}

		public bool ProjectHeaderHpd2PdmPostProcess()
		{
			try
			{
				ProgressHolder?.UpdateProgress(Singleton<LRS>.Instance["Commands", Constants.PostActionStep] + " ...");

				// Run and wait for the transformer.
				var result = CallPreOrPostProcess(EpisInfo.Config.Definition.ProjectHeaderHpd2PdmPostProcess, EpisInfo.Config.Definition.PostProcessTimeout);
				return EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode == result;
			}
			catch (Exception e)
			{
				return ResolveException(e);
			}
		}
	}
}
