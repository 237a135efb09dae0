using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using CoreOccurrence = QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
	/// <summary>
	/// This represents a nailboard occurrence that is based on the Grommet.
	/// </summary>
	public class OccNbGrommet : BaseNbLeadingPart
	{
		/// <summary>
		/// Instances are made only inside this assembly, each bound to the ID of its core
		/// occurrence.
		/// </summary>
		internal OccNbGrommet(string id) : base(id) { }
	}
}
