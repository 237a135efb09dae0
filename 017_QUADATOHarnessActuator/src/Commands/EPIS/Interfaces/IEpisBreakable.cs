namespace QUADATO.Harness.Actuator.Commands.EPIS.Interfaces
{
	/// <summary>
	/// Ability to break the program execution gracefully on demand.
	/// </summary>
	public interface IEpisBreakable
	{
		void Break();
	}
}
