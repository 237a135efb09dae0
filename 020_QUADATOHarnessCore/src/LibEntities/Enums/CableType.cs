using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib.Attributes;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
	/// <summary>
	/// Cable type - Normal or Flat
	/// </summary>
	public enum CableType
	{
		/// <summary>
		/// Normal is 0, the default, so an unset cable type reads as Normal.
		/// </summary>
		Normal,

		Flat
	}
}
