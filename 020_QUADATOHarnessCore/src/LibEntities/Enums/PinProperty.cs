using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib.Attributes;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
	public enum PinProperty
	{
		/// <summary>
		/// Implicit values from 0, with ContactCoilIndex 4. Append at the end so existing numbers
		/// keep their meaning.
		/// </summary>
		ConnectionPointDesignations,
		PinDesignation,
		PlugDesignation,
		Level,
		ContactCoilIndex, // old relay's contact coil index
							// signal vs. signal pair group
	}
}
