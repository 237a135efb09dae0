namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Identify the orientation of the dimension.
	/// </summary>
	public enum ApiDimensionOrientation
	{
		/// <summary>
		/// Enable arrow to move along the line.
		/// </summary>
		Aligned = 1,

		/// <summary>
		/// Set arrow horizontal line.
		/// </summary>
		Horizontal = 2,

		/// <summary>
		/// Set arrow vertical line.
		/// </summary>
		Vertical = 3
	}
}
