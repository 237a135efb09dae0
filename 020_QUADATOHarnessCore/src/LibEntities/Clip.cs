/*
 * Leading part with the clip category; its IsNotCountable returns false.
 */
namespace QUADATO.Harness.Core.LibEntities
{
	public class Clip : LeadingPart
	{
		public override CategoryType CategoryType => CategoryType.Clip;

		public override bool IsNotCountable()
		{
			return false;
		}
		public Clip()
		{
		}
	}
}
