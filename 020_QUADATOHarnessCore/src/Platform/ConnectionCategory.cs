/*
 * Connection categories numbered 0 to 15 without gaps, with Undefined at 0 and UserDefined at 15.
 * The values are explicit, so moving lines keeps each number.
 */
namespace QUADATO.Harness.Core.Platform
{
	/// <summary>
	/// Categories of connections used in Platform Mechanical
	/// </summary>
	public enum ConnectionCategory
	{
		Undefined = 0,
		ScrewClampConnectionSingle = 1,
		ScrewClampConnectionDouble = 2,
		CageClampConnection = 3,
		InsulationDisplacementConnection = 4,
		ScrewTypeConnectionRingOrUCableLug = 5,
		FerruleConnectionCableLug = 6,
		PlugConnection = 7,
		SolderConnection = 8,
		PlugInConnectionFluid = 9,
		Nipple = 10,
		InternalThread = 11,
		ExternalThread = 12,
		CompressionNut = 13,
		CompressionFitting = 14,
		UserDefined = 15,
	}
}
