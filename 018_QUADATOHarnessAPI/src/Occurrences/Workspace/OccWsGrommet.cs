/*
 * Workspace grommet occurrence whose control points are its children of type
 * OccWsLeadingPartEndPoint, the same filter OccWsLeadingPart uses; all other children are ignored.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System.Linq;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsGrommet : BaseWsLeadingPart, IOccGrommet
    {
        internal OccWsGrommet(string id) : base(id) { }

        public override IEnumerable<IControlPoint> GetControlPoints()
        {
            return Children.OfType<OccWsLeadingPartEndPoint>();
        }
    }
}
