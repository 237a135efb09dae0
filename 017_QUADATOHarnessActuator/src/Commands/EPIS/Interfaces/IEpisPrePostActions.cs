namespace QUADATO.Harness.Actuator.Commands.EPIS.Interfaces
{
	/// <summary>
	/// PLease do not use this interface anywhere else than in combination with <c>IEpisImportAction</c> or <c>IEpisExportAction</c> !
	/// </summary>
	public interface IEpisPrePostActions
	{
		/// <summary>
		/// Progress holder shared by the pre- and post-steps.
		/// </summary>
		ProgressHolder ProgressHolder { get; }
	}
}
