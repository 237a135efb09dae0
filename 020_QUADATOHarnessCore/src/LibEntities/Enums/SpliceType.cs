/*
 * Splice styles: Abutting is 0 and Overlapping is 1.
 */
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib.Attributes;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
	public enum SpliceType
	{
		Abutting = 0,
		Overlapping = 1
	}
}
