namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Descibe the value measured for the dimension.
	/// </summary>
	public enum ApiDimensionDisplayValue
	{
		/// <summary>
		/// Undefined value.
		/// </summary>
		None,

		/// <summary>
		/// Length of the path segments
		/// </summary>
		PathSegmentLength,

		/// <summary>
		/// Distance between the control points
		/// </summary>
		DistanceBetweenControlPoints
	}
}
