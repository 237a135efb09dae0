/*
 * Declares an empty class with only a public parameterless constructor.
 */
namespace Quadato.DorvaLix.Base
{
	public class ProgressFactory
	{
		public ProgressFactory()
		{
		}
	}
}
