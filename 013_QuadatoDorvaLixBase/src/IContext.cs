namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// Marks a managed wrapper of a native context.
	/// </summary>
	public interface IContext
	{
	}
}
