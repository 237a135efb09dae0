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
		/// <summary>Usable, but with a warning (019 DataUpgrade: pin names repeat); appended.</summary>
		InvalidAdmonitional = 2,
	}
}
