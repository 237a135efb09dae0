/*
 * Finds routes for wires through bundles and checks whether a wire may be routed into a bundle or
 * up to a leading-part endpoint. The public FindRoute builds a segment pool keyed by bundle ID and
 * an index from each endpoint ID to the IDs of segments ending there. A recursive depth-first
 * search then walks that index and returns ordered segments. These are rebuilt as RouteChannel
 * objects, which hold only IDs and resolve their bundle and points on each access. CanRouteIn
 * checks that the item is a wire and hands off to RouteWire. RouteWire combines the
 * endpoint-sharing test in CanRouteWithParents with leading-path rules.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

#endregion

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Provides static methods for working with different kind of routes. A route is a chain of link-ups of wires (referred to 
    /// as RouteSegments) determined by connecting points (referred to as EntryPoints). Wires, container of wires and
    /// paths can be used as a route segments.
    /// </summary>
    public sealed class RouteManager
    {
        /// <summary>
        /// Find a route between two occurrences thru a set of wires/paths.
        /// </summary>
        public static List<RouteChannel> FindRoute(BaseOccurrence fromPoint, BaseOccurrence toPoint, IEnumerable<IOccBundle> usingChannels)
        {
            var result = new List<RouteChannel>();
            // Missing inputs or no channels give an empty list rather than null, so callers can
            // iterate the result directly.
            if (fromPoint == null || toPoint == null || usingChannels == null || usingChannels.IsEmpty())
            {
                return result;
            }

            // Both maps are keyed by string IDs, so the search compares points by ID, not by
            // object identity.
            var ch_pool = new Dictionary<string, RouteSegment>();
            var entryPoints = new Dictionary<string, List<string>>();

            foreach (var channel in usingChannels)
            {
                OccOrientedControlPoint ep1, ep2;
                // GetRealEndPoints fills the bundle's two endpoints, which become the segment's
                // two entries.
                channel.GetRealEndPoints(out ep1, out ep2);

                var rc = new RouteChannel
                {
                    Channel = channel,
                    EndPoint1 = ep1,
                    EndPoint2 = ep2
                };

                // Dictionary.Add throws if the same bundle ID appears twice in usingChannels.
                ch_pool.Add(channel.ID, rc);

                AddPointToEntries(ep1.ID, channel.ID, ref entryPoints);
                AddPointToEntries(ep2.ID, channel.ID, ref entryPoints);
            }

            // Only oriented control points can be route ends; any other occurrence type yields an
            // empty route.
            var ofp = fromPoint as OccOrientedControlPoint;
            var otp = toPoint as OccOrientedControlPoint;
            if (ofp == null || otp == null)
            {
                return result;
            }

            // One close list is shared by the whole recursive search and collects every segment it
            // has walked through.
            var closeList = new List<string>();

            var list = FindRoute(ofp.ID, otp.ID, ch_pool, entryPoints, ref closeList);

            // A null search result, meaning no path, is turned into an empty list.
            return list == null ? new List<RouteChannel>() : list.ConvertAll(RouteChannel.FromRouteSegment);
        }

        /// <summary>
        /// Depth-first search from fromPoint. It returns the ordered segments leading to toPoint,
        /// or null when none is reachable. The first route found is returned, which need not be the
        /// shortest. Example: A joins p1 and p2, B joins p2 and p3. From p1, A leads to p2 and is
        /// closed. From p2, A is skipped and B reaches p3, giving [B]. A is then prepended, giving
        /// [A, B].
        /// </summary>
        public static List<RouteSegment> FindRoute(string fromPoint, string toPoint, Dictionary<string, RouteSegment> ch_pool, Dictionary<string, List<string>> entryPoints, ref List<string> closeList)
        {
            if (fromPoint == null)
            {
                return null;
            }

            // A point that no segment ends at is a dead end.
            if (!entryPoints.ContainsKey(fromPoint))
            {
                return null;
            }

            // Candidate segments are tried in the order they were added to the entry list.
            foreach (var ch_id in entryPoints[fromPoint])
            {
                if (closeList.Contains(ch_id))
                {
                    continue;
                }

                // For a segment that does not list fromPoint, GetOpositeEntry returns EntryPoint1.
                string oep = ch_pool[ch_id].GetOpositeEntry(fromPoint);

                // The target test comes before closing, so a segment reaching toPoint is accepted
                // even if other branches were tried first.
                if (oep == toPoint)
                {
                    return new List<RouteSegment>(new[] {ch_pool[ch_id]});
                }
                // Closed segments are not reopened when a branch fails. This stops cycles from
                // recursing forever, and a failed branch's segments are not tried again.
                closeList.Add(ch_id);


                var list = FindRoute(oep, toPoint, ch_pool, entryPoints, ref closeList);
                if (list != null)
                {
                    // The segment is prepended as the recursion unwinds, so the list runs from the
                    // start point to the target.
                    list.Insert(0, ch_pool[ch_id]);
                    return list;
                }
            }

            return null;
        }

        /// <summary>
        /// Appends the segment to the point's list, creating the list on first use. Adding the same
        /// pair twice repeats the entry.
        /// </summary>
        public static void AddPointToEntries(string point, string segment, ref Dictionary<string, List<string>> entryPoints)
        {
            if (!entryPoints.ContainsKey(point))
            {
                entryPoints.Add(point, new List<string>());
            }

            entryPoints[point].Add(segment);
        }

        public class RouteSegment
        {
            public string SegmentID;
            public string EntryPoint1;
            public string EntryPoint2;

            /// <summary>
            /// Returns EntryPoint1 for any input that is not EntryPoint1, including unknown IDs.
            /// </summary>
            public string GetOpositeEntry(string ofEntry)
            {
                return ofEntry == EntryPoint1 ? EntryPoint2 : EntryPoint1;
            }
        }

        public class RouteChannel : RouteSegment
        {
            public IOccBundle Channel
            {
                get
                {
                    // Each read looks the bundle up again by SegmentID. The result is null if no
                    // instance is found or if it is not a bundle.
                    return SelfControler<BaseOccurrence>.FindInstance(this.SegmentID) as IOccBundle;
                }
                set
                {
                    this.SegmentID = value.ID;
                }
            }

            public OccControlPoint EndPoint1
            {
                get
                {
                    return StringtoCP(EntryPoint1);
                }
                set
                {
                    EntryPoint1 = CPtoString(value);
                }
            }

            public OccControlPoint EndPoint2
            {
                get
                {
                    return StringtoCP(EntryPoint2);
                }
                set
                {
                    EntryPoint2 = CPtoString(value);
                }
            }

            /// <summary>
            /// Walks from a point to the other end of this channel. The point's ID drives the
            /// lookup, and the result is resolved back to an instance.
            /// </summary>
            public OccControlPoint GetOpositePoint(OccControlPoint cp)
            {
                return StringtoCP(GetOpositeEntry(CPtoString(cp)));
            }

            private string CPtoString(OccControlPoint cp)
            {
                return cp.ID;
            }

            private OccControlPoint StringtoCP(string entry)
            {
                return SelfControler<BaseOccurrence>.FindInstance(entry) as OccControlPoint;
            }

            /// <summary>
            /// Copies only the three IDs. Bundle and points are resolved lazily through the
            /// properties.
            /// </summary>
            public static RouteChannel FromRouteSegment(RouteSegment rs)
            {
                return new RouteChannel
                {
                    SegmentID = rs.SegmentID,
                    EntryPoint1 = rs.EntryPoint1,
                    EntryPoint2 = rs.EntryPoint2
                };
            }
        }

        #region Routing

        #region CanRoute

        /// <summary>
        /// Determines, if a wire can be routed in a bundle.
        /// </summary>
        public static bool CanRouteIn(FlexBaseOrganizer org, OccControlPath item, IOccBundle toIBundle)
        {
            // The target must be an occurrence; the wire-specific rules are in RouteWire.
            if (org == null || item == null || toIBundle == null || !toIBundle.ObjectIs<BaseOccurrence>())
            {
                return false;
            }

            return item.ObjectIs<OccWire>() && RouteWire.CanRouteWire(org, (OccWire)item, toIBundle);
        }

        public static bool CanRouteIn(FlexBaseOrganizer org, OccControlPath item, IEnumerable<IOccBundle> toIBundles)
        {
            if (org == null || item == null || toIBundles == null)
            {
                return false;
            }

            return item.ObjectIs<OccWire>() && RouteWire.CanRouteWire(org, (OccWire)item, toIBundles);
        }

        /// <summary>
        /// Rejects a target bundle the wire already runs in. It also rejects a target whose
        /// endpoint is already an end of two or more parent bundles. Example: parents X (a,b) and Y
        /// (b,c) count a:1, b:2, c:1. A target (b,d) is refused, while (c,d) passes. On return, ep1
        /// and ep2 hold the target's endpoints, which the caller uses.
        /// </summary>
        private static bool CanRouteWithParents(IEnumerable<IOccBundle> parents, IOccBundle toIBundle, ref OccOrientedControlPoint ep1, ref OccOrientedControlPoint ep2)
        {
            if (parents.Contains(toIBundle))
            {
                return false;
            }

            // Counts how many parent bundles end at each point, keyed by point.
            var dict = new Dictionary<OccOrientedControlPoint, int>();

            foreach (var p in parents)
            {
                p.GetRealEndPoints(out ep1, out ep2);

                if (ep1 != null)
                {
                    if (dict.ContainsKey(ep1))
                        dict[ep1]++;
                    else
                        dict.Add(ep1, 1);
                }

                if (ep2 != null)
                {
                    if (dict.ContainsKey(ep2))
                        dict[ep2]++;
                    else
                        dict.Add(ep2, 1);
                }
            }

            // Overwrites the out values left by the last parent with the target's own endpoints.
            toIBundle.GetRealEndPoints(out ep1, out ep2);

            bool ep1NotShared = ep1 == null || !dict.ContainsKey(ep1) || dict[ep1] < 2;
            bool ep2NotShared = ep2 == null || !dict.ContainsKey(ep2) || dict[ep2] < 2;

            return ep1NotShared && ep2NotShared;
        }

        /// <summary>
        /// Checks, whether a wire can be routed to a given loop or leading path endpoint part
        /// </summary>
        /// <param name="wire">A wire searching a route</param>
        /// <param name="leadingPartEndPoint">A target point</param>
        /// <returns>True if the wire can route from one of the given points to the other, false otherwise</returns>
        public static bool CanRouteToLeadingPart(OccControlPath wire, OccEndPointLeadingPart leadingPartEndPoint)
        {
            // Endpoints that belong to any loop are never valid targets.
            if (leadingPartEndPoint.Parents.OfType<OccLoop>().Any())
                return false;

            // Leading paths through the endpoint's opposite points, which a route to this endpoint
            // would cut.
            var cutLeadingPaths = leadingPartEndPoint.GetOpositePoints().
                SelectMany(ep => ep.GetLeadingPaths()).
                Distinct();

            var control = OccControlPath.GetForRouting_RelationPath(wire);
            var crossingBundles = control.GetAllCrossingBundles().
                Where(b => b.ObjectIs<IOccBundle>());

            //we have to check for cablelines the crossing locations stored in parts
            var partsCrossingBundles = Enumerable.Empty<BaseOccurrence>();
            // Forked cables also keep crossing locations in their subparts. Those bundles are
            // added without the IOccBundle filter used above.
            if (control.ObjectIs<OccCableForked>())
                partsCrossingBundles = (control as OccCableForked).GetAllCableSubparts().
                    OfType<OccControlPath>().SelectMany(p => p.GetAllCrossingBundles());

            // Routing is allowed only when no crossed bundle is one of the cut leading paths.
            return crossingBundles.Concat(partsCrossingBundles).Intersect(cutLeadingPaths).IsEmpty();
        }
        #endregion

        #region Private Members

        private sealed class RouteWire
        {
            public static bool CanRouteWire(FlexBaseOrganizer org, OccWire wire, IOccBundle toIBundle)
            {
                // Bundles already holding the wire, taken from the organizer.
                var parents = org.GetSlavedOccsIs<IOccBundle, IOccBundle>(wire);
                OccOrientedControlPoint ep1 = null, ep2 = null;

                if (!CanRouteWithParents(parents, toIBundle, ref ep1, ref ep2))
                {
                    return false;
                }

                //Wire can also be connected in "pure" leading path.
                if (ep1.ObjectIs<OccEndPointLeadingPart>())
                {
                    // Virtual leading paths that both own the target's first endpoint and already
                    // carry the wire. A leading path target is allowed only if none do; any other
                    // bundle needs at least one.
                    var containingPaths = org.
                        GetMasterOccsIs<OccVirtualLeadingPath, OccVirtualLeadingPath>(ep1).//leading paths on the point
                        Intersect(parents.Where(p => p.ObjectIs<OccVirtualLeadingPath>()).Cast<OccVirtualLeadingPath>()); //in parents
                    
                    if (toIBundle.ObjectIs<OccVirtualLeadingPath>())
                    {
                        return containingPaths.IsEmpty();
                    }
                    else
                    {
                        return containingPaths.Any();    
                    }
                }
                // The second endpoint is checked only when the first is not a leading-part
                // endpoint, so the first endpoint's rule wins.
                if (ep2.ObjectIs<OccEndPointLeadingPart>())
                {
                    var containingPaths = org.
                        GetMasterOccsIs<OccVirtualLeadingPath, OccVirtualLeadingPath>(ep2).
                        Intersect(parents.Where(p => p.ObjectIs<OccVirtualLeadingPath>()).Cast<OccVirtualLeadingPath>());

                    if (toIBundle.ObjectIs<OccVirtualLeadingPath>())
                    {
                        return containingPaths.IsEmpty();
                    }
                    else
                    {
                        return containingPaths.Any();        
                    }
                }

                // Targets with no leading-part endpoint pass once the parent sharing check has
                // passed.
                return true;
            }

            public static bool CanRouteWire(FlexBaseOrganizer org, OccWire wire, IEnumerable<IOccBundle> toIBundles)
            {
                return false;
            }
        }
        #endregion

        #endregion
    }
}
