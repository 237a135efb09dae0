namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Identify the shape of the border for the node.
	/// </summary>
	public enum ApiBorderType
	{
		/// <summary>
		/// A rectangular border with straight lines.
		/// </summary>
		Rectangle = 0,

		/// <summary>
		/// Border only drawn as horizontal corner lines at left and right.
		/// </summary>
		Corners,

		/// <summary>
		/// A round circle border.
		/// </summary>
		Circle,

		/// <summary>
		/// An oval circle shaped ellipse.
		/// </summary>
		Ellipse,

		/// <summary>
		/// Only a single vertical line.
		/// </summary>
		Line
	}
}
