/*
 * Recorded "episStartPDM" command with one empty data request. When that request is served,
 * Process launches the ERP-PDM program with the StartPdm type, no project name and all flags off,
 * then finishes.
 */
using QUADATO.Harness.Actuator.Commands.EPIS.HelperCommands;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.EPIS;

[CommandRecord("episStartPDM")]
public class CmdStartPdmR : BaseEpisRecordableCommand
{
	public CmdStartPdmR()
		: base(false)
	{
	}

	protected override IEnumerable<DataRequest> CreateDataRequests()
	{
		yield return new EmptyRequest(this, Process);
	}

	private void Process()
	{
		// StartPdm has no -export case in CmdCallErpPdmProgramProject, so only the common
		// arguments are sent.
		new CmdCallErpPdmProgramProject(EpisCommandEnum.StartPdm).Execute();
		Finish();
	}

	protected override BaseRecordableCommand CreateClone()
	{
		return new CmdStartPdmR();
	}
}
