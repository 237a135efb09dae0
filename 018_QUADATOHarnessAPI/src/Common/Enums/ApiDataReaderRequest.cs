namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Represents list of possible data reader requests.
	/// </summary>
	public enum ApiDataReaderRequest
	{
		/// <summary>
		/// The request for common properties.
		/// </summary>
		Common = 0x1,

		/// <summary>
		/// The request for metadata properties.
		/// </summary>
		Metadata = 0x2,

		/// <summary>
		/// The request for all properties.
		/// </summary>
		Full = Common | Metadata
	}
}
