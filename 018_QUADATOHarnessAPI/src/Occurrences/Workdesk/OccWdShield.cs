using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>
	/// Shield instance in cable workdesk.
	/// </summary>
	public class OccWdShield : BaseWdShield
	{
		/// <summary>
		/// Internal constructor of class "OccWdShield".
		/// </summary>
		/// <param name="id">Id of object.</param>
		internal OccWdShield(string id) : base(id) { }
	}
}
