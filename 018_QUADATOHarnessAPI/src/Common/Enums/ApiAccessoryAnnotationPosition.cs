namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Identify the position of annotation attached to an accessory.
	/// </summary>
	public enum ApiAccessoryAnnotationPosition
	{
		/// <summary>
		/// Align the part ids horizontally, to the left of the accessory (relatively to its normal position). Extend to the right.
		/// </summary>
		HorizontalRowToTheRight,
		/// <summary>
		/// Align the part ids horizontally, to the left of the accessory (relatively to its normal position). Extend to the left.
		/// </summary>
		HorizontalRowToTheLeft,
		/// <summary>
		/// Align the part ids vertically, below the accessory (relatively to its normal position).
		/// </summary>
		VerticalRowBellow,
		/// <summary>
		/// Align the part ids vertically, above the accessory (relatively to its normal position).
		/// </summary>
		VerticalRowAbove,
		/// <summary>
		/// Align the part ids in a grid - to the right of the accessory (relatively to its normal position).
		/// </summary>
		GridToTheRight,
		/// <summary>
		/// Align the part ids in a grid - to the left of the accessory (relatively to its normal position).
		/// </summary>
		GridToTheLeft
	}
}
