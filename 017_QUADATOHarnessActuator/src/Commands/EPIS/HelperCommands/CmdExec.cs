/*
 * Starts an external process through the shell, with the executable's folder as working directory,
 * in one of four modes. Run starts it and returns. FindOrRun brings an already running process
 * with the same file name to the front, or otherwise starts one. RunAndWait and
 * RunAndWaintUntilTimeout wait for it and store its exit code. Start failures are logged, not
 * thrown.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.IO;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

namespace QUADATO.Harness.Actuator.Commands.EPIS.HelperCommands;

public class CmdExec : BaseProjectCmd
{
	public enum ExecTypeEnum
	{
		Run,
		FindOrRun,
		RunAndWait,
		RunAndWaintUntilTimeout
	}

	/// <summary>
	/// Passed to ShowWindow as nCmdShow in FindOrRun.
	/// </summary>
	private const int SW_SHOWMAXIMIZED = 1;

	private ExecTypeEnum _execType;

	private string _processExe;

	private string _args;

	private TimeSpan _timeout;

	public TimeSpan TimeOut
	{
		get
		{
			return _timeout;
		}
		set
		{
			_timeout = value;
		}
	}

	public bool HiddenProcess { get; set; }

	/// <summary>
	/// Set only by the two waiting modes; it stays 0 until one of them runs.
	/// </summary>
	public int ExitCode { get; private set; }

	[DllImport("user32.dll")]
	private static extern bool SetForegroundWindow(IntPtr hWnd);

	[DllImport("user32.dll")]
	private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

	public CmdExec(ExecTypeEnum execType, string processExe)
		: this(execType, processExe, string.Empty, new TimeSpan(0L))
	{
	}

	public CmdExec(ExecTypeEnum execType, string processExe, string args)
		: this(execType, processExe, args, new TimeSpan(0L))
	{
	}

	public CmdExec(ExecTypeEnum execType, string processExe, string args, TimeSpan timeout)
	{
		_execType = execType;
		_processExe = processExe;
		_args = args ?? string.Empty;
		_timeout = timeout;
	}

	public override void Execute()
	{
		void LogInformation(ProcessStartInfo processStartInfo)
		{
			Log.Write("Process to be started: " + processStartInfo.FileName + " " + processStartInfo.Arguments, Log.VerbosityLevel.High);
		}
		base.Execute();
		// Without an executable, nothing is started and ExitCode is unchanged.
		if (string.IsNullOrEmpty(_processExe))
		{
			return;
		}
		ProcessStartInfo startInfo = new ProcessStartInfo();
		startInfo.FileName = _processExe;
		startInfo.Arguments = _args;
		startInfo.WorkingDirectory = FlexIOBase.GetParentPath(startInfo.FileName);
		startInfo.UseShellExecute = true;
		if (HiddenProcess)
		{
			startInfo.WindowStyle = ProcessWindowStyle.Hidden;
		}
		// This changes the field itself, so later Execute calls and clones also use RunAndWait.
		if (_execType == ExecTypeEnum.RunAndWaintUntilTimeout && _timeout.TotalMilliseconds <= 0.0)
		{
			_execType = ExecTypeEnum.RunAndWait;
		}
		try
		{
			Process process;
			switch (_execType)
			{
			case ExecTypeEnum.Run:
				LogInformation(startInfo);
				Process.Start(startInfo);
				break;
			case ExecTypeEnum.FindOrRun:
			{
				// Matches running processes by file name without extension, e.g. C:\tools\tool.exe
				// gives "tool"; only the first match is shown.
				Process[] processesByName = Process.GetProcessesByName(FlexIOBase.GetFileNameWithoutExt(startInfo.FileName));
				if (processesByName.Any())
				{
					ShowWindow(processesByName.First().MainWindowHandle, 1);
					SetForegroundWindow(processesByName.First().MainWindowHandle);
				}
				else
				{
					LogInformation(startInfo);
					Process.Start(startInfo);
				}
				break;
			}
			case ExecTypeEnum.RunAndWait:
				LogInformation(startInfo);
				process = Process.Start(startInfo);
				process.WaitForExit();
				ExitCode = process.ExitCode;
				break;
			case ExecTypeEnum.RunAndWaintUntilTimeout:
				LogInformation(startInfo);
				Log.Write("Waiting timeout: " + _timeout.TotalMilliseconds, Log.VerbosityLevel.High);
				process = Process.Start(startInfo);
				// The wait is given in milliseconds, e.g. a 300-second timeout waits 300000 ms.
				process.WaitForExit(Convert.ToInt32(_timeout.TotalMilliseconds));
				if (process.HasExited)
				{
					Log.Write("It has exited with code: " + process.ExitCode, Log.VerbosityLevel.High);
					ExitCode = process.ExitCode;
				}
				else
				{
					Log.Write("It has not exited. Code: -1", Log.VerbosityLevel.High);
					// -1 marks a process that is still running after the timeout; the process is
					// not stopped.
					ExitCode = -1;
				}
				break;
			}
		}
		catch (Exception e)
		{
			// The exception is logged and swallowed, so callers see only an unchanged ExitCode.
			Log.Error($"Process {startInfo.FileName} cannot be started", Log.VerbosityLevel.High);
			Log.WriteException(e, true);
		}
	}

	public override object Clone()
	{
		return new CmdExec(_execType, _processExe, _args, _timeout);
	}
}
