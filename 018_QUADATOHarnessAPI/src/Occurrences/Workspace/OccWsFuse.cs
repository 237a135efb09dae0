/*
 * Workspace fuse occurrence whose rated current and response time are read through
 * OccSpecialComponentExtension on every access, with no value stored in the class itself.
 */
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsFuse : BaseWsLibrarySpecialComponent, IOccFuse
    {
        internal OccWsFuse(string id):base(id) {}

        public CurrentProperty RatedCurrent => OccSpecialComponentExtension.GetRatedCurrent(this);

        public TimeProperty TimeToRespond => OccSpecialComponentExtension.GetTimeToRespond(this);
    }
}
