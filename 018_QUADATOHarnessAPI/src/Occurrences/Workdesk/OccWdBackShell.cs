using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>
	/// Backshell <see cref="OccWdPart">part</see> in the workdesk.
	/// </summary>
	public class OccWdBackShell : OccWdPart, IOccBackShell
	{
		/// <summary>
		/// All behaviour comes from OccWdPart; this type only adds the IOccBackShell identity.
		/// </summary>
		internal OccWdBackShell(string id)
			: base(id)
		{ }	}
}
