namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// Icon shown with a decision; Decider.MapIcon maps it to the native icon.
	/// </summary>
	public enum EnumDecisionIcon
	{
		eFATALERROR = 0,
		eQUESTION = 1,
		eEXCLAMATION = 2,
		eINFORMATION = 3
	}
}
