/*
 * Exposes a workspace cable tie occurrence, resolving its cable unit through GetCableUnit on every
 * read.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
	public class OccWsCableTie : BaseWsCableTie, IOccCableTie
	{
		internal OccWsCableTie(string id) : base(id) { }

		public IOccCableUnit CableUnit { get => this.GetCableUnit(); }
	}
}
