/*
 * Runs an executable and waits up to _timeout seconds, storing its exit code in ReturnCode; the
 * code is -1 if the process is still running when the wait ends. Any error is logged and then
 * rethrown.
 */
using QUADATO.Harness.Core.Exchange;
using System;

namespace QUADATO.Harness.Actuator.Commands.EPIS.HelperCommands;

public class CmdCallExternalProcessAction : BaseEpisCommand
{
	private string _processFilePath;

	private int _timeout;

	private string _arguments;

	public int ReturnCode { get; set; }

	public CmdCallExternalProcessAction(string processFilePath, int timeout, string arguments)
		: this(processFilePath, timeout)
	{
		// A null argument string is stored as empty, so the no-argument CmdExec constructor is
		// chosen below.
		_arguments = arguments ?? string.Empty;
	}

	public CmdCallExternalProcessAction(string processFilePath, int timeout)
	{
		_timeout = timeout;
		_processFilePath = processFilePath;
	}

	public override void Execute()
	{
		try
		{
			base.Execute();
			if (string.IsNullOrEmpty(_processFilePath))
			{
				throw new ArgumentException();
			}
			// The timeout is in seconds, e.g. 30 gives 30000 ms in CmdExec; 0 or less makes
			// CmdExec wait without a limit.
			TimeSpan timeOut = new TimeSpan(0, 0, 0, _timeout);
			CmdExec cmdExec = ((!string.IsNullOrEmpty(_arguments)) ? new CmdExec(CmdExec.ExecTypeEnum.RunAndWaintUntilTimeout, _processFilePath, _arguments) : new CmdExec(CmdExec.ExecTypeEnum.RunAndWaintUntilTimeout, _processFilePath));
			cmdExec.TimeOut = timeOut;
			cmdExec.Execute();
			ReturnCode = cmdExec.ExitCode;
			Finish();
		}
		catch (Exception ex)
		{
			Logger.WriteError(ex.Message ?? "");
			throw;
		}
	}

	public override object Clone()
	{
		return new CmdCallExternalProcessAction(_processFilePath, _timeout, _arguments);
	}
}
