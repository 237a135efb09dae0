/*
 * Holds pairs of a localization key and an English text for the EPIS commands. Callers pass a pair
 * to the LRS indexer together with a section name such as Epis or Commands. The comments group the
 * pairs by the stage whose progress or error message they label.
 */
namespace QUADATO.Harness.Actuator.Commands.EPIS
{
	/// <summary>
	/// Each tuple carries both the lookup key and its text in one value.
	/// </summary>
	public static class Constants
	{
		// General constants
		public static (string, string) ActionCompletedWithErrors = ("ActionCompletedWithErrors", "The following action has been completed with errors:");

		// Export steps
		public static (string, string) ExportProjectStep = ("ProjectExport", "Exporting project");

		/// <summary>
		/// The export step pairs name the stages of exporting a project and its documents, metadata
		/// and BOM.
		/// </summary>
		public static (string, string) ExportDocumentStep = ("OutputDocumentExport", "Exporting output documents");

		public static (string, string) ExportMetadataStep = ("MetadataExport", "Exporting metadata");

		public static (string, string) ExportBomStep = ("BomExport", "Exporting BOM");

		public static (string, string) SaveProjectStep = ("ProjectSave", "Saving project");

		public static (string, string) UpdateProjectHeaderStep = ("UpdateProjectHeader", "Updating project header");

		public static (string, string) CloseProjectStep = ("ProjectClose", "Closing a project");

		// Transfer steps
		public static (string, string) TransferPreparationStep = ("TransferPreparation", "Preparing for transfer");

		/// <summary>
		/// Same key and text as PdmTransferStep below, so both produce the same message.
		/// </summary>
		public static (string, string) TransferStep = ("PdmTransfer", "Transfering to PDM");

		// Pre+Post actions steps
		public static (string, string) PostActionStep = ("PostActions", "Performing post actions");

		public static (string, string) PreActionStep = ("PreActions", "Performing pre actions");

		// RunPdmProgram steps
		public static (string, string) PdmRemoteExecuteStep = ("PdmRemoteCmdExecute", "Executing remote PDM command");

		/// <summary>
		/// CmdCheckInProjectR uses this pair when the external PDM call does not finish.
		/// </summary>
		public static (string, string) PdmTransferStep = ("PdmTransfer", "Transfering to PDM");

		// PDM, ERP Group names update
		public static (string, string) ErpPdmGroupsUpdate = ("ErpPdmGroupsUpdate", "Updating group names from PDM");

		public static (string, string) EisFileSave = ("EisFileSave", "Saving group names for PDM");

		/// <summary>
		/// The key spelling differs from the field name, and lookups go by the key.
		/// </summary>
		public static (string, string) MetadataFileDoesNotExists = ("MetadataFileDoesNotExist", "Metadata file does not exist");

		public static (string, string) ErpPdmNotDefined = ("ErpPdmNotDefined", "ERP-PDM program is not defined");
	}
}
