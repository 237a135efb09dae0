/*
 * Library part that reports the housing category and adds nothing else.
 */
namespace QUADATO.Harness.Core.LibEntities
{
	public class Housing : Part
	{
		public override CategoryType CategoryType => CategoryType.Housing;

		public Housing()
		{
		}
	}
}
