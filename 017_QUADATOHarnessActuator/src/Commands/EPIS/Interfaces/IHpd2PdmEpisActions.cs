namespace QUADATO.Harness.Actuator.Commands.EPIS.Interfaces
{
	/// <summary>
	/// Pre- and post-steps per data kind for export from the project to PDM.
	/// </summary>
	public interface IHpd2PdmEpisActions : IEpisPrePostActions
	{
		/// <summary>
		/// Process data in source project before piped to output.
		/// </summary>
		bool ProjectHpd2PdmPreProcess();

		/// <summary>
		/// Process any cleaning after the export has been done in external process.
		/// </summary>
		bool ProjectHpd2PdmPostProcess();

		/// <summary>
		/// Process data in source project before piped to output.
		/// </summary>
		bool DocumentHpd2PdmPreProcess();

		/// <summary>
		/// Process any cleaning after the export has been done in external process.
		/// </summary>
		bool DocumentHpd2PdmPostProcess();

		/// <summary>
		/// Process data in source project before piped to output.
		/// </summary>
		bool BomHpd2PdmPreProcess();

		/// <summary>
		/// Process any cleaning after the export has been done in external process.
		/// </summary>
		bool BomHpd2PdmPostProcess();

		/// <summary>
		/// Process data in source project before piped to output.
		/// </summary>
		bool ProjectHeaderHpd2PdmPreProcess();

		/// <summary>
		/// Process any cleaning after the export has been done in external process.
		/// </summary>
		bool ProjectHeaderHpd2PdmPostProcess();
	}
}
