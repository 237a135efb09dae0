/*
 * Declares an empty class with only a public parameterless constructor.
 */
namespace Quadato.DorvaLix.Base.Internal
{
	public class UnitParserHelper
	{
		public UnitParserHelper()
		{
		}
	}
}
