using ICSharpCode.SharpZipLib.Zip;

namespace QUADATO.Harness.Core.Serialization.FlexStream
{
	/// <summary>
	/// Flex stream type
	/// </summary>
	public enum FlexStreamFileType : byte
	{
		/// <summary>
		/// A flex project file
		/// </summary>
		Project = 0x00,
		Library = 0x01,
		Part = 0x02,
		Settings = 0x03,
		Misc = 0x04,
		Export_Library = 0x05, // internal supposedly AP library export
		/// <summary>
		/// Sequential uses the high bit 0x80, outside the 0x00 to 0x05 range of the other types.
		/// </summary>
		Sequential = 0x80,
	}
}
