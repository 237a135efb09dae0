namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Identify the value measured for the dimension.
	/// </summary>
	public enum ApiActiveDimensionValueType
	{
		/// <summary>
		/// Undefined value.
		/// </summary>
		NotSet,

		/// <summary>
		/// Length of the path segments
		/// </summary>
		SegmentLength,

		/// <summary>
		/// Distance between the control points
		/// </summary>
		PointDistance
	}
}
