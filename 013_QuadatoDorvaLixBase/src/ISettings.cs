namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// Marks an object that reads and writes settings (the user settings, a project's settings).
	/// </summary>
	public interface ISettings
	{
	}
}
