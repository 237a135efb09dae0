namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// Group of units; a unit's id is its group times 256 plus its number in the group.
	/// </summary>
	public enum UnitGroup
	{
		Nothing = 0
	}
}
