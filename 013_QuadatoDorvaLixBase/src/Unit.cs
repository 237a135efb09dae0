namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// Unit of a parsed value: the unit group times 256 plus the unit within the group.
	/// </summary>
	public enum Unit
	{
		EMPTY = 0
	}
}
