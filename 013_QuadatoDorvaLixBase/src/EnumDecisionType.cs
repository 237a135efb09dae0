namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// Kind of decision the host asks the user for.
	/// </summary>
	public enum EnumDecisionType
	{
		Simple_Info = 0
	}
}
