namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// The languages an operation on multi-language texts covers.
	/// </summary>
	public class LanguageList
	{
		public LanguageList()
		{
		}
	}
}
