/*
 * Represents a leading part whose control points are its child occurrences of the end-point type.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    public class OccWdLeadingPart : BaseWdLeadingPart, IOccLeadingPart
    {
        internal OccWdLeadingPart(string id)
            : base(id)
        {
        }

        /// <summary>
        /// OfType filters lazily and keeps the order of Children; other kinds of children are
        /// skipped.
        /// </summary>
        public override IEnumerable<IControlPoint> GetControlPoints()
        {
            return Children.OfType<OccWdLeadingPartEndPoint>();
        }
    }
}
