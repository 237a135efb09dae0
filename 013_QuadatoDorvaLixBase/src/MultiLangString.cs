namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// A text held in several languages (a name, a property value).
	/// </summary>
	public class MultiLangString
	{
		public MultiLangString()
		{
		}
	}
}
