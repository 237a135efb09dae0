/*
 * Workspace housing occurrence: an OccWsPart that adds only the IOccHousing contract.
 */
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsHousing : OccWsPart, IOccHousing
    {
        internal OccWsHousing(string id) : base(id) { }
    }
}
