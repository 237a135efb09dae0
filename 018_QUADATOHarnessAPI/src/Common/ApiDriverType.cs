namespace QUADATO.Harness.API.Common
{
	/// <summary>
	/// Identify the driver used for the 3D view.
	/// </summary>
	internal enum ApiDriverType
	{
		/// <summary>
		/// OpenGl driver for 3D view.
		/// </summary>
		OpenGL,
		/// <summary>
		/// OpenGL Version 2 driver for 3D view.
		/// </summary>
		OpenGL2,
		/// <summary>
		/// Direct3D driver for 3D view.
		/// <remarks>This driver is not available for 32 bit build.</remarks>
		/// </summary>
		Direct3D,
		/// <summary>
		/// Graphical Device Interface for 3D view.
		/// </summary>
		GDI,
		/// <summary>
		/// Use static image for representation.
		/// </summary>
		Image
	}
}
