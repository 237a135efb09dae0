namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Possible decoration types.
	/// </summary>
	public enum ApiDecorationType
	{
		/// <summary>
		/// External value .
		/// </summary>
		ExternalValue,

		/// <summary>
		/// Symbol.
		/// </summary>
		Symbol,

		/// <summary>
		/// Unique static text value .
		/// </summary>
		StaticText
	}
}
