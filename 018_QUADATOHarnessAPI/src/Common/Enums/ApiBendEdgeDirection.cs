namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Defines the edge of the cable bend symbol to be aligned.
	/// </summary>
	public enum ApiBendEdgeDirection
	{
		/// <summary>
		/// ynknown edge.
		/// </summary>
		Unset,

		/// <summary>
		/// Right edge.
		/// </summary>
		Right,

		/// <summary>
		/// Left edge.
		/// </summary>
		Left
	}
}
