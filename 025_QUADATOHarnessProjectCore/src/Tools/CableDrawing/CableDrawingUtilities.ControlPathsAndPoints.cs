using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public static partial class CableDrawingUtilities
    {
        /// <summary>
        /// Returns the direct parents of a control path
        /// </summary>
        /// <param name="cPath">The input control path</param>
        /// <returns>Returns the direct parents if the data is organized, an empty sequence if the data is not organized yet</returns>
        public static IEnumerable<OccCControlPath> CpathGetParents(OccCControlPath cPath)
        {
            if ((cPath != null) && (cPath.ParentOrganizer != null))
            {
                return cPath.ParentOrganizer
                            .GetMasterRelationsOcc(cPath)
                            .Where(rel => rel.Type == RelationType.CPathContainsCPath)
                            .Select(rel => rel.GetObject())
                            .OfType<OccCControlPath>();
            }
            // An empty result is returned for a null path as well as for unorganized data.
            return Enumerable.Empty<OccCControlPath>();
        }

        /// <summary>
        /// gets all parents of a <see cref="OccCControlPath">CControlPath</see> recursively.<br />
        /// <b>Note:</b> This method uses <see langword="yield">yield</see> expression.
        /// </summary>
        /// <param name="cpath">The <see cref="OccCControlPath">CControlPath</see></param>
        /// <returns></returns>
        public static IEnumerable<OccCControlPath> CPathGetAllParents(this OccCControlPath cpath)
        {
            if (cpath != null)
            {
                foreach (OccCControlPath parent in CpathGetParents(cpath))
                {
                    yield return parent;
                    // Depth-first: each parent is yielded before its own ancestors. A path reached
                    // through two parents is yielded once per route, so duplicates can appear.
                    foreach (var item in parent.CPathGetAllParents())
                    {
                        yield return item;
                    }
                }
            }
        }

        /// <summary>
        /// Checks if a <see cref="OccCControlPath">CControlPath</see> has a parent that is <see cref="OccCBundle">Bundle</see>. Or is part of any bundle between input points<br />
        /// <b>Note:</b> A <see cref="OccCCableTopLayer">top level</see> cable cpath will always pass the test.
        /// </summary>
        /// <param name="cpath">The source <see cref="OccCControlPath">CControlPath</see></param>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns></returns>
        public static bool IsNotBundledBetween(this OccCControlPath cpath, BaseOccurrence point1, BaseOccurrence point2)
        {
            // If either argument is not a point, no parent is examined and the result is true.
            if (point1 is OccCPoint p1 && point2 is OccCPoint p2)
                foreach (OccCControlPath parent in cpath.CPathGetAllParents())
                {
                    // The cable that owns a top-layer path is one of its parents, so it is skipped
                    // here. Counting it would make every top-layer path fail the test between its
                    // own points.
                    if (!(cpath is OccCCableTopLayer top && top.Cable == parent))
                    {
                        // The hash set is built once per parent so the two lookups below stay
                        // cheap on long bundles.
                        HashSet<OccCPoint> bundlePoints = parent.GetPathControlPoints().ToHashSet();

                        if (bundlePoints.Contains(p1) && bundlePoints.Contains(p2))
                            return false;
                    }
                }

            return true;
        }

        /// <summary>
        /// Checks if a <see cref="OccCControlPath">CControlPath</see> has a parent that is <see cref="OccCBundle">Bundle</see>. Or is part of any bundle between input points<br />
        /// <b>Note:</b> A <see cref="OccCCableTopLayer">top level</see> cable cpath will always pass the test.
        /// </summary>
        /// <param name="cpath"></param>
        /// <param name="point1">The first point to check its relation to bundle. 
        /// If the parameter point is ConnectableObject then method looks for conenctioned Pin</param>
        /// <param name="point2">The second point to check its relation to bundle. 
        /// If the parameter point is ConnectableObject then method looks for conenctioned Pin</param>
        /// <returns></returns>
        public static bool IsNotBundledBetweenForConnectable(this IUserBendableConnectableControlPath cpath, BaseOccurrence point1, BaseOccurrence point2)
        {
            if (cpath is OccCControlPath ocp)
            {
                BaseOccurrence tempPoint1 = point1, tempPoint2 = point2;
                // A connectable object is replaced by whichever end pin of the path belongs to it,
                // with the end pin checked before the start pin. If neither pin belongs to it, the
                // object is passed on unchanged.
                if (tempPoint1 is OccCConnectableObject OccCCo)
                    tempPoint1 = cpath.EndPin?.ConnectableObject == OccCCo
                                     ? cpath.EndPin
                                     : cpath.StartPin?.ConnectableObject == OccCCo
                                         ? cpath.StartPin
                                         : point1;

                if (tempPoint2 is OccCConnectableObject OccCCo2)
                    tempPoint2 = cpath.EndPin?.ConnectableObject == OccCCo2
                                     ? cpath.EndPin
                                     : cpath.StartPin?.ConnectableObject == OccCCo2
                                         ? cpath.StartPin
                                         : point2;

                return ocp.IsNotBundledBetween(tempPoint1, tempPoint2);
            }
            // Paths that are not control paths are always reported as not bundled.
            return true;
        }

        /// <summary>
        /// Returns all content form <paramref name="cPath"/>.<br />
        /// <b>Note:</b> <i>If data is not organized yet, returned result will be empty</i>
        /// </summary>
        /// <param name="cPath">Input <see cref="OccCControlPath">control path</see> to get its content.</param>
        /// <returns></returns>
        public static IEnumerable<OccCControlPath> CpathGetAllContent(this OccCControlPath cPath)
        {
            // Non-content paths yield nothing. The method is lazy, so nothing is collected until
            // the result is enumerated.
            if (cPath.IsContentControlPath)
            {
                var cpathsToProcess = new List<OccCControlPath>();

                cpathsToProcess.AddRange(CpathGetDirectContent(cPath));

                // The length is read once, so the loop visits only the direct content. Each
                // recursive call already returns the whole subtree below its item, and the results
                // are appended behind. Re-reading Count would walk the appended items again and
                // yield duplicates.
                for (int i = 0, length = cpathsToProcess.Count; i < length; i++)
                {
                    OccCControlPath item = cpathsToProcess[i];

                    cpathsToProcess.AddRange(CpathGetAllContent(item));
                }

                foreach (OccCControlPath item in cpathsToProcess)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Returned all control path segments of a control path
        /// </summary>
        /// <param name="cPath">The input control path</param>
        /// <returns>Returns all slaved control path segments, returns an empty sequence if the data is not organized yet</returns>
        public static IEnumerable<OccCControlPathSegment> CpathGetAllControlPathSegments(OccCControlPath cPath)
        {
            if (cPath != null)
            {
                // Segments are only gathered inside a FlexCableDrawing organizer. In any other
                // organizer the result is empty.
                if (cPath.ParentOrganizer is FlexCableDrawing)
                {
                    foreach (var cpathSegment in cPath.ParentOrganizer.GetSlavedOccsIs<OccCControlPathSegment>(cPath))
                    {
                        yield return cpathSegment;
                    }
                }
            }
        }

        public static int CpathGetControlPointsCount(OccCControlPath cpath)
        {
            if (cpath?.ParentOrganizer != null)
            {
                return cpath.ParentOrganizer
                            .GetSlaveRelationsOcc(cpath)
                            .Count(rel => rel.Type == RelationType.CPathContent);
            }

            // -1 means the data is not organized. This keeps it apart from a real count of 0.
            return -1;
        }

        /// <summary>
        /// Method returns all Control Points of the input control path
        /// </summary>
        /// <param name="Cpath">Input control path</param>
        /// <returns>Returns control points of the input control path, empty list if control path has not any control point or is not properly organized</returns>
        public static IEnumerable<OccCPoint> CpathGetControlPoints(OccCControlPath Cpath)
        {
            if ((Cpath != null) && (Cpath.ParentOrganizer != null))
            {
                var pointsList = new List<OccCPoint>();
                var rels = new List<IRelation>(Cpath.ParentOrganizer
                                                    .GetSlaveRelationsOcc(Cpath.ID, false)
                                                    .Where(Rel => Rel.Type == RelationType.CPathContent));

                // Relations come back in no guaranteed order. Sorting by Order gives the points in
                // the sequence the path runs through them, so the first and last entries are the
                // path ends.
                rels.Sort((rel1, rel2) => rel1.Order.CompareTo(rel2.Order));
                foreach (var rel in rels)
                {
                    // Relations whose object is not a point are dropped, so the count here can be
                    // lower than CpathGetControlPointsCount.
                    if (rel.GetObject() is OccCPoint)
                    {
                        var cPoint = (rel.GetObject() as OccCPoint);
                        pointsList.Add(cPoint);
                    }
                }
                return pointsList;
            }

            return new List<OccCPoint>();
        }

        /// <summary>
        /// Method returns a Cpath's slaved non Content loops.
        /// </summary>
        /// <param name="cPath"> This method checks this cPath to return its slaved loops.</param>
        /// <returns>Returns Cpath's loops, returns null if organized data not existed.</returns>
        public static IEnumerable<OccCLoop> CpathGetLoops(OccCControlPath cPath)
        {
            if (cPath != null && cPath.ParentOrganizer != null)
            {
                return cPath.ParentOrganizer.GetSlavedOccsIs<OccCLoop, OccCLoop>(cPath);
            }

            // Unlike the other queries, this returns null rather than an empty sequence when
            // unorganized, so callers must check for it.
            return null;
        }

        /// <summary>
        /// Returns the segment point, according to the type of the point
        /// </summary>
        /// <param name="point">Point to be translated</param>
        /// <returns>Segment point</returns>
		public static OccCPoint CpointTranformPointToSegmentPoint(this OccCPoint point)
        {
            // Connection pins and non-pin points keep their identity. Other pins map to the point
            // of their connectable object.
            if (point is OccCPin && !((OccCPin)point).IsConnectionPin)
            {
                OccCPin pin = (OccCPin)point;
                if (pin.ConnectableObject != null)
                {
                    // A super pin of an assembly symbol stands for itself on the segment, so it is
                    // not collapsed onto the symbol point.
                    if (pin.ConnectableObject.IsAssemblySymbol && pin.IsSuperPin)
                        return point;

                    return pin.ConnectableObject.Point;
                }
            }
            return point;
        }

        /// <summary>
        /// Gets dimensions that contains the point
        /// </summary>
        /// <param name="cPoint">The cPoint that used to find dimensions</param>
        /// <returns></returns>
        public static IEnumerable<OccCOuterDimension> CpointGetDimensions(OccCPoint cPoint)
        {
            if ((cPoint != null) && (cPoint.ParentOrganizer != null))
            {
                // Every outer dimension in the organizer is scanned, so cost grows with the
                // drawing size. A dimension whose two points are both this point is yielded once.
                foreach (var dim in cPoint.ParentOrganizer.GetOrganizerOccurrencesIs<OccCOuterDimension, OccCOuterDimension>())
                {
                    if ((dim.Point1 == cPoint) || (dim.Point2 == cPoint))
                    {
                        yield return dim;
                    }
                }

            }
        }

        /// <summary>
        /// Method returns if a Cpoint ends a Segment, meaning it will gives the direct odd or even path points
        /// </summary>
        /// <param name="point">Input point</param>
        /// <returns>Returns true if a Cpoint changes visible state for a Path parent the point its connected to, CClip, CLabel, CSplicePoint and CTie ends a Segment, else returns false</returns>
        public static bool EndsSegment(this OccCPoint point)
        {
            // A change in path visibility ends a segment whatever the point type is.
            if (point.ChangesPathVisibility)
            {
                return true;
            }

            return point is OccCClip || point is OccCLabel || point is OccCSplicePoint || point is OccCTie;
        }

        /// <summary>
        /// Method returns a list of Cpoints connected by ControlPaths to our input Cpoint.
        /// Does not make a perfect loop, because if there is a parent bundle over that has 2 Control Points, one of those stemming from our input Cpoint, the bundle Cpoint will also be in the returned List
        /// </summary>
        /// <param name="cpoint"> Initial Cpoint</param>
        /// <returns>Returns a list of Cpoints connected by ControlPaths to our input Cpoint, else returns an empty list</returns>
        public static IEnumerable<OccCPoint> CpointGetNeighbourPoints(OccCPoint cpoint)
        {
            if ((cpoint != null) && (cpoint.ParentOrganizer != null))
            {
                var possiblePoints = CpointGetControlPaths(cpoint);
                if (possiblePoints != null)
                {
                    // For each path through the point, the opposite end is taken. Distinct by ID
                    // removes points reached by several paths. A point in the middle of a path
                    // gets that path's first point.
                    return possiblePoints.Select(Path => (Path.FirstPoint == cpoint) ? Path.LastPoint : Path.FirstPoint)
                                         .Distinct(cp => cp.ID)
                                         .ToList();
                }
                return new List<OccCPoint>();
            }
            return new List<OccCPoint>();
        }

        /// <summary>
        /// Get the neighbor points that only by cables/bundles/super lead/leading part ends
        /// for clipping
        /// </summary>
        /// <param name="cPoint"></param>
        /// <returns></returns>
        public static IEnumerable<OccCPoint> CpointGetNeighbourPointsByTopBundles(OccCPoint cPoint)
        {
            if ((cPoint != null) && (cPoint.ParentOrganizer != null))
            {
                var possiblePoints = CpointGetControlPaths(cPoint);
                // Only paths that start or end at the point are kept, so points passed through
                // mid-path give no neighbours.
                possiblePoints = possiblePoints.Where(Path => (Path.FirstPoint == cPoint) || (Path.LastPoint == cPoint))
                                               .ToList();

                if (possiblePoints != null)
                {
                    return possiblePoints.Select(Path => Path.FirstPoint == cPoint ? Path.LastPoint : Path.FirstPoint)
                                         .Distinct(Cp => Cp.ID)
                                         .ToList();
                }
                return new List<OccCPoint>();
            }
            return new List<OccCPoint>();
        }

        /// <summary>
        /// Gets the neighbour points that connected to a leading part endnode.
        /// </summary>
        /// <param name="lpEndNode">A leading part endnode</param>
        /// <returns></returns>
        public static IEnumerable<OccCLeadingPartEndNode> CpointGetNeighbourPointsByLeadingPart(
            OccCLeadingPartEndNode lpEndNode)
        {
            // The result includes the given end node itself, as one of the leading part's end
            // nodes.
            return lpEndNode.LeadingPart.GetEndNodes();
        }

        public static IEnumerable<OccCControlPath> CpointGetAllControlPaths(OccCPoint cpoint)
        {
            var idComparer = new OccurrenceIDComparer();
            // The ID comparer makes the union below treat occurrences with equal IDs as one path.
            HashSet<OccCControlPath> associatedCpaths = CpointGetControlPaths(cpoint).EmptyIfNull().ToHashSet(idComparer);
            // For a point with a connectable object, the wire paths on the object's pins are
            // added to the relation-based set gathered above.
            if (cpoint.HasConnectableObject)
            {
                List<OccCControlPath> supplementaryCpaths = new List<OccCControlPath>();
                // Connectors use all pins, including those included by passing true. Assembly
                // symbols take one of two separate branches below.
                if (!cpoint.ConnectableObject.IsAssemblySymbol)
                    supplementaryCpaths = GetControlPathsForPointOfConnector(cpoint);
                else
                {
                    // A super pin collects the wires of its virtual pins together with its own.
                    if (cpoint is OccCPin pin && pin.IsSuperPin)
                        supplementaryCpaths = GetControlPathsForSuperPinOfAssembly(pin);
                    else
                        supplementaryCpaths = GetControlPathsForControlPointOfAssemblySymbol(cpoint);
                }

                associatedCpaths.UnionWith(supplementaryCpaths);
                return associatedCpaths;
            }

            // Special components add the wires of their pins to the relation-based paths, with
            // duplicates removed by ID.
            if (cpoint is OccCSpecialComponentBase oUserBendablecConnectable)
            {
                HashSet<OccCControlPath> supplementaryCpaths = oUserBendablecConnectable.GetPins(true)
                                                                                        .SelectMany(pin => pin.ConnectedControlPaths.OfType<IOccCWire>())
                                                                                        .Cast<OccCControlPath>()
                                                                                        .ToHashSet(idComparer);
                associatedCpaths.UnionWith(supplementaryCpaths);
            }
            return associatedCpaths;
        }

        private static List<OccCControlPath> GetControlPathsForPointOfConnector(OccCPoint point)
        {
            return point.ConnectableObject.GetPins(true)
                        .SelectMany(pin => pin.ConnectedControlPaths.OfType<IOccCWire>())
                        .OfType<OccCControlPath>()
                        .ToList();
        }

        private static List<OccCControlPath> GetControlPathsForControlPointOfAssemblySymbol(OccCPoint point)
        {
            // Virtual pins are skipped here, so only wires on real pins of the symbol count.
            return point.ConnectableObject.GetPins(false)
                        .Where(pin => !pin.IsVirtualPin)
                        .SelectMany(pin => pin.ConnectedControlPaths.OfType<IOccCWire>())
                        .OfType<OccCControlPath>()
                        .ToList();
        }

        private static List<OccCControlPath> GetControlPathsForSuperPinOfAssembly(OccCPin pin)
        {
            // Union removes wires reached both through a virtual pin and directly.
            return pin.VirtualPins
                      .SelectMany(pl => pl.ConnectedControlPaths.OfType<IOccCWire>())
                      .Union(pin.ConnectedControlPaths.OfType<IOccCWire>())
                      .Select(w => w as OccCControlPath)
                      .ToList();
        }

        /// <summary>
        /// Returns the control paths that have the point as a control point, as listed in the organizer relations.
        /// If there are no control paths returns an empty list.
        /// If the data is not organized returns null.
        /// </summary>
        /// <param name="cpoint">Point to be queried</param>
        /// <returns>List of control paths, empty list or null.</returns>
        public static IEnumerable<OccCControlPath> CpointGetControlPaths(this OccCPoint cpoint)
        {
            // ConnectableObject is a CPoint too
            if ((cpoint != null) && (cpoint.ParentOrganizer != null))
            {
                // ToList takes a snapshot, so later changes to the relations do not show in the
                // returned list.
                return cpoint.ParentOrganizer
                             .GetMasterOccs(cpoint, RelationType.CPathContent)
                             .Where(occ => occ is OccCControlPath)
                             .Cast<OccCControlPath>()
                             .ToList();
            }
            return null;
        }

        /// <summary>
        /// Returns the segments that have the point as a control point, as listed in the organizer relations.
        /// If there are no segments or the data is not organized returns an empty list.
        /// </summary>
        /// <param name="Cpoint">Point to be queried</param>
        /// <returns>List of segments or empty list.</returns>
        public static IEnumerable<OccCSegment> CpointGetSegments(OccCPoint Cpoint)
        {
            if ((Cpoint != null) && (Cpoint.ParentOrganizer != null))
            {
                // Only segment masters are returned. Other control paths that list the point are
                // filtered out.
                return Cpoint.ParentOrganizer
                             .GetMasterOccs(Cpoint, RelationType.SegmentToPoint)
                             .Where(Master => Master is OccCSegment)
                             .Cast<OccCSegment>()
                             .ToList();
            }
            return new List<OccCSegment>();
        }
    }
}
