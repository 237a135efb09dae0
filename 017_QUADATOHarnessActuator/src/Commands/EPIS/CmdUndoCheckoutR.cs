/*
 * Undoes a PDM checkout by closing the current project, removing its local copy and then telling
 * the PDM program to undo the checkout. An optional confirmation dialog comes first, and a project
 * missing or a step failing breaks the command before PDM is called.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.EPIS.HelperCommands;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
	[CommandRecord("episUndoCheckout")]
	public class CmdUndoCheckoutR : BaseEpisRecordableCommand
	{
        private bool _showDialog;

        /// <summary>
        /// The default constructor asks for confirmation.
        /// </summary>
        public CmdUndoCheckoutR() : this(true)
        {
        }

        public CmdUndoCheckoutR(bool showDialog) : base(false)
        {
            _showDialog = showDialog;
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // Progress begins when the requests are enumerated, before Process runs.
            BeginProgress();
            yield return new DataRequests.EmptyRequest(this, Process);
        }

        private void Process()
		{
			if (FlexProject.CurrentProject == null)
			{
                Break();
                return;
			}
            // Anything other than Yes in the confirmation breaks the command.
            if (_showDialog && FlexMessageBox.Warning(FlexMessageBox.Buttons.YES_NO, "Epis", "UndoCheckoutConfirm", false) != DialogResult.Yes)
            {
                Break();
                return;
            }

            // Location, path and packed name are read now because the project is closed before
            // they are used.
            string currentProjectPath = FlexProject.CurrentProject.Location;
			string currentProjectName = FlexProject.CurrentProject.Path;
            string projectNameZip = FlexProject.CurrentProject.NameZipPrj;

            // When configured, the project's path is removed from the studio's project history.
            if (BaseEpisRecordableCommand.EpisInfo.Config.Definition.RemoveProjectFromHpd)
            {
                StudioSettings.Instance.ProjectHistory.Remove(currentProjectName);
            }

            var closeProject = new CmdCloseProject();
            closeProject.Execute();
            // A close that did not finish breaks the command, and the local files stay in place.
            if (!closeProject.IsFinished)
            {
                this.Break();
                return;
            }

            // The PDM undo checkout is sent only after the local project was deleted successfully.
            if (!DeleteMakeReadonlyProject(currentProjectPath))
            {
                this.Break();
            }
            else
            {
                new CmdCallErpPdmProgramProject(QUADATO.Harness.Common.Interfaces.EpisCommandEnum.UndoCheckOutProject, projectNameZip, false, true, false).Execute();
                this.Finish();
            }
	    }

		protected override BaseRecordableCommand CreateClone()
		{
			return new CmdUndoCheckoutR(_showDialog);
		}
	}
}
