namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Specify the running environment of the command or the input object to run on. Mostly used as flags.
	/// </summary>
	internal enum ApiCmdRunEnv
	{
		/// <summary>
		/// Unknown state.
		/// </summary>
		NotSet = 0x0,

		/// <summary>
		/// The command is defined to be run under report environment or the input object is a report file.
		/// </summary>
		Report = 0x1,

		/// <summary>
		/// The command is defined to be run under 2D library environment or the input object is in it.
		/// </summary>
		Library2D = 0x2,

		/// <summary>
		/// The command is defined to be run under nailboard environment or the input object is a nailboard file.
		/// </summary>
		Nailboard = 0x4,

		/// <summary>
		/// The command is defined to be run under cable drawing environment or the input object is a cable drawing file.
		/// </summary>
		CableDrawing = 0x40,

		/// <summary>
		/// The command is defined to be run under 3D library environment or the input object is in it.
		/// </summary>
		Library3D = 0x8,

		/// <summary>
		/// The command is defined to be run under workdesk environment or the input object is from a workdesk.
		/// </summary>
		Workdesk = 0x10,

		/// <summary>
		/// The command is defined to be run under workspace environment or the input object is from a workspace.
		/// </summary>
		Workspace = 0x20,

		/// <summary>
		/// The command is defined to be run under library environment or the input object is in it.
		/// </summary>
		Library = 10,

		/// <summary>
		/// The command is defined to be run under studio environment or the input object is from it.
		/// </summary>
		Studio = 0x75,

		/// <summary>
		/// The command is defined to be run under designer environment or the input object is from it.
		/// </summary>
		Designer = 0x30,

		/// <summary>
		/// The command is defined to be run under drawing environment or the input object is from it.
		/// </summary>
		Drawing = 0x44,
	}
}
