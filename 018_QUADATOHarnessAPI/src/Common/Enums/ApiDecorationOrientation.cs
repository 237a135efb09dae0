namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Possible orientation for decorations located at edge .
	/// </summary>
	public enum ApiDecorationOrientation
	{
		/// <summary>
		/// Align on top of the object.
		/// </summary>
		Top,

		/// <summary>
		/// Align on the right of the object.
		/// </summary>
		Right,

		/// <summary>
		/// Align on the bottom of the object.
		/// </summary>
		Bottom,

		/// <summary>
		/// Align to the left of the object..
		/// </summary>
		Left,

		/// <summary>
		/// Align to the top-left of the object..
		/// </summary>
		TopLeft,

		/// <summary>
		/// Align to the top-right of the object..
		/// </summary>
		TopRight,

		/// <summary>
		/// Align to the bottom-left of the object..
		/// </summary>
		BottomLeft,

		/// <summary>
		/// Align to the bottom-right of the object..
		/// </summary>
		BottomRight
	}
}
