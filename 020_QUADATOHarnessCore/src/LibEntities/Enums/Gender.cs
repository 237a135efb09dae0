/*
 * Gender of a part: None 0, Female 1, Male 2.
 */
using QUADATO.Harness.MathLib.Attributes;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
	public enum Gender
	{
		None = 0,
		Female = 1,
		Male = 2
	}
}
