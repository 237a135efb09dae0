/*
 * Workspace leading part whose control points are its OccWsLeadingPartEndPoint children, selected
 * lazily in child order; the result is an empty sequence when there are none.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System.Linq;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsLeadingPart : BaseWsLeadingPart, IOccLeadingPart
    {
        internal OccWsLeadingPart(string id) : base(id) { }
        
        public override IEnumerable<IControlPoint> GetControlPoints()
        {
            return Children.OfType<OccWsLeadingPartEndPoint>();
        }
    }
}
