/*
 * Runs the pre- and post-processing programs configured per document type for an EPIS export
 * command. Schema and language are passed to each program as command-line style options, and the
 * post step also receives the exported file's folder and name. Success means the exit code equals
 * the configured ERP-PDM success code, and exceptions are mapped by ResolveException.
 */
using System;
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
	public class Pdm2HpDEpisExportActions : BaseEpisPrePostActions, IEpisExportAction, IEpisPrePostActions
	{
		public Pdm2HpDEpisExportActions(ProgressHolder progressHolder = null) : base(progressHolder)
		{
		}

		public bool PreProcess(EpisCommandEnum episCommand, QUADATO.Harness.Common.OutputDocumentTypes documentType)
		{
			try
			{
				var exportAction = EpisInfo.Config.ExportActions.Find(f => f.Action == episCommand);
				var preProcessAction = exportAction?.PreProcessAction(documentType);
				// A missing export action for the command, or a missing action for this document
				// type, counts as success so the export continues.
				if (preProcessAction == null)
				{
					return true;
				}

				var schemaName = GetSchemaName(documentType, exportAction);
				var language = GetLanguage(documentType, exportAction);
				// The schema part carries its own trailing space, so schema A and language de give
				// -schema "A" -language "de".
				var paramStr = schemaName + language;


				// Progress is posted only after the early return, so a skipped action does not
				// advance the step counter.
				ProgressHolder?.UpdateProgress($"{LRS.Instance["Commands", Constants.PreActionStep]} ...");

				var episProgramExitCode = CallPreOrPostProcess(preProcessAction, EpisInfo.Config.Definition.PreProcessTimeout, paramStr);

				return EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode == episProgramExitCode;
			}
			catch (Exception ex)
			{
				return ResolveException(ex);
			}

		}

		public bool PostProcess(EpisCommandEnum episCommand, QUADATO.Harness.Common.OutputDocumentTypes documentType, string exportFilePath)
		{
			try
			{
				var exportAction = EpisInfo.Config.ExportActions.Find(f => f.Action == episCommand);
				var postProcessAction = exportAction?.PostProcessAction(documentType);
				if (postProcessAction == null)
				{
					return true;
				}

				var schemaName = GetSchemaName(documentType, exportAction);
				var language = GetLanguage(documentType, exportAction);
				var fileName = System.IO.Path.GetFileName(exportFilePath);
				var exportDir = System.IO.Path.GetDirectoryName(exportFilePath);
				// For an exported path out\doc.pdf the program receives -exportDirectory "out"
				// -exportedFile "doc.pdf" after the schema and language options.
				var paramStr = schemaName + language + " -exportDirectory \"" + exportDir + "\" -exportedFile \"" + fileName + "\"";

				ProgressHolder?.UpdateProgress($"{LRS.Instance["Commands", Constants.PostActionStep]} ...");

				var episPostProgramExitCode = CallPreOrPostProcess(postProcessAction, EpisInfo.Config.Definition.PostProcessTimeout, paramStr);

				return EpisInfo.Config.Definition.ErpPdmProgramSuccessExitCode == episPostProgramExitCode;
			}
			catch (Exception ex)
			{
				return ResolveException(ex);
			}
		}

		private string GetLanguage(QUADATO.Harness.Common.OutputDocumentTypes documentType, IHpDExportAction globalAction)
		{
			// A null or empty language yields an empty string, which leaves the option out of the
			// arguments.
			var language = globalAction.Language(documentType) ?? string.Empty;
			if (language != string.Empty)
			{
				language = $"-language \"{language}\"";
			}

			return language;
		}

		private string GetSchemaName(QUADATO.Harness.Common.OutputDocumentTypes documentType, IHpDExportAction globalAction)
		{
			// A null or empty schema gives an empty string, so no -schema option is passed.
			var schemaName = globalAction.SchemaName(documentType) ?? string.Empty;
			if (schemaName != string.Empty)
			{
				schemaName = $"-schema \"{schemaName}\" ";
			}

			return schemaName;
		}
	}
}
