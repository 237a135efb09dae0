/*
 * Turns incoming EPIS actions into commands by parsing each action name into an EpisCommandEnum.
 * CreateEpisCommand builds checkout commands whether or not a project is open. It builds the other
 * project operations only while a project is open, and returns null for anything it does not
 * match. CreateProjectCommand covers open, save and close, and CreateMessagingCommand always
 * returns a message command. Export-document actions become an ExportDocumentsConfig that lists
 * either per-drawing sources or a whole output type.
 */
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.EPIS.Base;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.ProjectCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.EPIS;

[IoCRegister(typeof(IEpisCommandFactory))]
public class EpisCommandFactory : IEpisCommandFactory
{
	/// <summary>
	/// Resolved from the container on every access; it is not cached.
	/// </summary>
	private static IEPISInfo episInfo => SimpleIoCContainer.GetInstance<IEPISInfo>();

	public Command CreateEpisCommand(BaseAction data)
	{
		EpisCommandEnum episCommandEnum = EpisCommandEnumParser.Parse(data.ActionName);
		Command result = null;
		RedPillMod.AssertNotNullRedPill(SimpleIoCContainer.GetInstance<IEpisProjectService>(), "developer.b");
		switch (episCommandEnum)
		{
		case EpisCommandEnum.CheckOutProject:
		case EpisCommandEnum.CheckOutProjectLocalOnly:
		{
			// The two checkout cases differ only in this local-only flag.
			bool localPath = episCommandEnum == EpisCommandEnum.CheckOutProjectLocalOnly;
			if (data is FilePathAction filePathAction)
			{
				// A null or empty path builds the checkout without a path; an action that is not a
				// FilePathAction leaves result null.
				result = ((!filePathAction.FilePath.IsNullOrEmpty()) ? new CmdOpenProjectFromPDMR(filePathAction.FilePath, localPath, true) : new CmdOpenProjectFromPDMR(localPath, true));
			}
			break;
		}
		}
		// These cases need an open project. Without one, result keeps whatever was set above: a
		// checkout command or null.
		if (FlexProject.CurrentProject != null)
		{
			switch (episCommandEnum)
			{
			case EpisCommandEnum.CheckInProject:
				result = new CmdCheckInProjectR(false);
				break;
			case EpisCommandEnum.SaveProject:
				result = new CmdSaveProjectToPdmR(false);
				break;
			case EpisCommandEnum.ExportDocuments:
				result = CreateExportDocumentsCommand(data);
				break;
			case EpisCommandEnum.ExportBom:
				result = new CmdExportStructuredBomR(false);
				break;
			case EpisCommandEnum.UndoCheckOutProject:
				result = new CmdUndoCheckoutR(false);
				break;
			case EpisCommandEnum.ProjectHeaderPdmToHpd:
			{
				// A missing path or a different action type leaves result null.
				if (data is FilePathAction headerFileAction && headerFileAction.FilePath.IsNotNullOrEmpty())
				{
					result = new CmdProjectHeaderPdmToHpdR(headerFileAction.FilePath);
				}
				break;
			}
			case EpisCommandEnum.ProjectHeaderHpdToPdm:
				result = CreateProjectHeaderHpdToPdmCommand();
				break;
			}
		}
		return result;
	}

	public Command CreateProjectCommand(BaseAction data)
	{
		EpisCommandEnum episCommandEnum = EpisCommandEnumParser.Parse(data.ActionName);
		switch (episCommandEnum)
		{
		case EpisCommandEnum.OpenProject:
			if (data is FilePathAction filePathAction && filePathAction.FilePath.IsNotNullOrEmpty())
			{
				// The action's path is combined with the configured local projects folder; without
				// a path the switch breaks and null is returned.
				return new CmdOpenProject(episInfo.Config.Definition.LocalProjectsPath, filePathAction.FilePath);
			}
			break;
		case EpisCommandEnum.SaveProject:
			return new CmdSaveProject();
		case EpisCommandEnum.CloseProject:
			return new CmdCloseProject();
		}
		return null;
	}

	public Command CreateMessagingCommand(BaseAction data)
	{
		if (data is MessageAction messageAction)
		{
			return new CmdDisplayMessageR(messageAction.Level);
		}
		// Any action that is not a MessageAction gets level 0.
		return new CmdDisplayMessageR(0);
	}

	private Command CreateExportDocumentsCommand(BaseAction data)
	{
		// If any of these checks fail, this falls back to CmdExportDocumentsR(false), the same
		// command that StructuredBom gets.
		if (data is ExportDocumentAction exportDocumentAction && exportDocumentAction.ExportType.IsNotNullOrEmpty() && exportDocumentAction.Filter != null)
		{
			string type = exportDocumentAction.ExportType;
			List<string> filter = exportDocumentAction.Filter;
			ExportDocumentsConfig exportDocumentsConfig = new ExportDocumentsConfig();
			// Picks the enum value whose XML config item equals the export type; with no match,
			// FirstOrDefault yields default(OutputDocumentTypes).
			OutputDocumentTypes outputDocumentTypes = ((OutputDocumentTypes[])Enum.GetValues(typeof(OutputDocumentTypes))).FirstOrDefault((OutputDocumentTypes dt) => dt.GetXmlConfigItem() == type);
			if (outputDocumentTypes == OutputDocumentTypes.None)
			{
				Log.Warn("EPIS: ExportDocuments action - unsupported ExportType " + type);
			}
			// StructuredBom ignores the filter, the part group and ShowDialog.
			if (outputDocumentTypes == OutputDocumentTypes.StructuredBom)
			{
				return new CmdExportDocumentsR(false);
			}
			if (outputDocumentTypes != OutputDocumentTypes.None)
			{
				// Part groups other than CableUnit and WireHarness keep Undefined.
				DrawingSourceType group = DrawingSourceType.Undefined;
				if (exportDocumentAction.PartGroup == PartGroupType.CableUnit)
				{
					group = DrawingSourceType.CableUnit;
				}
				else if (exportDocumentAction.PartGroup == PartGroupType.WireHarness)
				{
					group = DrawingSourceType.Harness;
				}
				// Each filter entry becomes one drawing id in the group, e.g. filter ["A","B"]
				// with WireHarness gives two Harness ids.
				List<DrawingId> list = filter.Select((string p) => new DrawingId(p, group)).ToList();
				// With an empty filter but a nonzero part group, one group-wide id is added so the
				// export still targets that group.
				if (!list.Any() && exportDocumentAction.PartGroup != 0)
				{
					list.Add(new DrawingId(group));
				}
				// Only 3D drawing types with a filter or a part group are exported per drawing
				// source; every other type is added as a whole output type.
				if (outputDocumentTypes.IsDrawing3DOutputType() && (filter.IsNotNullOrEmpty() || exportDocumentAction.PartGroup != 0))
				{
					exportDocumentsConfig.AddDrawingSourceToExport(list, new[] { outputDocumentTypes });
				}
				else
				{
					exportDocumentsConfig.AddOutputType(outputDocumentTypes);
				}
				exportDocumentsConfig.ShowDialog = exportDocumentAction.ShowDialog;
			}
			// For None, the config stays empty and ShowDialog is left unset.
			return new CmdExportDocumentsR(exportDocumentsConfig, null);
		}
		return new CmdExportDocumentsR(false);
	}

	private Command CreateProjectHeaderHpdToPdmCommand()
	{
		ExportDocumentsConfig exportDocumentsConfig = new ExportDocumentsConfig();
		// Header transfer to PDM is a project-type export with the dialog turned off.
		exportDocumentsConfig.AddOutputType(OutputDocumentTypes.Project);
		exportDocumentsConfig.ShowDialog = false;
		return new CmdExportDocumentsR(exportDocumentsConfig, null);
	}
}
