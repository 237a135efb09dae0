/*
 * Turns loose drawing segments into dimensionable chains. Each end segment seeds a chain, between
 * segments are attached until no more fit, and at most one further end segment may close the
 * chain. Chains that share the same pair of ends are then reduced to the longest one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public static class DimensioningUtilities
    {
        public static List<DimensionableSegment> JoinSegments( FlexCableDrawing cableDrawing, List<OccCSegment> endSegments, List<OccCSegment> betweenSegments)
        {
            var length1Segments = new List<DimensionableSegment>();

            var open1 = new List<OccCSegment>(endSegments);
            // Each between segment is removed once attached, so it belongs to at most one chain;
            // segments that never fit are left out of the result.
            var open2 = new List<OccCSegment>(betweenSegments);
            while (open1.Count > 0)
            {
                var firstSeg = open1.FirstOrDefault();
                open1.Remove(firstSeg);
                var dimSegConn = new DimensionableSegment(firstSeg, cableDrawing);

                bool addedPrim = true;
                // Repeats full passes while a pass still attaches something, because a segment may
                // only touch the chain after another one has been added.
                while (open2.Count > 0 && addedPrim != false)
                {
                    addedPrim = false;
                    for (int i = 0; i < open2.Count; i++)
                    {
                        var occSeg = open2[i];
                        if (dimSegConn.Add(occSeg))
                        {
                            open2.Remove(occSeg);
                            addedPrim = true;
                        }
                    }
                }

                // An end segment attached here is removed from open1, so it never seeds a chain of
                // its own; the loop stops right after the removal.
                foreach (var segBetween in open1)
                {
                    if (dimSegConn.AddForWireSegment( segBetween ))
                    {
                        open1.Remove( segBetween );
                        break;
                    }
                }

                length1Segments.Add( dimSegConn );
            }

            var groupedWireSegments = length1Segments.GroupBy( dimSeg => WireSegmentCreateGroupKey(dimSeg) );
            length1Segments = new List<DimensionableSegment>();
            foreach (var grp in groupedWireSegments)
            {
                var groupList = grp.ToList();
                // Sorts by total length, longest first, so that groupList[0] is the longest chain
                // of its group.
                groupList.Sort(delegate (DimensionableSegment seg1, DimensionableSegment seg2)
                {
                    if (seg1.Segments.Sum( seg => seg.Length ) > seg2.Segments.Sum( seg => seg.Length ))
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                } 
                );
                length1Segments.Add(groupList[0]);
            }


            return length1Segments;
        }

        /// <summary>
        /// Puts End1 first when End1 has a connectable object, otherwise End2 first. For example,
        /// End1 "P1" with an object and End2 "P2" gives "P1-P2".
        /// </summary>
        private static string WireSegmentCreateGroupKey(DimensionableSegment wireSeg)
        {
            if (wireSeg.End1.HasConnectableObject)
            {
                return $"{wireSeg.End1.ID}-{wireSeg.End2.ID}";
            }
            else
            {
                return $"{wireSeg.End2.ID}-{wireSeg.End1.ID}";
            }
        }
    }
}
