/*
 * Starts the PDM program with the current project's packed name. Without an open project the
 * command breaks; otherwise it finishes as soon as the call has been made, whatever the program
 * returns.
 */
using QUADATO.Harness.Actuator.Commands.EPIS.HelperCommands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.ProjectCore;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
    [CommandRecord("episStartPDMWithProject")]
    public class CmdStartPdmWithProjectR : BaseEpisRecordableCommand
    {
        public CmdStartPdmWithProjectR()
            : base(false)
        {
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new DataRequests.EmptyRequest(this, Process);
        }

        private void Process()
        {
            // There is no project to hand to PDM, so the command breaks.
            if (FlexProject.CurrentProject == null)
            {
                Break();
                return;
            }
            string projectName = FlexProject.CurrentProject.NameZipPrj;
            // The result of the PDM call is not checked; the command finishes either way.
            new CmdCallErpPdmProgramProject(QUADATO.Harness.Common.Interfaces.EpisCommandEnum.StartPdmWithProject, projectName, false, false, false).Execute();
            Finish();
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdStartPdmWithProjectR();
        }
    }
}
