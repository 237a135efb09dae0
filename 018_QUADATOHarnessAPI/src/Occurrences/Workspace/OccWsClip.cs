/*
 * Workspace clip occurrence that reports as its control points only those children of type
 * OccWsClipPoint, filtered lazily in child order, with no other members.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System.Linq;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsClip : BaseWsLeadingPart, IOccClip
    {
        internal OccWsClip(string id) : base(id) { }

        public override IEnumerable<IControlPoint> GetControlPoints()
        {
            return Children.OfType<OccWsClipPoint>();
        }
    }
}
