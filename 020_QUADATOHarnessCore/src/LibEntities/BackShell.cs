/*
 * Library part that reports the backshell category and adds nothing else.
 */
namespace QUADATO.Harness.Core.LibEntities
{
	public class BackShell : Part
	{
		public override CategoryType CategoryType => CategoryType.Backshell;

		public BackShell()
		{
		}
	}
}
