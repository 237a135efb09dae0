/*
 * Finds the end control points of a control path, lists the path's control points in order, and
 * pushes positions, radii and interpolation settings into the cylinder renderables looked up
 * through RenderableConfig. Most members go through Indexer, which maps a control point ID to
 * (cylinder ID, index in that cylinder) pairs and a cylinder ID back to its point IDs. Parent and
 * child links come from the organizer's master/slave relations, so results reflect the relation
 * graph as it is when the call is made. The walk from one end to the other uses GetEndingPoints,
 * GetPointsBetween and GetMatchingEndPoint. It jumps through parent bundles whenever a point is
 * not indexed by this path. Geometry updates from registered renderables are forwarded to ties,
 * dimensions and slave orientations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Lists;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer {
    #region Slected Abstract Class
    public abstract partial class OccControlPath: BaseMultiGraphOcc, IControlPath {

        #region Free points handling buckets

        /// <summary>
        /// Returns the OutT bundles that are masters of cp in the path's parent organizer and are
        /// also parent bundles of the path. With onlyValid set, relations whose IsValid is false
        /// are dropped before they are resolved to occurrences. The hash set keeps the membership
        /// test cheap for each candidate.
        /// </summary>
        public static IEnumerable<OutT> GetParentIBundlesFromPoint<OutT>(OccControlPath path, OccControlPoint cp, bool onlyValid = false) {
            var sourceOrganizer = path.ParentOrganizer;

            var children = path.GetParentIBundles<OutT>().ToHashSet();

            var ret = sourceOrganizer.GetMasterRelationsOcc(cp.ID, false)
                                     .Where(rel => !onlyValid || rel.IsValid)
                                     .Select(sourceOrganizer.GetOccurrenceByRel)
                                     .OfType<OutT>()
                                     .WhereNotNull()
                                     .Where(children.Contains)
                                     .ToList();
            return ret;
        }
        #endregion //Free points handling

        #region IIControlPath implementation
        public IEnumerable<IOccBundle> GetParentChannels() {
            // Keeps masters that are bundles but neither cables nor cable subparts. The result is
            // built into a list, so later relation changes do not alter it.
            return _organizer.GetMasterOccs(this).OfType<IOccBundle>().Where(m => !(m is IOccCable) && !(m is IOccCablesSubpart)).ToList();
        }

        /// <summary>
        /// Uses the oriented control points slaved to this path. With one point, e2 is null; with
        /// two, they are ordered by GetControlPointOrder. With more, each point counts the parent
        /// bundles that also slave it. The first two points with a count of zero are not covered by
        /// any parent, and they become the ends. Special components fill whichever end is still
        /// missing.
        /// </summary>
        [Obsolete("To be removed during Bundle Overlapping - use GetEndingPoints() instead")]
        public virtual void GetRealEndPoints(out OccOrientedControlPoint e1, out OccOrientedControlPoint e2) {
            e1 = null;
            e2 = null;

            OccSpecialComponentBase special1 = null;
            OccSpecialComponentBase special2 = null;

            var orientedCps = _organizer.GetSlavedOccsIs<OccOrientedControlPoint, OccOrientedControlPoint>(this);
            if (orientedCps.Count == 1) {
                e1 = orientedCps[0];
                e2 = null;
                return;
            }
            if (orientedCps.Count == 2) {
                e1 = orientedCps[0];
                e2 = orientedCps[1];
                // The swap leaves e1 as the point that comes earlier in this path's control point
                // order.
                if (GetControlPointOrder(e1.ID) > GetControlPointOrder(e2.ID)) {
                    var tmp = e1;
                    e1 = e2;
                    e2 = tmp;
                }
                return;
            }
            var allOccCps = new Dictionary<OccOrientedControlPoint, int>();
            foreach (var ocp in orientedCps) {
                allOccCps[ocp] = 0;
                // Only the first two special components are remembered; any further ones take part
                // only through the zero-count test.
                if (ocp is OccSpecialComponentBase) {
                    if (special1 == null) {
                        special1 = (OccSpecialComponentBase)ocp;
                    }
                    else if (special2 == null) {
                        special2 = (OccSpecialComponentBase)ocp;
                    }
                }
            }
            foreach (var bundleParent in this.GetParentIBundles<BaseOccurrence>()) {
                foreach (var ocp in _organizer.GetSlavedOccsIs<OccOrientedControlPoint>(bundleParent)) {
                    if (allOccCps.ContainsKey(ocp)) {
                        // A parent that is not an OccBundle always counts. An OccBundle counts
                        // only when it is the master bundle on that point.
                        if (!(bundleParent is OccBundle) || ((OccBundle)bundleParent).IsMasterBundleOnPoint(ocp)) {
                            allOccCps[ocp]++;
                        }
                    }
                }

            }
            // The ends are taken in the dictionary's enumeration order. A third uncovered point is
            // never looked at because of the break.
            foreach (var kvp in allOccCps) {
                if (kvp.Value == 0) {
                    if (e1 == null) {
                        e1 = kvp.Key;
                    }
                    else {
                        e2 = kvp.Key;
                        break;
                    }
                }
            }
            // Fallback when no point is uncovered: a special component covered by at least one
            // parent becomes e1, and special1 is preferred over special2.
            if (e1 == null) {
                if (special1 != null && allOccCps[special1] > 0) {
                    e1 = special1;
                }
                else if (special2 != null && allOccCps[special2] > 0) {
                    e1 = special2;
                }
            }
            // If no special component was found, both specials are null, so e1 == special1 holds
            // even when e1 is null. The branch then returns with e2 still null, because special2
            // is null as well.
            if (e2 == null) {
                if (e1 == special1 || e1 == special2) { // tak mamen jedno ze zaklatniho <=> definovano (mohlo byt padavat)
                    if (e1 == special1 && special2 != null && allOccCps[special2] > 0) {
                        e2 = special2;
                        return;
                    }
                    if (e1 == special2 && special1 != null && allOccCps[special1] > 0) {
                        e2 = special1;
                        return;
                    }
                    // nemaju shodny bundle
                    return;
                }
                // Reached only when e1 is a normal point, or is null while special1 exists.
                // special1 is used here without checking its coverage count.
                if (special1 != null) {
                    // special existoval a end je validni, protoze nebylo v proslych if navraceni
                    e2 = special1;
                    return;
                }
                //special nebyl, nebo byl malroden nez jeden z norm.
                e2 = special2;
            }
        }

        public bool StartsWithCP(OccOrientedControlPoint cp) {
            return StartsWithCP(this, cp);
        }

        public static bool StartsWithCP(IControlPath path, OccOrientedControlPoint cp) {
            OccOrientedControlPoint ep1;
            OccOrientedControlPoint ep2;
            path.GetRealEndPoints(out ep1, out ep2);
            return cp == ep1 || cp == ep2;
        }

        /// <summary>
        /// Returns the other real end of path. For a path with a single end, passing that end
        /// yields null. The null return after Errors.Argument applies only if that call returns
        /// instead of throwing, and ep1.ID is read to build the message.
        /// </summary>
        public static OccOrientedControlPoint GetOppositeEP(IControlPath path, OccOrientedControlPoint ep1) {
            OccOrientedControlPoint ep11;
            OccOrientedControlPoint ep22;
            path.GetRealEndPoints(out ep11, out ep22);
            if (ep11 != ep1 && ep22 != ep1) {
                Errors.Argument("{0} is not end point of {1}", ep1.ID, path.ID);
                return null;
            }
            if (ep11 != ep1) {
                return ep11;
            }
            return ep22;
        }

        /// <summary>
        /// Splits count points between the two sides of cp, in proportion to each side's part of
        /// the cylinder holding cp, rounding half up, and returns the smallest spacing. Example:
        /// beforeCP [4, 6], afterCP [2, 8], count 5 give total 20. countBefore is (int)(6/20*5 +
        /// 0.5) = 2 and countAfter is (int)(2/20*5 + 0.5) = 1. beforeDist is 6/3 = 2 and afterDist
        /// is 2/2 = 1. Because 2 + 1 differs from count - 1, the spacing over the remaining
        /// segments is also compared.
        /// </summary>
        public float GetEqidistancedPointsDist(OccControlPoint cp, int count, float pointWidth) {
            ComputeLengthsAroundCP(cp, out var beforeCP, out var afterCP);

            var total = beforeCP.Concat(afterCP).Sum();
            int countBefore = (int)(beforeCP[beforeCP.Count - 1] / total * count + 0.5);
            int countAfter = (int)(afterCP[0] / total * count + 0.5);

            var beforeDist = beforeCP[beforeCP.Count - 1] / (countBefore + 1);
            var afterDist = afterCP[0] / (countAfter + 1);

            // When exactly count - 1 points fit on cp's own cylinder, the remaining segments
            // impose no limit, so double.MaxValue is used.
            var distUsed = countBefore + countAfter != count - 1 ? beforeCP.Skip(0, 1).Concat(afterCP.Skip(1)).Sum() / (count - countBefore - countAfter + 1) : double.MaxValue;
            // A near-zero spacing over the other segments would shrink the result to nothing, so
            // it is treated as no limit.
            if (distUsed < 1e-5f) distUsed = double.MaxValue;
            return (float)(beforeDist < afterDist ? (beforeDist < distUsed ? beforeDist : distUsed) : (afterDist < distUsed ? afterDist : distUsed));
        }

        /// <summary>
        /// Builds two lists of lengths. beforeCP holds the full lengths of earlier cylinders, then
        /// the distance from the start of cp's cylinder to cp. afterCP holds the distance from cp
        /// to the end of that cylinder, then the full lengths of later cylinders. Only the first
        /// cylinder entry for cp is used.
        /// </summary>
        private void ComputeLengthsAroundCP(OccControlPoint cp, out List<double> beforeCP, out List<double> afterCP) {
            var cylinders = GetCylindersSorted().ToList();
            var thisCP = Indexer.GetCylsOfPoint(cp.ID, true).FirstOrDefault();
            var idx = cylinders.IndexOf(thisCP.Key);
            // When cp has no cylinder, thisCP.Key is null and IndexOf gives -1. The loops below
            // then index with -1.
            RedPillMod.Assert(idx >= 0, "jane.doe", "GetEqidistancedPointsDist: Point is missing path.");

            beforeCP = new List<double>();
            afterCP = new List<double>();
            R3DPolycylinderInterpolated cyl;
            for (int i = 0; i < idx; i++) {
                cyl = RenderableConfig.Find(cylinders[i]) as R3DPolycylinderInterpolated;
                beforeCP.Add(cyl.Length);
            }
            cyl = RenderableConfig.Find(cylinders[idx]) as R3DPolycylinderInterpolated;
            beforeCP.Add(cyl.GetPointDistance(0, thisCP.Value));
            afterCP.Add(cyl.GetPointDistance(thisCP.Value, cyl.Count - 1));
            for (int i = idx + 1; i < cylinders.Count; i++) {
                cyl = RenderableConfig.Find(cylinders[i]) as R3DPolycylinderInterpolated;
                afterCP.Add(cyl.Length);
            }
        }

        /// <summary>
        /// Yields lazily, depth first: each master bundle or cable, then, if it is itself a control
        /// path, that path's own highlight bundles. A bundle reachable along two routes is yielded
        /// once for each route.
        /// </summary>
        public IEnumerable<BaseOccurrence> GetAllHighlightBundles() {
            foreach (var parent in _organizer.GetMasterOccsIs<IOccBundle>(this).Cast<BaseOccurrence>().Concat(_organizer.GetMasterOccsIs<OccCable>(this))) {
                yield return parent;
                if (parent is OccControlPath occControlPath) {
                    foreach (var bb in occControlPath.GetAllHighlightBundles()) {
                        yield return bb;
                    }
                }
            }
        }

        public virtual IEnumerable<BaseOccurrence> GetAllCrossingBundles() {
            List<BaseOccurrence> l = new List<BaseOccurrence>();
            innerGetAllBundles(this, l);
            return l;

        }

        /// <summary>
        /// Collects bundle masters recursively into l in pre-order, so a parent is added before its
        /// own parents.
        /// </summary>
        private void innerGetAllBundles(BaseOccurrence cp, List<BaseOccurrence> l) {
            foreach (BaseOccurrence o in _organizer.GetMasterOccsIs<IOccBundle>(cp)) {
                l.Add(o);
                innerGetAllBundles(o, l);
            }
        }


        public List<OccControlPath> GetBundleContent() {
            return GetBundleContentIntern(this);
        }
        #endregion
        #region Path indexation

        /// <summary>
        /// For cables returns TopEntity instant path, for rest just path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static OccControlPath GetForRouting_RelationPath(OccControlPath path) {
            // A cable subpart graph that is the top entity routes relations through its top cable.
            // The as cast gives null if that cable is not a control path.
            if (path is OccCablesSubpartGraph subpartGraph && subpartGraph.IsTopEntity()) {
                return subpartGraph.GetTopCable() as OccControlPath;
            }
            return path;
        }

        /// <summary>
        /// For forking cable returns original cable path, for rest just path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static OccControlPath GetForRouting_CylinderHolder(OccControlPath path) {
            if (path is OccCableForked occCableForked) {
                return occCableForked.GetTopCableEntity() as OccControlPath;
            }
            return path;
        }


        public virtual void SwapIndexerIDs(string ptFromID, string ptToID) {
            Indexer.SwapCPID(ptFromID, ptToID);
        }


        /// <summary>
        /// Skips the call when cp is null or not on this path. Every bend-checking cylinder holding
        /// cp gets the new vertex position: op.Coordinates if valid, otherwise cp.Center. The
        /// radius is -1 when cp should intersect this path, otherwise InterpolationRadius. The
        /// orientation only matters at a cylinder's last vertex.
        /// </summary>
        public void UpdatePositionFromCP(OccControlPoint cp, OrientedPoint op) {
            if (cp == null || !HasControlPoint(cp.ID))
                return;
            R3DPolycylinderBendChecking cyl;
            foreach (var keyValuePair in Indexer.GetCylsOfPoint(cp.ID, false)) {
                cyl = RenderableConfig.Find(keyValuePair.Key) as R3DPolycylinderBendChecking;
                if (cyl != null) {
                    cyl[keyValuePair.Value] = op.Coordinates.IsValid() ? op.Coordinates : cp.Center;
                    cyl.SetRadiusAtPoint(keyValuePair.Value, cp.ShouldIntersectPoint(this) ? -1f : InterpolationRadius);
                    // A zero or invalid direction becomes Vector3.Invalid, so the end-vector
                    // branch below clears EndVector instead of using it.
                    Vector3 vectorToSet = op.Orientation.Direction.IsValid() && !op.Orientation.Direction.AllCloseToZero() ? op.Orientation.Direction : Vector3.Invalid;
                    if (keyValuePair.Value == cyl.Count - 1) {
                        // for ending point we need to inverse the direction
                        if (vectorToSet.IsValid()) {
                            // The direction is normalized and negated because EndVector points
                            // back into the cylinder from its last vertex. The radius there is
                            // reset to -1 even if it was just set to InterpolationRadius.
                            vectorToSet.Normalize();
                            cyl.EndVector = -vectorToSet;
                            cyl.SetRadiusAtPoint(keyValuePair.Value, -1);
                        }
                        else {
                            cyl.EndVector = Vector3.Zero;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Cylinder IDs are gathered by walking GetAllControlPoints, so they follow the path's
        /// point order. Distinct drops the repeats where neighbouring points share a cylinder.
        /// </summary>
        private IEnumerable<String> GetCylindersSorted() {
            var ret = from keyValuePair in GetAllControlPoints().SelectMany(cpid => Indexer.GetCylsOfPoint(cpid, true))
                      select keyValuePair.Key;
            return ret.Distinct();
        }
        /// <summary>
        /// The nearest parent bundle that is shown: a hidden parent is climbed through to its own
        /// shown parent. Null when no parent bundle is shown.
        /// </summary>
        public IOccBundle GetOpenVisibleParent() {
            // Parents are tried in enumeration order, and the first one that is visible, or that
            // leads to a visible ancestor, decides the result.
            foreach (var parent in GetParentIBundles<IOccBundle>()) {
                if (parent is BaseGraphOcc graphParent && graphParent.Visible)
                    return parent;
                if (parent is OccControlPath parentPath && parentPath.GetOpenVisibleParent() is IOccBundle upper)
                    return upper;
            }
            return null;
        }

        #region The points are on the way between 

        /// <summary>
        /// True at once when VisiblePartsPoints holds the pair in exactly this order, point1 then
        /// point2. Otherwise the path is hidden between the points if any parent bundle in the same
        /// cable unit spans them in allCpointsIDs. Example: with allCpointsIDs A, B, C, D, E and a
        /// bundle running from A to D (indexes 0 and 3), B and C (1 and 2) fall inside, so the
        /// result is false.
        /// </summary>
        public bool IsVisibleBetween(OccControlPoint point1, OccControlPoint point2, List<string> allCpointsIDs) {
            if (VisiblePartsPoints.Any(ip1ip2 => ip1ip2.Item1.ID == point1.ID && ip1ip2.Item2.ID == point2.ID)) {
                // Some parts of the path is visible between 2 IDs, so the CPs are OK
                return true;
            }
            
            // Helper method to convert source index to destination index
            int transIndex ( int sourceIndex, string pointId ) {
                var sourceOrganizer = GetParentCableUnit();
                var targetOrganizer = ProjectCore.Extensions.GetParentCableUnit(this.GetOpenVisibleParent());

                int destIndex = allCpointsIDs.IndexOf(pointId);

                if(sourceOrganizer != null && sourceOrganizer.ID != targetOrganizer?.ID) {
                    //searching leading point of free end including this free end
                    bool IsFreePoint ( string pId ) {
                        return sourceOrganizer.GetOccurrence(pId).IsPlacedFreePoint();
                    }
                    string DiveIn ( string pId ) {
                        var item = sourceOrganizer.GetSlavedContent(sourceOrganizer.GetOccurrence(pId)).FirstOrDefault(IsFreePoint);
                        if(item == null)
                            return pId;
                        else
                            return DiveIn(item);
                    }
                    pointId = DiveIn(pointId);
                    destIndex = allCpointsIDs.IndexOf(pointId);
                }

                return destIndex;
            }

            var idx1 = allCpointsIDs.IndexOf(point1.ID);
            var idx2 = allCpointsIDs.IndexOf(point2.ID);

            // When this path has no cable unit, only parent bundles that also have none pass the
            // filter below.
            var myParentId = GetParentCableUnit()?.ID;
            foreach (var parentIBundle in this.GetParentIBundles<IOccBundle>()) {
                // this is here just because OCE is calling IsVisible in a weird way and J_CableUnit is not filled
                var cableUnit = parentIBundle.GetParentCableUnit();
                if (cableUnit?.ID != myParentId) continue;

                var glp2 = parentIBundle.GetAllControlPoints();
                // First and Last throw when the bundle returns no control points.
                var idxbun1 = allCpointsIDs.IndexOf(glp2.First());
                idxbun1 = transIndex(idxbun1, glp2.First());

                var idxbun2 = allCpointsIDs.IndexOf(glp2.Last());
                idxbun2 = transIndex(idxbun2, glp2.Last());

                // Only idx1 is checked against the lower bound and idx2 against the upper bound,
                // so the result depends on the order in which the two points are passed.
                if (idx1 >= Math.Min(idxbun1, idxbun2) && idx2 <= Math.Max(idxbun1, idxbun2)) {
                    return false;
                }
            }
            return true;
        }
        #endregion

        public virtual List<String> GetAllControlPoints() {
            return GetAllControlPointsInner();
        }

        /// <summary>
        /// Lists the control points between the ends reported by GetEndingPoints.
        /// </summary>
        internal List<String> GetAllControlPointsInner() {
            IControlPathExtension.GetEndingPoints<OccOrientedControlPoint>(this, out var ep1, out var ep2);
            return GetPointsBetween(ep1, ep2);
        }
        /// <summary>
        /// Returns list of CPs using between 2 CPs
        /// </summary>
        /// <param name="ep1"></param>
        /// <param name="ep2"></param>
        /// <returns></returns>
        public List<String> GetPointsBetween(OccControlPoint ep1, OccControlPoint ep2) {
            // Starting at ep1, each step either jumps through a parent bundle or appends the
            // points of the first cylinder holding cp. The step after an appended block continues
            // from the block's last point. The walk stops when cp reaches ep2 or becomes null, and
            // the result is empty when ep1 and ep2 are the same point or either is null. closeList
            // stops a bundle from being jumped through twice.
            OccControlPoint cp;
            List<String> lRetCollOrientedControlPointsBetween = new List<string>();
            Dictionary<String, int> path;
            List<BaseOccurrence> closeList = new List<BaseOccurrence>();

            cp = ep1;
            while (cp != null && ep2 != null && cp.ID != ep2.ID) {
                int count = lRetCollOrientedControlPointsBetween.Count;
                // A point not indexed by this path lies on a parent bundle, so the walk continues
                // from that bundle's opposite end.
                if (!Indexer.ContainsPoint(cp.ID)) {
                    cp = GetMatchingEndPoint(cp, ref closeList);
                    continue;
                }
                //  Vypocet cesty z cylindru
                path = GetCylinderPath(GetFirstPair(Indexer.GetCylsOfPoint(cp.ID, true)).Key, true);
                lRetCollOrientedControlPointsBetween.AddRange(path.Keys);
                //  Redukce prebytecnych cest

                if (path.ContainsKey(cp.ID)) {
                    // The appended block is rewritten so cp's end comes first. If cp is at index 0
                    // the points keep their index order; otherwise the order is reversed. Example:
                    // path P0:0, P1:1, P2:2 with cp = P2 writes P2, P1, P0 into slots count,
                    // count+1, count+2.
                    if (path[cp.ID] == 0) {
                        foreach (var kvp in path) {
                            lRetCollOrientedControlPointsBetween[kvp.Value + count] = kvp.Key;
                        }
                    }
                    else {
                        foreach (var kvp in path) {
                            lRetCollOrientedControlPointsBetween[path.Count - kvp.Value - 1 + count] = kvp.Key;
                        }
                    }
                }
                cp = GetMatchingEndPoint(SelfControler<BaseOccurrence>.FindInstance(lRetCollOrientedControlPointsBetween[lRetCollOrientedControlPointsBetween.Count - 1]) as OccControlPoint, ref closeList);
            }
            return lRetCollOrientedControlPointsBetween;
        }

        /// <summary>
        /// Candidates are cp's leading paths, when cp is an OccEndPointLeadingPart, and the control
        /// paths that are masters of cp. The first parent bundle of this path that is a candidate
        /// and not yet in closeList is chosen and recorded. The method returns its real end
        /// opposite cp, or null if no candidate is found or the chosen one is not an IOccBundle.
        /// </summary>
        private OccOrientedControlPoint GetMatchingEndPoint(OccControlPoint cp, ref List<BaseOccurrence> closeList) {
            BaseOccurrence newevka = null;
            List<BaseOccurrence> lJustBundles = new List<BaseOccurrence>();
            var lBundleParents = new List<BaseOccurrence>();
            if (cp is OccEndPointLeadingPart) {
                foreach (var v in (cp as OccEndPointLeadingPart).GetLeadingPaths()) {
                    lJustBundles.Add(v);
                }
            }
            foreach (var b in _organizer.GetMasterOccsIs<OccControlPath>(cp)) {
                lJustBundles.Add(b);
            }
            foreach (var b in this.GetParentIBundles<BaseOccurrence>()) {
                lBundleParents.Add(b);
            }

            foreach (var b in lBundleParents) {
                if (lJustBundles.Contains(b) && !closeList.Contains(b)) {
                    newevka = b;
                    break;
                }
            }
            if (newevka == null) {
                return null;
            }
            if (newevka is IOccBundle) {
                OccOrientedControlPoint ep1;
                OccOrientedControlPoint ep2;
                ((IControlPath)newevka).GetRealEndPoints(out ep1, out ep2);
                closeList.Add(newevka);
                if (ep1.ID == cp.ID) {
                    return ep2;
                }
                return ep1;
            }
            return null;
        }

        public OccControlPoint GetOpositePointOnSameCylinder(OccControlPoint controlPoint) {
            // Only the first cylinder entry is used, because the loop returns on its first pass. A
            // point at index 0 maps to the cylinder's last point, and any other index maps to its
            // first point. The result is null when the point has no cylinder.
            foreach (var pair in Indexer.GetCylsOfPoint(controlPoint.ID, false)) {
                var pointsOfLine = Indexer.GetPointsOfCyl(pair.Key, false);
                return SelfControler<BaseOccurrence>.FindInstance(pointsOfLine[pair.Value == 0 ? pointsOfLine.Count - 1 : 0]) as OccControlPoint;
            }
            return null;
        }
        #endregion //path indexation


        #region Intepolation alg

        #region protected algortihm properties and methods

        /// <summary>
        /// A new PathInterpolationAlgorithm object is built on every read, so changing it does not
        /// change the path.
        /// </summary>
        public PathInterpolationAlgorithm PathInterpolationAlgUI => new PathInterpolationAlgorithm(Algorithm, PathInterpolationRadius_VH);
        private void SetInterpolationAlg(PathInterpolationAlg alg, bool whilePlacing) {
            // Setting the same algorithm again does nothing, unless whilePlacing forces it to be
            // applied again.
            if (_algorithm == alg && !whilePlacing)
                return;
            _algorithm = alg;
            // When switching to Bundle with a radius within 1e-5 of zero, the default bend radius
            // is set first, so cylinders are never switched with a zero radius.
            if (alg == PathInterpolationAlg.Bundle && InterpolationRadius.IsCloseToZero(1e-05f)) {
                InterpolationRadius = DefaultInterpBendRadius;
            }
            // Without loaded graphics only the fields change. The cylinders take the algorithm
            // when this method is next called with graphics present.
            if (GraphicLoaded) {
                foreach (var c3DpolycylinderInterpolated in GetCylindersForInterpolationAlg()) {
                    c3DpolycylinderInterpolated.ChangeInterpolationAlgorithm(alg, InterpolationRadius, whilePlacing);
                }
            }
        }
        #endregion //protected algortihm properties and methods

        // Occ overrides, cables which does not impelent the IRadiusInterpolable, may override this method to return nothing
        internal virtual IEnumerable<R3DPolycylinderInterpolated> GetCylindersForInterpolationAlg() {
            return GetSpecialRenderables().OfType<R3DPolycylinderInterpolated>();
        }


        public void SetInterpolationAlgorithm(PathInterpolationAlgorithm alg, bool whilePlacing) {
            PathInterpolationRadius_VH = alg.PathInterpolationRadius_VH;
            SetInterpolationAlg(alg.Algorithm, whilePlacing);
        }

        public virtual float DefaultInterpBendRadius {
            get {
                return MinBendRadiusLen;
            }
        }

        /// <summary>
        /// Both radius getters read from the first cylinder holding the point and differ only in
        /// the flag passed to GetRadiusAtPoint. A point not held by a bend-checking cylinder makes
        /// the as cast null.
        /// </summary>
        public float GetRadiusAtPoint(string cpID) {
            var cyl = GetFirstPair(Indexer.GetCylsOfPoint(cpID, true));
            return (RenderableConfig.Find(cyl.Key) as R3DPolycylinderBendChecking).GetRadiusAtPoint(cyl.Value, false);
        }
        public float GetRadiusAtPointReal(string cpID) {
            var cyl = GetFirstPair(Indexer.GetCylsOfPoint(cpID, true));
            return (RenderableConfig.Find(cyl.Key) as R3DPolycylinderBendChecking).GetRadiusAtPoint(cyl.Value, true);
        }
        public void SetRadiusAtPoint(OccControlPoint point) {
            SetRadiusAtPoint(point.ID, InterpolationRadius);
        }

        /// <summary>
        /// A point at either end of a cylinder always gets -1, whatever value is passed; only
        /// interior points take value. Example: in a five-point cylinder, indexes 0 and 4 get -1
        /// and index 2 gets value.
        /// </summary>
        public void SetRadiusAtPoint(string cpID, float value) {
            foreach (var cylInfo in Indexer.GetCylsOfPoint(cpID, true)) {
                var cyl = RenderableConfig.Find(cylInfo.Key) as R3DPolycylinderBendChecking;
                if (cyl != null) {
                    var idx = cylInfo.Value;
                    if (idx == 0 || idx == Indexer.GetPointsOfCyl(cyl.ID, true).Count - 1) {
                        cyl.SetRadiusAtPoint(idx, -1); // Obouky fixne Hard
                    }
                    else {
                        cyl.SetRadiusAtPoint(idx, value); // Obouky uzivatelsky setable SD
                    }
                }
            }
        }


        public PathInterpolationAlg GetAlgorithmByOrganizer() {
            return GetAlgorithmByOrganizer(_organizer);
        }

        public static PathInterpolationAlg GetAlgorithmByOrganizer(FlexBaseOrganizer org) {
            // The designer settings apply only when the organizer is a FlexDesigner running in the
            // Designer environment. A null organizer or any other case gives Native.
            if (org != null && org.IsRuntimeEnvironment(CmdRunEnv.Designer) && org is FlexDesigner) {
                return ((FlexDesigner)org).Settings.PathInterpolationAlg;
            }
            return PathInterpolationAlg.Native;
        }
        #endregion  //interpolation algorithm



        #region Special renderable registration
        public override void AddSpecialRenderable(IRenderable br) {
            // The handler is attached before the base registers the renderable and detached before
            // the base removes it, so RenderableAfterUpdate receives updates exactly while the
            // renderable is registered.
            GeometryUpdatedHandlerAttach(br);
            base.AddSpecialRenderable(br);
        }

        public override void RemoveSpecialRenderable(IRenderable br) {
            GeometryUpdatedHandlerDettach(br);
            base.RemoveSpecialRenderable(br);
        }

        #endregion // Special renderable registration

        protected override void RenderableAfterUpdate(object sender, EventArgs e) {
            // Senders that are not bend-checking cylinders pass a null cylinder ID to the three
            // updates below, which then run before the base handling.
            string cylinderId = sender is R3DPolycylinderBendChecking ? ((R3DPolycylinderBendChecking)sender).ID : null;
            UpdateTies(cylinderId);
            UpdateDimensions(cylinderId);
            UpdateSlaveOrientations(cylinderId);
            base.RenderableAfterUpdate(sender, e);
        }

        public void UpdateTie(OccTie tie) {
            if (tie == null)
                return;
            // The tie's own ID is used as the control point on this path, and the tie is given the
            // interpolated points within half its width on each side of that point.
            tie.UpdateRndPathPoints(GetInterpolatedPointsAroundCP(tie.ID, tie.Width));
            tie.UpdateRadius(true);
         }

        /// <summary>
        /// Returns nothing when the point has no cylinder or its first cylinder is not
        /// interpolated. A cylinder with Count vertices yields Count - 1 segments of interpolated
        /// points, and the point's index in that cylinder selects where the split happens.
        /// </summary>
        private IEnumerable<IPoint3> GetInterpolatedPointsAroundCP(string cpID, float length) {
            var cyls = Indexer.GetCylsOfPoint(cpID, true);
            if (cyls.Count == 0) {
                return Enumerable.Empty<IPoint3>();
            }
            var cyl = RenderableConfig.Find(cyls.FirstOrDefault().Key) as R3DPolycylinderInterpolated;
            if (cyl == null) {
                return Enumerable.Empty<IPoint3>();
            }
            var pointIdx = cyls.FirstOrDefault().Value;
            var half = 0.5f * length;
            var segments = new List<List<IPoint3>>();
            for (int i = 0; i < cyl.Count - 1; i++) {
                segments.Add(new List<IPoint3>(cyl.GetInterpolatedPoints(i).Cast<IPoint3>()));
            }
            return GetInterpolatedPoints(segments, pointIdx, half);
        }

        /// <summary>
        /// The first point after the split is shared by both sides, so it is prepended to the
        /// before side. Each side is passed through GetPointsByDistance with d, the before side is
        /// reversed so the result runs in path order, and Distinct removes the shared point that
        /// appears twice. The result is empty when there is no after side.
        /// </summary>
        public static IEnumerable<IPoint3> GetInterpolatedPoints(List<List<IPoint3>> segments, int index, float d) {
            var before = GetInterpolatedPoints(segments, index, d, false);
            var after = GetInterpolatedPoints(segments, index, d, true);
            var dupPoint = after.FirstOrDefault();
            if (dupPoint == null) {
                return new IPoint3[0];
            }
            return before.Prepend(dupPoint).GetPointsByDistance(d).Reverse().ConcatPointList(after.GetPointsByDistance(d)).Distinct();
        }
    }
}
#endregion
