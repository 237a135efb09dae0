using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib.Attributes;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
	public enum PartValidationState
	{
		/// <summary>
		/// Invalid is 0, so a default-initialised state reads as Invalid.
		/// </summary>
		Invalid = 0,
		Valid = 1,
	}
}
