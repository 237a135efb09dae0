/*
 * Collects the wire segments attached to the given occurrences and merges them into dimensionable
 * segments. Jumper segments and segments touching none of the occurrences are filtered out. The
 * rest are split into special segments, at bundle-dimension ends or connectable objects, and
 * common segments. Both groups are passed to DimensioningUtilities.JoinSegments, whose result is
 * exposed read-only.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using System;
using System.Collections.Generic;
using System.Linq;


namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    /// <summary>
    /// Helper class for computation of uncovered wire lengths.
    /// </summary>
    public class UncoveredLengthsHelper
    {
        private FlexCableDrawing _cDrawing;
        private List<DimensionableSegment> _wireSegs = new List<DimensionableSegment>();

        public UncoveredLengthsHelper(FlexCableDrawing cableDrawing, IEnumerable<BaseOccurrence> occs)
        {
            _cDrawing = cableDrawing;

            // A segment is kept only if it is a wires segment, either endpoint is in occs, and it
            // is not a jumper.
            var segs = _cDrawing.GetOrganizerOccurrences<OccCSegment, OccCSegment>().Where(seg =>
            {
                if (seg.IsWiresSegment)
                {
                    if (occs.Contains(seg.FirstPoint) || occs.Contains(seg.LastPoint))
                        return !seg.IsJumperSegment;
                }
                return false;
            }).ToList();

            var specialSegs = segs.Where(seg =>
            {
                return seg.FirstPoint.IsBundleDimEnd || seg.LastPoint.IsBundleDimEnd || seg.FirstPoint.HasConnectableObject || seg.LastPoint.HasConnectableObject;
            }).ToList();

            // LINQ Except also removes duplicates, so the common list holds distinct segments.
            var commonSegs = new List<OccCSegment>(segs.Except(specialSegs));
            _wireSegs = DimensioningUtilities.JoinSegments(cableDrawing, specialSegs, commonSegs);
        }

        /// <summary>
        /// AsReadOnly wraps the existing list rather than copying it.
        /// </summary>
        public IList<DimensionableSegment> WireSegmens => _wireSegs.AsReadOnly();
    }
}
