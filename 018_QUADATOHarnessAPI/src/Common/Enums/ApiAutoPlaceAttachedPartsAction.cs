namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Specifies the action to take in automatic placement of attached parts.
	/// </summary>
	public enum ApiAutoPlaceAttachedPartsAction
	{
		/// <summary>
		/// Add all attached parts to the main parts.
		/// </summary>
		AddObjects,

		/// <summary>
		/// Remove all attached parts from the selection if attached parts are present. Redundant attached parts will remain.
		/// </summary>
		RemoveObjects,

		/// <summary>
		/// Attached parts which are placed twice will be deleted. If one attached part is placed once, it will be kept.
		/// </summary>
		DeleteRedundantObjects
	}
}
