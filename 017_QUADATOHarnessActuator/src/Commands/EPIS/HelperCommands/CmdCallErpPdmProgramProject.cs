/*
 * Builds the ERP-PDM command line for a project action and runs it through CmdCallErpPdmProgram.
 * The arguments are, in order: an optional outgoing parameter, the quoted project name, and the
 * check-in, undo and insert flags under configured switch names. After them come an -export action
 * chosen by command type and a source tag taken from the assembly version. A missing program file
 * is logged and reported as the configured success code, and the base's not-found exception is
 * logged and not rethrown.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Utils;
using System.IO;
using System.Text;

namespace QUADATO.Harness.Actuator.Commands.EPIS.HelperCommands;

public class CmdCallErpPdmProgramProject : CmdCallErpPdmProgram
{
	private readonly string _projectName;

	private readonly bool _doCheckin;

	private readonly bool _doUndo;

	private readonly bool _doInsert;

	private EpisCommandEnum _commandType;

	public CmdCallErpPdmProgramProject(EpisCommandEnum commandType, string projectName = "", bool doCheckin = false, bool doUndo = false, bool doInsert = false)
	{
		_commandType = commandType;
		_projectName = projectName;
		_doCheckin = doCheckin;
		_doUndo = doUndo;
		_doInsert = doInsert;
	}

	/// <summary>
	/// Flags go on the command line as a quoted 1 or 0.
	/// </summary>
	private string GetBs(bool val)
	{
		if (!val)
		{
			return "\"0\"";
		}
		return "\"1\"";
	}

	public override void Execute()
	{
		if (!File.Exists(BaseEpisCommand.EpisInfo.Config.Definition.ErpPdmProgram))
		{
			Log.Write("ERP-PDM program execution is skipped, because exe file was not specified in Hpd_Config.xml. ", Log.VerbosityLevel.High);
			// Reporting the configured success exit code lets callers treat a skipped run as
			// success.
			ReturnCode = BaseEpisCommand.EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode;
			Finish();
			return;
		}
		StringBuilder stringBuilder = new StringBuilder();
		if (!BaseEpisCommand.EpisInfo.Config.Definition.ErpPdmProgramOutgoingParameter.IsNullOrEmpty())
		{
			stringBuilder.Append(BaseEpisCommand.EpisInfo.Config.Definition.ErpPdmProgramOutgoingParameter + " ");
		}
		// Embedded quotes are escaped with a backslash; a null name gives an empty quoted value.
		stringBuilder.Append($"-project \"{_projectName?.Replace("\"", "\\\"")}\" ");
		stringBuilder.Append($"-{BaseEpisCommand.EpisInfo.Config.Definition.ErpPdmProgramCheckIn} {GetBs(_doCheckin)} ");
		stringBuilder.Append($"-{BaseEpisCommand.EpisInfo.Config.Definition.ErpPdmProgramUndo} {GetBs(_doUndo)} ");
		stringBuilder.Append($"-{BaseEpisCommand.EpisInfo.Config.Definition.ErpPdmProgramInsert} {GetBs(_doInsert)} ");
		// Command types not listed here, e.g. StartPdm, add no -export argument.
		switch (_commandType)
		{
		case EpisCommandEnum.StartPdmWithProject:
			stringBuilder.Append(" -export \"StartPDMWithProject\" ");
			break;
		case EpisCommandEnum.ExportBom:
			stringBuilder.Append(" -export \"Export_Structured_BOM\" ");
			break;
		case EpisCommandEnum.ExportDocuments:
			stringBuilder.Append(" -export \"ExportDocuments\" ");
			break;
		case EpisCommandEnum.InsertProjectInTP:
			stringBuilder.Append(" -export \"InsertProjectInTP\" ");
			break;
		case EpisCommandEnum.SaveProject:
			stringBuilder.Append(" -export \"SaveProjectInTP\" ");
			break;
		case EpisCommandEnum.CheckInProject:
			stringBuilder.Append(" -export \"CheckInProjectInTP\" ");
			break;
		}
		System.Version assemblyVersion = Utils.GetAssemblyVersion();
		// E.g. assembly version 7.3 gives -source "HPD73".
		stringBuilder.Append($"-source \"HPD{assemblyVersion.Major}{assemblyVersion.Minor}\" ");
		CommandLineArgs = stringBuilder.ToString();
		try
		{
			// The constructor leaves WaitForRun false, so unless a caller sets it, the program
			// starts without waiting and ReturnCode is not updated.
			base.Execute();
		}
		catch (EpisSimulatorNotFoundException ex)
		{
			Log.Write(ex.Message, Log.VerbosityLevel.High);
		}
		Finish();
	}

	public override object Clone()
	{
		return new CmdCallErpPdmProgramProject(_commandType, _projectName, _doCheckin, _doUndo, _doInsert);
	}
}
