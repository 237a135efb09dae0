using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a clip occurrence in the workdesk.
    /// </summary>
    public class OccWdClip : BaseWdLeadingPart, IOccClip
    {
        internal OccWdClip(string id) : base(id)
        {
        }

        /// <summary>
        /// Gets a collection of control points for the leading part.
        /// </summary>
        /// <returns>The collection of control points.</returns>
        public override IEnumerable<IControlPoint> GetControlPoints()
        {
            // Only children of type OccWdClipPoint count as control points; other children are
            // filtered out.
            return this.Children.OfType<OccWdClipPoint>();
        }
    }
}
