namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Represents possible vertical alignments.
	/// </summary>
	public enum ApiAlignment
	{
		/// <summary>
		/// The text is vertically centered.
		/// </summary>
		Center = 0,

		/// <summary>
		/// The text is top aligned.
		/// </summary>
		Top = 1,

		/// <summary>
		/// The text is bottom aligned.
		/// </summary>
		Bottom = 2,

		/// <summary>
		/// No alignment is provided, default value.
		/// </summary>
		NotSet = 99
	}
}
