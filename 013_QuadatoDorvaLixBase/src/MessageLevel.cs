namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// Level of a system message, lowest first: a message filter shows its level and higher.
	/// </summary>
	public enum MessageLevel
	{
		Trace = 0,
		Info = 1,
		Warning = 2,
		Error = 3
	}
}
