using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
	/// <summary>
	/// Represents a CD grouped pin occurrence in the cable drawing.
	/// </summary>
	public class OccCdGroupedPin : OccCdPin
	{
		/// <summary>
		/// Internal, so instances are created inside this assembly; it adds nothing to the pin
		/// behaviour it inherits.
		/// </summary>
		internal OccCdGroupedPin(string id) : base(id)
		{
		}
	}
}
