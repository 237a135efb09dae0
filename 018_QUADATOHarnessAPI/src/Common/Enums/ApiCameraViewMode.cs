namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Identify the view mode for 3D camera.
	/// </summary>
	public enum ApiCameraViewMode
	{
		/// <summary>
		/// Straight top orthogonal view. Y axis is up, and Z axis is forward.
		/// </summary>
		Top = 1,

		/// <summary>
		/// Straight bottom orthogonal view. Y axis is up, and backward.
		/// </summary>
		Bottom,

		/// <summary>
		/// Straight rear orthogonal view. Y axis is up, and X axis is backward.
		/// </summary>
		Rear,

		/// <summary>
		/// Straight front orthogonal view. Y axis is up, and X axis is forward.
		/// </summary>
		Front,

		/// <summary>
		/// Straight right orthogonal view. Y axis is up, and X axis is right.
		/// </summary>
		Right,

		/// <summary>
		/// Straight left orthogonal view. Y axis is up, and X axis is left.
		/// </summary>
		Left,

		/// <summary>
		/// Perspective view, defined by Front vector direction, and Right up direction.
		/// </summary>
		FrontRight,

		/// <summary>
		/// Perspective view, defined by Rear vector direction, and Right up direction.
		/// </summary>
		RearRight,

		/// <summary>
		/// Perspective view, defined by Rear vector direction, and Left up direction.
		/// </summary>
		RearLeft,

		/// <summary>
		/// Perspective view, defined by Front vector direction, and Left up direction.
		/// </summary>
		FrontLeft,

		/// <summary>
		/// Perspective view, defined by Top vector direction, and Front up direction.
		/// </summary>
		TopFront,

		/// <summary>
		/// Perspective view, defined by Top vector direction, and Rear up direction.
		/// </summary>
		TopRear,

		/// <summary>
		/// Perspective view, defined by Bottom vector direction, and Rear up direction.
		/// </summary>
		BottomRear,

		/// <summary>
		/// Perspective view, defined by Bottom vector direction, and Front up direction.
		/// </summary>
		BottomFront,

		/// <summary>
		/// Perspective view, defined by Top vector direction, and Right up direction.
		/// </summary>
		TopRight,

		/// <summary>
		/// Perspective view, defined by Top vector direction, and Left up direction.
		/// </summary>
		TopLeft,

		/// <summary>
		/// Perspective view, defined by Bottom vector direction, and Left up direction.
		/// </summary>
		BottomLeft,

		/// <summary>
		/// Perspective view, defined by Bottom vector direction, and Right up direction.
		/// </summary>
		BottomRight,

		/// <summary>
		/// Perspective view, defined by Top vector direction, and Front up direction.
		/// </summary>
		TopFrontRight,

		/// <summary>
		/// Perspective view, defined by Top vector direction, and Rear up direction.
		/// </summary>
		TopRearRight,

		/// <summary>
		/// Perspective view, defined by Top vector direction, and Rear up direction.
		/// </summary>
		TopRearLeft,

		/// <summary>
		/// Perspective view, defined by Top vector direction, and Front up direction.
		/// </summary>
		TopFrontLeft,

		/// <summary>
		/// Perspective view, defined by Bottom vector direction, and Front up direction.
		/// </summary>
		BottomFrontRight,

		/// <summary>
		/// Perspective view, defined by Bottom vector direction, and Rear up direction.
		/// </summary>
		BottomRearRight,

		/// <summary>
		/// Perspective view, defined by Bottom vector direction, and Rear up direction.
		/// </summary>
		BottomRearLeft,

		/// <summary>
		/// Perspective view, defined by Bottom vector direction, and Front up direction.
		/// </summary>
		BottomFrontLeft,

		/// <summary>
		/// Iso 3D default perspective view.
		/// </summary>
		Iso
	}
}
