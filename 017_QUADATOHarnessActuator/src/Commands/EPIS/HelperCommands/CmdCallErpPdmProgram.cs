/*
 * Runs the configured ERP-PDM program, hidden, with CommandLineArgs. Either it starts the program
 * and returns, or it waits and copies the exit code into ReturnCode. Throws
 * EpisSimulatorNotFoundException when the configured file does not exist.
 */
using System;
using System.IO;

namespace QUADATO.Harness.Actuator.Commands.EPIS.HelperCommands;

public class CmdCallErpPdmProgram : BaseEpisCommand
{
	/// <summary>
	/// Protected so that subclasses can build the arguments before calling Execute.
	/// </summary>
	protected string CommandLineArgs;

	public bool WaitForRun { get; set; }

	public int ReturnCode { get; set; }

	public CmdCallErpPdmProgram(string commandLineArgs, bool waitForRun)
	{
		CommandLineArgs = commandLineArgs;
		WaitForRun = waitForRun;
	}

	public CmdCallErpPdmProgram()
	{
	}

	public override object Clone()
	{
		return new CmdCallErpPdmProgram(CommandLineArgs, WaitForRun);
	}

	public override void Execute()
	{
		string text = BaseEpisCommand.EpisInfo.Config.Definition.ErpPdmProgram;
		if (!File.Exists(text))
		{
			throw new EpisSimulatorNotFoundException();
		}
		if (WaitForRun)
		{
			// The timeout is configured in minutes, e.g. 5 becomes 300 seconds; 0 or less waits
			// with no limit.
			CmdExec cmdExec = ((BaseEpisCommand.EpisInfo.Config.Definition.ErpPdmProgramProcessTimeout > 0) ? new CmdExec(CmdExec.ExecTypeEnum.RunAndWaintUntilTimeout, text, CommandLineArgs, new TimeSpan(0, 0, BaseEpisCommand.EpisInfo.Config.Definition.ErpPdmProgramProcessTimeout * 60)) : new CmdExec(CmdExec.ExecTypeEnum.RunAndWait, text, CommandLineArgs));
			cmdExec.HiddenProcess = true;
			cmdExec.Execute();
			// ReturnCode is set only in waiting mode; with Run it keeps its earlier value.
			ReturnCode = cmdExec.ExitCode;
		}
		else
		{
			CmdExec runExec = new CmdExec(CmdExec.ExecTypeEnum.Run, text, CommandLineArgs)
			{
				HiddenProcess = true
			};
			runExec.Execute();
		}
		Finish();
	}
}
