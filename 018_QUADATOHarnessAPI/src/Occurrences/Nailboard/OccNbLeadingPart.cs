using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using CoreOccurrence = QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
	/// <summary>
	/// This represents a nailboard occurrence based on the lead end.
	/// </summary>
	public class OccNbLeadingPart : BaseNbLeadingPart
	{
		/// <summary>
		/// Instances are made only inside this assembly, each bound to the ID of its core
		/// occurrence.
		/// </summary>
		internal OccNbLeadingPart(string id) : base(id) { }
	}
}
