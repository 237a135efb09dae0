namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Identify the position of annotation attached to an accessory.
	/// </summary>
	public enum ApiAccessoryQuantifierPosition
	{
		/// <summary>
		/// Quantifier top coñpared to accessory.
		/// </summary>
		Top,
		/// <summary>
		/// Quantifier top right compared to accessory.
		/// </summary>
		TopRight,
		/// <summary>
		/// Quantifier right compared to accessory.
		/// </summary>
		Right,
		/// <summary>
		/// Quantifier bottom right compared to accessory.
		/// </summary>
		BottomRight,
		/// <summary>
		/// Quantifier Bottom compared to accessory.
		/// </summary>
		Bottom,
		/// <summary>
		/// Quantifier bottom left compared to accessory.
		/// </summary>
		BottomLeft,
		/// <summary>
		/// Quantifier left compared to accessory.
		/// </summary>
		Left,
		/// <summary>
		///  Quantifier top left compared to accessory.
		/// </summary>
		TopLeft,
	}
}
