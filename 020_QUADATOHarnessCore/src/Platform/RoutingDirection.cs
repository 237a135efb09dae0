namespace QUADATO.Harness.Core.Platform
{
	/// <summary>
	/// Directions of routing the cable segment between connections. The direction is relative to plan view not filament view. The meaning of directions is same as in P8 Mechanical.
	/// </summary>
	public enum RoutingDirection
	{
		/// <summary>
		/// Automatic is 0, so an unset direction reads as Automatic.
		/// </summary>
		Automatic = 0,
		MoveUp = 1,
		MoveDown = 2,
		ToTheLeft = 3,
		ToTheRight = 4
	}
}
