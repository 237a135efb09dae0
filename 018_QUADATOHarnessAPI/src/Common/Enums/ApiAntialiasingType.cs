namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Identifies the antialiasing level for 3D view.
	/// </summary>
	/// <remarks>/16 is not available on all platform.</remarks>
	public enum ApiAntialiasingType
	{
		/// <summary>
		/// No antialiasing.
		/// </summary>
		None = 0x0,

		/// <summary>
		/// Lowest level - 2 sample antialiasing.
		/// </summary>
		AA2 = 0x2,
		/// <summary>
		/// Recommended level - 4 sample antialiasing.
		/// </summary>
		AA4 = 0x4,

		/// <summary>
		/// Best quality - 8 sample antialiasing.
		/// </summary>
		AA8 = 0x8,

		/// <summary>
		/// Higher quality - 16 sample antialiasing.
		/// </summary>
		AA16 = 0x10
	}
}
