using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using static QUADATO.Harness.Common.Extensions.StringExtension;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Represents a controlpath.
    /// </summary>
    public abstract partial class OccControlPath : BaseMultiGraphOcc, IControlPath
    {
        /// <summary>
        /// TRUE if OccControlPath is bundled.
        /// </summary>
        public bool IsBundled
        {
            get
            {
                return _organizer.GetMasterOccsFirst(this, typeof(OccBundle)) != null;
            }
        }

        /// <summary>
        /// Checks if the control path has a relation to an occurrences of type OccCableAH.
        /// </summary>
        public bool IsInCableAH
        {
            get
            {
                return _organizer.GetMasterOccsFirst(this, typeof(OccCableAH)) != null;
            }
        }

        /// <summary>
        /// Checks if the control path has a relation to an occurrences of type OccVirtualLeadingPath.
        /// </summary>
        public bool IsInLeadingPath
        {
            get
            {
                return _organizer.GetMasterOccsFirst(this, typeof(OccVirtualLeadingPath)) != null;
            }
        }


        /// <summary>
        /// Returns the length between control points for the given parameters.
        /// </summary>
        /// <param name="cp1"></param>
        /// <param name="cp2"></param>
        /// <returns></returns>
        public float GetLengthBetweenControlPointsRaw(OccControlPoint cp1, OccControlPoint cp2)
        {
            if (cp1 == null || cp2 == null)
            {
                return 0.0f;
            }

            return GetLengthBetweenControlPointsRaw(cp1.ID, cp2.ID);
        }

        /// <summary>
        /// Returns the length between control points for the given parameters.
        /// </summary>
        /// <param name="cp1"></param>
        /// <param name="cp2"></param>
        /// <returns></returns>
        public float GetLengthBetweenControlPointsRaw(string cp1, string cp2)
        {
            if (cp1 == cp2)
            {
                return 0.0f;
            }

            // Only the first cylinder that holds each point is used. If a point lies on several
            // cylinders, a shared cylinder that is not listed first on both sides gives 0.
            var cp1CylInfo = GetFirstPair(Indexer.GetCylsOfPoint(cp1, true));
            var cp2CylInfo = GetFirstPair(Indexer.GetCylsOfPoint(cp2, true));


            // if points on different cylinders, not possible to compute
            if (cp1CylInfo.Key != cp2CylInfo.Key || string.IsNullOrEmpty(cp1CylInfo.Key))
            {
                return 0.0f;
            }
            var rPointCyl = RenderableConfig.Find(cp1CylInfo.Key) as R3DPolycylinderBendChecking;

            // The distance is the raw distance along the polycylinder between the two point
            // indexes, with no add-on length.
            return rPointCyl?.GetPointDistance(cp1CylInfo.Value, cp2CylInfo.Value) ?? 0.0f;
        }

        /// <summary>
        /// Gets the length between two control points that are on path. Overriden in subclasses.
        /// </summary>
        /// <param name="cp1ID"></param>
        /// <param name="cp2ID"></param>
        /// <returns></returns>
        public virtual float GetLengthBetweenControlPointsReal(string cp1ID, string cp2ID)
        {
            return this.GetLengthBetweenControlPointsReal_withoutAddOn(cp1ID, cp2ID);
        }

        public virtual float GetLengthBetweenControlPointsRealForCableDrawing(string cp1ID, string cp2ID, LengthEvaluationCache evaluationCache)
        {
            // decide if graph is currently used
            var forked = this as OccCableForked;
            // A forked cable hands the whole computation to its top insulator graph if it has one,
            // and otherwise to its top twist graph. The rest of this method then runs on that
            // graph.
            if (forked is not null)
            {
                var insulator = forked.GetTopInsulator() as OccCablesInsulatorGraph;
                if (insulator is not null)
                {
                    return insulator.GetLengthBetweenControlPointsRealForCableDrawing(cp1ID, cp2ID, evaluationCache);
                }

                var cableTwist = forked.GetTopCableTwist() as OccCablesTwistGraph;
                if (cableTwist is not null)
                {
                    return cableTwist.GetLengthBetweenControlPointsRealForCableDrawing(cp1ID, cp2ID, evaluationCache);
                }
            }

            // look if control points are part of path
            var cps = this.GetAllControlPoints();
            // At least two control points are needed to form a segment.
            if (cps.Count < 2)
            {
                return float.NaN;
            }

            int i1 = cps.IndexOf(cp1ID);
            int i2 = cps.IndexOf(cp2ID);

            // if both control points of cylinder of path
            if (i1 >= 0 && i2 >= 0)
            {
                // try to compute lengths for all
                var length = this.GetLengthBetweenControlPointsReal(cp1ID, cp2ID);

                // if path has length then accept it
                // the distance should been be fully covered by bundles
                if (length > 0f)
                {
                    return length;
                }
            }
            else
            {
                // if distance is computed from bundle for given control point then accept it
                var length = this.GetLengthFromBundle(cp1ID, cp2ID);
                if (!length.IsNaN())
                {
                    return length;
                }
            }

            // if not accepted yet, try to compute length from cache
            float lengthFromCache = this.GetLenFromCache(cp1ID, cp2ID);
            if (lengthFromCache.IsValid())
            {
                return lengthFromCache;
            }

            // shift point toward point of interest
            if (i1 < 0 || i2 < 0 || Math.Abs(i1 - i2) > 1)
            {
                var designer = this.ParentOrganizer as FlexDesigner;
                var casted = cps.Select(id => SelfControler<BaseOccurrence>.FindInstance(id)).Cast<OccControlPoint>();
                var pointsWide = casted.WhereNotNull();

                List<OccControlPoint> pathPoints = pointsWide.ToList();
                // If any ID does not resolve to an OccControlPoint, the list would no longer line
                // up index for index with cps, so 0 is returned. The designer path search below
                // also needs every point to be resolved.
                if (pathPoints.Count != cps.Count)
                {
                    return 0.0f;
                }
                List<OccControlPoint> fixedPoints = new List<OccControlPoint>();
                var computedCylInfo = this.VisiblePartsIDs.ToList();

                // Walks consecutive point pairs and rebuilds the list in fixedPoints. When point i
                // is a key in VisiblePartsIDs, the pair i and i+1 is copied as it is and i moves
                // on by one. Otherwise FindPath supplies the points between them. The loop ends
                // before the last index, because each step reads i+1.
                for (int i = 0; i < cps.Count - 1;)
                {
                    if (computedCylInfo.Any(tpl => pathPoints[i].ID == tpl.Item1))
                    {
                        fixedPoints.Add(pathPoints[i++]);
                        fixedPoints.Add(pathPoints[i]);
                        continue;
                    }

                    // FindPath goes from pathPoints[i] to pathPoints[i+1] with an empty list as
                    // its third argument. Its result is added after the start point, so the start
                    // point is written only when fixedPoints does not already end with it.
                    var path = designer.FindPath(this, pathPoints[i], new List<OccControlPoint>(), new List<OccControlPoint>() { pathPoints[i + 1] }).ToList();
                    // This check stops the shared start point from being added twice. If
                    // fixedPoints does not already end with this point, the point is written and i
                    // moves on. Otherwise only i moves on, since the start point is already
                    // present.
                    if (fixedPoints.Count == 0 || fixedPoints[fixedPoints.Count - 1].ID != pathPoints[i].ID)
                    {
                        fixedPoints.Add(pathPoints[i++]);
                    }
                    else
                    {
                        i++;
                    }
                    foreach (var p in path)
                    {
                        fixedPoints.Add(p);
                    }
                }

                cps = fixedPoints.Select(pt => pt.ID).ToList();
                i1 = cps.IndexOf(cp1ID);
                i2 = cps.IndexOf(cp2ID);

                // After the rebuild either point may still be missing from the list. NaN then
                // tells the caller that no length could be computed, which is different from a
                // real length of 0.
                if (i1 < 0 || i2 < 0)
                {
                    return float.NaN;
                }
            }

            // process length summation part by part with possibility to reject invalid parts and to fix it
            var sum = 0.0f;
            // Points are summed in index order whichever argument came first, so A to B and B to A
            // give the same total. For example, i1=4 and i2=1 sum the segments 1-2, 2-3 and 3-4.
            int start = Math.Min(i1, i2);
            int delta = Math.Max(i1, i2);
            for (int i = start; i < delta; i++)
            {
                var length = GetLengthBetweenControlPointsReal(cps[i], cps[i + 1]);

                // check length correctness
                if (!length.IsValid()
                    || (length <= 0f && evaluationCache.IsZeroLengthCorrect(cps[i], cps[i + 1]) == false))
                {
                    // try select the length by bundles - most straight forward approach
                    var p1 = cps[i];
                    var p2 = cps[i + 1];
                    var topBundles = this.GetAllParentBundles().ToList();
                    if (topBundles.Count > 0)
                    {
                        length = GetLengthByTopBundles(p1, p2, topBundles);
                    }
                    else if (this is OccCablesInsulatorGraph or OccCablesTwistGraph)
                    {
                        if (((OccCablesSubpartGraph)this).GetTopCable() is OccControlPath topCable)
                        {
                            length = topCable.GetLengthBetweenControlPointsReal(p1, p2);
                            if (length <= 0f && evaluationCache.IsZeroLengthCorrect(p1, p2) == false)
                            {
                                length = topCable.GetLengthByTopBundles(p1, p2, null);
                            }
                        }
                    }

                    // try to get length by bundles
                    if (length <= 0f && evaluationCache.IsZeroLengthCorrect(p1, p2) == false)
                    {
                        // The whole cps list is passed here, not just this segment. Whatever
                        // GetLengthByBundles returns is added as this segment's length.
                        length = this.GetLengthByBundles(cps, GetAllBundles(this), evaluationCache);
                    }
                }
                // If every fallback fails, a zero or invalid length is still added to the sum, so
                // NaN can carry through to the result.
                sum += length;
            }
            return sum;
        }

        /// <summary>
        /// Gets the distance (spatial) between two control points that are on path.
        /// </summary>
        /// <param name="cp1ID"></param>
        /// <param name="cp2ID"></param>
        /// <returns></returns>
        public float GetDistanceBetweenControlPointsReal(string cp1ID, string cp2ID)
        {
            if (string.IsNullOrEmpty(cp1ID) || string.IsNullOrEmpty(cp2ID) || cp1ID == cp2ID)
            {
                return 0.0f;
            }

            // if points on different cylinders, not possible to compute
            if (!Indexer.GetCylsOfPoint(cp1ID, true).Keys.Intersect(Indexer.GetCylsOfPoint(cp2ID, true).Keys).Any())
            {
                return 0.0f;
            }

            OccControlPoint[] cp = new OccControlPoint[]
            {
                SelfControler<BaseOccurrence>.FindInstance(cp1ID) as OccControlPoint,
                SelfControler<BaseOccurrence>.FindInstance(cp2ID) as OccControlPoint
            };

            // An invalid or unresolved centre gives 0 rather than a distance computed from bad
            // coordinates.
            if (cp[0]?.Center.IsValid() == true && cp[1]?.Center.IsValid() == true)
            {
                return Math3D.Distance(cp[0].Center, cp[1].Center);
            }

            return 0.0f;
        }

        /// <summary>
        /// Gets the length between two control points which are on path, path addon cutted from ends
        /// </summary>
        /// <param name="cp1ID"></param>
        /// <param name="cp2ID"></param>
        /// <returns></returns>
        public float GetLengthBetweenControlPointsReal_withoutAddOn(string cp1ID, string cp2ID)
        {
            if (cp1ID == cp2ID)
            {
                return 0.0f;
            }

            var sumLength = GetLengthBetweenControlPointsRaw(cp1ID, cp2ID);

            // path must have design for compute specified length
            if (this.Designer != null)
            {
                sumLength = this.ComputeGlobalAddonLength(sumLength);
            }

            return sumLength;
        }

        public IEnumerable<BaseOccurrence> GetAllOccurrences()
            => this.GetStructure();

        public float GetLengthBetweenControlPointsRealBundled(string cp1ID, string cp2ID)
        {
            KeyValuePair<string, int> cylInfoStart = this.Indexer.GetCylsOfPoint(cp1ID, true).FirstOrDefault();
            KeyValuePair<string, int> cylInfoEnd = this.Indexer.GetCylsOfPoint(cp2ID, true).FirstOrDefault();


            // When either point is on no cylinder, the length is built only from the chain of
            // parent bundles, starting at cp1.
            if (cylInfoStart.Key.IsNullOrEmpty() || cylInfoEnd.Key.IsNullOrEmpty())
            {
                return this.CollectLengths(cp1ID, cp2ID).Sum(f => f());
            }
            var pCyl = RenderableConfig.Find(cylInfoStart.Key) as R3DPolycylinderBendChecking;

            if (pCyl == null)
            {
                return 0.0f;
            }
            // When both points are on the same cylinder, a single add-on-adjusted distance is
            // enough.
            if (cylInfoStart.Key == cylInfoEnd.Key)
            {
                return this.ComputeGlobalAddonLength(pCyl.GetPointDistance(cylInfoStart.Value, cylInfoEnd.Value));
            }

            var cylCN2idsInOrder = this.Indexer.GetPointsOfCyl(cylInfoStart.Key, true);

            // Measure all distances from leading part cp position
            // there are 2 options start from first point or last point

            List<Func<float>> computeLengthPart1 = new List<Func<float>>()
            {
                () => this.ComputeGlobalAddonLength(pCyl.GetPointDistance(0, cylInfoStart.Value)) // first part from leading part cp to cylinder start
            };
            List<Func<float>> computeLengthPart2 = new List<Func<float>>()
            {
                () => this.ComputeGlobalAddonLength(pCyl.GetPointDistance(cylInfoStart.Value, pCyl.Count - 1)) // last part from leading part cp to cylinder end
            };

            computeLengthPart1.AddRange(this.CollectLengths(cylCN2idsInOrder[0], cp2ID));
            computeLengthPart2.AddRange(this.CollectLengths(cylCN2idsInOrder.Last(), cp2ID));

            if (computeLengthPart1.Count > 1)
            {
                return computeLengthPart1.Sum(f => f());
            }
            else if (computeLengthPart2.Count > 1)
            {
                return computeLengthPart2.Sum(f => f());
            }

            // When neither route reaches a bundle, the failure is reported and 0 is returned.
            RedPillMod.FailByPET($"Failed to compute length of {this.ToString()}");
            return 0.0f;
        }

        /// <summary>
        /// Builds deferred length terms along a chain of bundles from cpStartID to cpEndID.
        /// closedList is shared between the recursive calls so that no bundle is used twice, which
        /// ends the recursion.
        /// </summary>
        private IEnumerable<Func<float>> CollectLengths(string cpStartID, string cpEndID,
            List<IOccBundle> closedList = null)
        {
            closedList = closedList ?? new List<IOccBundle>();

            var parBundles = GetParentBundlesLength(cpStartID, out string cpMiddleID, closedList);
            if (parBundles.IsEmpty())
            {
                return parBundles;
            }

            KeyValuePair<string, int> cylInfoMiddle = this.Indexer.GetCylsOfPoint(cpMiddleID, true).FirstOrDefault();
            KeyValuePair<string, int> cylInfoEnd = this.Indexer.GetCylsOfPoint(cpEndID, true).FirstOrDefault();
            var pCyl = RenderableConfig.Find(cylInfoMiddle.Key) as R3DPolycylinderBendChecking;

            if (pCyl == null)
            {
                return parBundles;
            }

            // Once the bundle chain lands on cpEndID's cylinder, only the part up to cpEndID is
            // added. Otherwise the whole cylinder is added and the walk goes on from its far end.
            if (cylInfoMiddle.Key == cylInfoEnd.Key)
            {
                parBundles.Add(() => this.ComputeGlobalAddonLength(pCyl.GetPointDistance(cylInfoMiddle.Value, cylInfoEnd.Value)));
            }
            else
            {
                parBundles.Add(() => this.ComputeGlobalAddonLength((float)pCyl.Length));

                var idsInOrder = this.Indexer.GetPointsOfCyl(cylInfoMiddle.Key, true);
                // The index is mirrored to reach the opposite end of the cylinder. For example,
                // with 5 points and the middle point at index 0, the walk goes on from index 4.
                string cylCN2IDSide = idsInOrder[idsInOrder.Count - cylInfoMiddle.Value - 1];
                var bundleLen = this.CollectLengths(cylCN2IDSide, cpEndID, closedList).ToArray();
                // If any later step reaches no bundle, the whole chain is dropped, so a route that
                // is only partly joined adds nothing.
                if (bundleLen.IsNullOrEmpty())
                {
                    return Enumerable.Empty<Func<float>>();
                }

                parBundles.AddRange(bundleLen);
            }
            return parBundles;
        }

        /// <summary>
        /// Follows bundles from point to point. Each bundle adds its full length and moves the
        /// current point to its other real end. spEndID ends up as the last point reached, and it
        /// stays cpStartID when no bundle is found.
        /// </summary>
        private List<Func<float>> GetParentBundlesLength(string cpStartID, out string spEndID, List<IOccBundle> closedList)
        {
            spEndID = cpStartID;
            closedList = closedList ?? new List<IOccBundle>();

            var visitedCP = SelfControler<BaseOccurrence>.FindInstance(cpStartID) as OccControlPoint;
            // Bundles that are cable subparts are left out, and bundles already in closedList are
            // skipped. The first one that remains is taken.
            var bundle = GetParentBundlesFromPoint<IOccBundle>(this, visitedCP, true).WhereNotIsType<IOccBundle>(typeof(IOccCablesSubpart))
                .FirstOrDefault(bndl => !closedList.Contains(bndl));
            if (bundle == null)
            {
                return new List<Func<float>>(0);
            }

            bundle.GetRealEndPoints(out OccOrientedControlPoint startPoint, out OccOrientedControlPoint endPoint);
            spEndID = startPoint.ID == cpStartID ? endPoint.ID : startPoint.ID;
            var bundleLengths = new List<Func<float>>() { bundle.ComputeFullLength };

            // The bundle is marked as visited before the recursive call, so that the same bundle
            // cannot be picked again from its other end.
            closedList.Add(bundle);
            bundleLengths.AddRange(GetParentBundlesLength(spEndID, out spEndID, closedList));
            return bundleLengths;
        }

        /// <summary>
        /// Return length of addon and connection on specified point
        /// </summary>
        /// <param name="onPoint"></param>
        /// <returns></returns>
        public float GetAddOnAndConnectionLength(OccControlPoint onPoint)
        {
            return GetConnectionLengthOnPoint(onPoint) + GetAddonLengthOnPoint(onPoint);
        }

        /// <summary>
        /// Returns the addon length of the occcontrolpath's repositionables at the given orientationpoint.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public float GetAddonLengthOnPoint(OccControlPoint point)
        {
            OccNode node = OccNode.GetNode(this, point);
            if (node != null)
            {
                return node.GetAddOnLength();
            }
            return 0.0f;
        }

        /// <summary>
        /// Returns the connection length of the occcontrolpath's repositionables at the given orientationpoint.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public float GetConnectionLengthOnPoint(OccControlPoint point)
        {
            // Connection length applies only to connection pins. Any other point contributes 0
            // here.
            if (!(point is OccConnectionPin))
            {
                return 0.0f;
            }

            OccNode node = OccNode.GetNode(this, point);
            if (node != null)
            {
                return node.GetConnectionLength();
            }
            return 0.0f;
        }

        /// <summary>
        /// Return TRUE if the provided point ID is contained in this path
        /// </summary>
        /// <param name="occID">Occurrence ID</param>
        /// <returns></returns>
        public bool HasControlPoint(string occID)
        {
            return Indexer.ContainsPoint(occID);
        }

        /// <summary>
        /// Return TRUE if the provided cylinder ID is contained in this path
        /// </summary>
        /// <param name="r3dID">Control path ID</param>
        /// <returns></returns>
        public bool HasCylinder(string r3dID)
        {
            return Indexer.ContainsCylinder(r3dID);
        }


        /// <summary>
        /// Gives information about an added control point to the cylinder
        /// </summary>
        /// <param name="cp"></param>
        /// <param name="pCyl"></param>
        public virtual void AddRelationToCylinder(OccControlPoint cp, R3DPolycylinderBendChecking pCyl)
        {
            // Points the indexer refuses are ignored, so AddRelationInternal runs only for points
            // that were actually added.
            if (!Indexer.CanAddPoint(cp.ID))
            {
                return;
            }

            Indexer.AddControlPoint(cp.ID, pCyl.ID);

            // THIS FIRES THE CODE FROM inherited POINT TYPE (INITIAL CUSTOM END POINT) - IT FIRES THE PatchPointLocation()
            AddRelationInternal(cp);
        }

        public bool HasBendOver
        {
            get
            {
                // The cached flag is refreshed only while polycylinders exist. With none, the last
                // computed value is returned.
                if (GetPolycylinders().Any())
                {
                    _hasBendOver = GetPolycylinders().Select(pc => pc.HasExceededBends).Any(heb => heb);
                }

                return _hasBendOver;
            }
        }

        public virtual bool IsInBundle(string bundleID)
        {
            // Only valid master relations count here, and only direct bundles. IsInBundleRecursive
            // also goes up through bundles nested in bundles.
            IEnumerable<IRelation> rels = _organizer.GetMasterRelationsOcc(ID, false);
            foreach (IRelation rel in rels)
            {
                if (rel.IsValid && _organizer.GetOccurrenceByRel(rel).ID == bundleID)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsInBundleRecursive(string bundleID)
        {
            foreach (IOccBundle bundle in GetParentIBundles<IOccBundle>())
            {
                if (bundle.ID == bundleID) return true;

                OccControlPath cp = bundle as OccControlPath;
                if (cp != null && cp.IsInBundleRecursive(bundleID))
                {
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// TRUE if there is an relation to some bundle
        /// </summary>
        public virtual bool IsBundledAnywhere
        {
            get { return _organizer.GetMasterOccsFirstIs<IOccBundle>(this) != null; }
        }

        /// <summary>
        /// Check if component is in some channel
        /// </summary>
        public bool IsInChannel
        {
            get { return GetParentChannels().Any(); }
        }

        /// <summary>
        /// TRUE if control point is attached to this occurrence. All occurrences inherited from OccPointLeading return <code>true</code>.
        /// </summary>
        public virtual bool HasClipPoint
        {
            get { return _organizer.GetSlavedOccsFirstIs<OccPointLeadingPart>(this) != null; }
        }



        /// <summary>
        /// Updates radius of control points
        /// </summary>
        /// <param name="setvalue"></param>
        public void UpdateCPRadius(bool setvalue)
        {
            UpdateCPRadius<OccControlPoint>(setvalue, false);
        }

        public void UpdateCPRadius<T>(bool setvalue, bool invalidateRelBefore) where T: OccControlPoint
        {
            var cps = _organizer.GetSlavedOccsIs<T>(this);
            foreach (var cp in cps)
            {
                // OCCRELVALID
                if (!(cp is OccEndPointLeadingPart) && !(cp is OccPointLeadingPart))
                {
                    if (invalidateRelBefore)
                    {
                        _organizer.SetRelationsValidity(this, cp, false);
                    }
                    cp.UpdateRadius(setvalue);
                }
            }
        }


        public void UpdateCPRadius2(bool setvalue = true)
        {
            IEnumerable<OccControlPoint> cps = _organizer.GetSlavedOccsIs<OccControlPoint>(this);
            foreach (OccControlPoint cp in cps)
            {
                // EndPointLeadingPart with Loop master - used for emi3d.
                if (!(cp is OccEndPointLeadingPart) || _organizer.GetMasterOccsFirst<OccLoop>(cp) != null)
                {
                    if (!(cp is OccPointLeadingPart) && !(cp is OccPin)) //not for points and pins
                    {
                        cp.UpdateRadius2(setvalue);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the visibility and colors of the control points.
        /// </summary>
        public void UpdateCPColorRadius()
        {
            UpdateControlPoints(true);
        }

        public void UpdateControlPoints(bool radius)
        {
            var ocps = _organizer.GetSlavedOccs(this, RelationType.ControlPoint).OfType<OccControlPoint>();
            ocps.ForEach(cp => cp.UpdateColorRadius(radius));
        }

        /// <summary>
        /// Forces the ties (connection-to-holder symbols) to recalculate transformation on its owner occurrence (and its sub-occurrences).
        /// </summary>
        public void UpdateTies(string cylID = null)
        {
            IEnumerable<OccTie> ties = null;

            if (cylID == null)
            {
                ties = _organizer.GetSlavedOccsIs<OccTie, OccTie>(this);
            }
            else
            {
                ties = GetControlPointIDs(cylID).Select(id => _organizer.GetOccurrenceByID(id)).OfType<OccTie>();
            }

            foreach (var tie in ties)
            {
                UpdateTie(tie);
            }
        }

        /// <summary>
        /// Forces the ties (connection-to-holder symbols) to recalculate transformation on its owner occurrence (and its sub-occurrences).
        /// </summary>
        public void UpdateDimensions(string cylID = null)
        {
            IEnumerable<OccActiveDimensionBase> dims = null;

            if (cylID.IsNullOrEmpty())
            {
                dims = GetActiveDimensions();
            }
            else
            {
                dims = GetControlPointIDs(cylID).Select(id => _organizer.GetOccurrenceByID(id))
                                                .OfType<OccControlPoint>()
                                                .SelectMany(cp => cp.GetAssociatedDimensions())
                                                .Distinct()
                                                // only 'path' dimensions are connected to the control ponts
                                                .OfType<OccActiveDimensionControlPath>()
                                                // only for this control path
                                                .Where(d => d.GetPath<OccControlPath>() == this);
            }

            foreach (var dim in dims)
            {
                dim.UpdateDimension();
            }
        }

        /// <summary>
        /// Calls <code>SetStartEndVectors(string polycylinderID)</code> for all cylinders in this geoPath.
        /// </summary>        
        public void SetStartEndVectors(bool useBeginEndUpdate = true)
        {
            // Without loaded graphics there are no polycylinders to change, so nothing is done.
            if (!GraphicLoaded)
            {
                return;
            }

            // Begin and end editing wrap all the cylinders at once. Callers that already hold an
            // edit pass false so that the calls are not nested.
            if (useBeginEndUpdate)
            {
                BeginEditSpecialRenderables();
            }

            foreach (string polycylinderId in Indexer.GetCylinders())
            {
                SetStartEndVectors(polycylinderId);
            }

            if (useBeginEndUpdate)
            {
                EndEditSpecialRenderables();
            }
        }

        /// <summary>
        /// Sets the StartVector and EndVector of the polycylinder (these, in fact, determine the shape of
        /// curvature at cylinder start and end).
        /// </summary>
        /// <param name="polycylinderID">ID of the polycylinder</param>
        public virtual void SetStartEndVectors(string polycylinderID)
        {
            R3DPolycylinderBendChecking pCylinder = RenderableConfig.Find(polycylinderID) as R3DPolycylinderBendChecking;
            // The minimum bend value is set before the early return, so it is applied even to
            // cylinders that have no points.
            pCylinder.MinBendRadiusRequired = MinBendCoeficient;

            var cylOrderedBySequence = Indexer.GetPointsOfCyl(polycylinderID, false);
            if (cylOrderedBySequence.Count == 0)
            {
                return;
            }

            OccControlPoint cpStart, cpEnd;
            cpStart = SelfControler<BaseOccurrence>.FindInstance(cylOrderedBySequence[0]) as OccControlPoint;
            cpEnd = SelfControler<BaseOccurrence>.FindInstance(cylOrderedBySequence[cylOrderedBySequence.Count - 1]) as OccControlPoint;

            if (cpStart != null)
            {
                // The point's wire orientation is reversed, so the curve leaves the start point
                // along the opposite of that orientation and reaches the end point the same way.
                pCylinder.StartVector = -1f * cpStart.GetOrientationForWire(this);
            }

            if (cpEnd != null)
            {
                pCylinder.EndVector = -1f * cpEnd.GetOrientationForWire(this);
            }
        }

        /// <summary>
        /// Sets the StartVector of the polycylinder
        /// </summary>
        /// <param name="polycylinderID">ID of the polycylinder</param>
        public void SetStartVector(string polycylinderID)
        {
            R3DPolycylinderBendChecking pCylinder = RenderableConfig.Find(polycylinderID) as R3DPolycylinderBendChecking;

            OccControlPoint cpStart;
            // This assumes the cylinder has at least one point. Unlike SetStartEndVectors, there
            // is no empty check here.
            cpStart = SelfControler<BaseOccurrence>.FindInstance(Indexer.GetPointsOfCyl(polycylinderID, false)[0]) as OccControlPoint;
            if (cpStart != null)
            {
                pCylinder.StartVector = -1f * cpStart.GetOrientationForWire(this);
            }
        }

        public virtual IEnumerable<outT> GetParentIBundles<outT>()
        {
            return _organizer.GetMasterOccsIs<IOccBundle>(this).OfType<outT>();
        }

        public virtual IEnumerable<outT> GetParentIBundlesFromPoint<outT>(OccControlPoint cp, bool onlyValid = false)
        {
            return GetParentIBundlesFromPoint<outT>(this, cp, onlyValid);
        }
    }
}
