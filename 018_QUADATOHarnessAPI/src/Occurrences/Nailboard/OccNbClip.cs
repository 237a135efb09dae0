using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents a clip on a nail board.
    /// </summary>
    public class OccNbClip : BaseNbLeadingPart
    {
        internal OccNbClip(string id) : base(id)
        {
        }

        /// <summary>
        /// Gets all control points on this clip.
        /// </summary>
        /// <returns>Represents an enumerable of nail board control points.</returns>
        public override IEnumerable<BaseNbControlPoint> GetControlPoints()
        {
            // The result is cast to OccNLeadingClip; if the occurrence is not a leading clip, the
            // cast gives null and the next line throws.
            var htmDrag = HpdAccessBegin(ApiDataReaderRequest.Common) as OccNLeadingClip;
            // The Select is deferred, so children are read and mapped only when the caller
            // enumerates the result, which happens after HpdAccessEnd has run.
            var htmResult = htmDrag.Children.OfType<OccNClipPoint>()
                .Select(p => _occFactory.GetApiOccurrence(p) as BaseNbControlPoint);

            HpdAccessEnd(htmDrag);

            return htmResult;
        }
    }
}
