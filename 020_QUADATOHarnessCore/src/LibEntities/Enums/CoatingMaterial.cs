using QUADATO.Harness.MathLib.Attributes;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
	public enum CoatingMaterial
	{
		Tin = 1,
		Gold = 2,
		Silver = 3,

		/// <summary>
		/// NotSet is 100, not 0. default(CoatingMaterial) is therefore 0, which names no member.
		/// </summary>
		[EnumDisplay(false)]
		NotSet = 100,
		// Appended for 025's nodes (a node's coating; no member above means these):
		Tpu = 4,
		ManufacturerSpecific = 5

	}
}
