/*
 * Reloads the current project's header from a metadata file placed in the configured project
 * transfer directory. Process looks for the file named after the project and hands its path to a
 * header-update command. That command runs through the blocking application form's invoker, and
 * the step breaks if it was canceled.
 */
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
	public class CmdUpdateProjectHeaderR : BaseEpisRecordableCommand
	{
		public CmdUpdateProjectHeaderR() : base(false)
		{
		}

		protected override IEnumerable<DataRequest> CreateDataRequests()
		{
			yield return new EmptyRequest(this, Process);
		}

		private void Process()
		{
			//Determine source of the file
			var fullPath = EpisInfo.Config.Definition.TransferpathPdm2HpdProjects;
			var currentProject = FlexProject.CurrentProject;
			if (currentProject == null)
			{
				Break();
				return;
			}
			var projectName = currentProject.Name;
			// Example: a project named Loom1 is looked up as Loom1.hxzproj.xml in that directory,
			// with the name used as given.
			var exportPathFileName = Path.Combine(fullPath, projectName + ".hxzproj.xml");
			if (!File.Exists(exportPathFileName))
			{
				Break();
				FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR,
					Singleton<LRS>.Instance["Epis", Constants.MetadataFileDoesNotExists]);
				return;
			}

			//We use ProjectHeader update command

			var cmdProjHeader = new CmdProjectHeaderPdmToHpdR(exportPathFileName);
			// If no IAppForm is set, the header command is never run, yet the step still finishes.
			if (EpisInfo.AppFormBlocking is IAppForm theAppFormOwner)
			{
				theAppFormOwner.AppCommandInvoker.ExecuteCommand(cmdProjHeader);
				if (cmdProjHeader.IsCanceled)
				{
					this.BreakCommand(Singleton<LRS>.Instance["Epis", Constants.UpdateProjectHeaderStep],
						"UpdateProjectHeaderStep");
					return;
				}
			}
			Finish();
		}
		protected override BaseRecordableCommand CreateClone()
		{
			return new CmdUpdateProjectHeaderR();
		}
	}
}
