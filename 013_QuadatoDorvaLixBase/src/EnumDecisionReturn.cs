namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// Answer of a decision; values as Decider.MapDefaultDecision maps them to the native answers.
	/// </summary>
	public enum EnumDecisionReturn
	{
		Simple_Ok = 1,
		eYES_ALL = 1000,
		eNO_ALL = 1001
	}
}
