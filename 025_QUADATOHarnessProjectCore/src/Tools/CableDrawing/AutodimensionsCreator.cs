/*
 * Builds the automatic outer dimensions of a flexible cable drawing for a set of changed
 * occurrences. CreateAutodimensions first records the existing, non-custom auto dimensions that
 * touch those occurrences as removal candidates and rebuilds the bundle and wire dimensionable
 * segments. Each dimension kind enabled in the display configuration then yields
 * DimensionCreationData and prunes the shared candidate list whenever it meets a pair that is
 * already dimensioned. After invalid and duplicate pairs are filtered out, the new dimensions are
 * created and the remaining candidates are rebuilt or disposed. All of them then pass through
 * DimensionsLayouters before their content and properties are applied.
 */
namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Extensions;
    using QUADATO.Harness.MathLib.Utils;
    using QUADATO.Harness.Primitives;
    using QUADATO.Harness.ProjectCore.CableUnitGraph;
    using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
    using QUADATO.Harness.ProjectCore.Organization;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters;
    using CuLayoutGraph = ProjectCore.CableUnitGraph.CuLayoutGraph;
    using DimPositionInfo = System.Tuple<MathLib.Point2, float, ProjectCore.Occurrences.CableDrawing.Enums.DimensionPointType>;

    /// <summary>
    /// Not reusable state-free: every call to CreateAutodimensions overwrites the segment lists and
    /// the candidate list, and the layouters keep accumulating dimensions added across calls.
    /// </summary>
    internal class AutodimensionsCreator
    {
        #region fields

        /// <summary>
        /// Source of occurrences, layout graphs, the current display configuration, the scene and
        /// the z-order manager used by every step.
        /// </summary>
        private readonly FlexCableDrawing _cDrawing;
        /// <summary>
        /// Dimensionable segments built from non-wire segments. Reassigned at the start of each
        /// CreateAutodimensions call and read by the surface protection, cable entity and Lcts
        /// creators.
        /// </summary>
        private List<DimensionableSegment> _bundledSegs;
        /// <summary>
        /// Wire segments produced by UncoveredLengthsHelper; only the exposed-lengths creator reads
        /// them.
        /// </summary>
        private List<DimensionableSegment> _wireSegs;
        /// <summary>
        /// Receives every newly created and every rebuilt dimension together with its quadrant,
        /// then positions them all in LayoutDimensions.
        /// </summary>
        private readonly DimensionsLayouters _layouters;
        /// <summary>
        /// Never null after construction; applied to each laid-out dimension by SetProperties.
        /// </summary>
        private readonly DimensionsPropertiesHolder _propsHolder;
        /// <summary>
        /// Existing auto dimensions without a custom value whose Point1 or Point2 is among the
        /// changed occurrences. It is null until FindCandidatesForRemoval runs. Creators drop the
        /// entries they match, and ReplaceOldDimensions disposes or rebuilds whatever is left.
        /// </summary>
        private List<OccCOuterDimension> _candidatesForRemoval;
        #endregion

        #region ctors

        public AutodimensionsCreator(FlexCableDrawing cDrawing, DimensionsPropertiesHolder propertiesHolder)
        {
            _cDrawing = cDrawing;
            _bundledSegs = new List<DimensionableSegment>();
            _wireSegs = new List<DimensionableSegment>();
            _layouters = new DimensionsLayouters(cDrawing);
            // A null holder is replaced by a default one, so SetProperties always has a holder to
            // apply.
            _propsHolder = propertiesHolder ?? new DimensionsPropertiesHolder();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Every creator below is an iterator. Its checks against and removals from
        /// _candidatesForRemoval therefore run while AddRange enumerates it, in the order of these
        /// blocks.
        /// </summary>
        public void CreateAutodimensions(IEnumerable<BaseOccurrence> occs, bool derivation)
        {
            var autoDimDisplayConfig = _cDrawing.CurrentDisplayConfiguration.Autodimensions;

            // Must run before any creator, because IsInCandidatesForRemoval and
            // RemoveFromCandidatesForRemoval dereference the list this call fills.
            FindCandidatesForRemoval(occs);

            // Built only from the changed occurrences; the Lcts creator later builds a second set
            // from all organizer occurrences for its wire-only pass.
            _bundledSegs = CreateDimensionableBundleSegments(occs);
            CreateDimensionableWireSegments(occs);

            var dimsToCreate = new List<DimensionCreationData>();

            if (autoDimDisplayConfig.AutoDimsSurfaceProtections)
            {
                dimsToCreate.AddRange(CreateSurfaceProtectionDimensions());
            }

            if (autoDimDisplayConfig.AutoDimsUncoveredLenghts)
            {
                dimsToCreate.AddRange(CreateExposedLengthsDimensions(occs));
            }

            if (autoDimDisplayConfig.AutoDimsCableEntities)
            {
                dimsToCreate.AddRange(CreateCableEntitiesDimensions(occs));
            }

            if (autoDimDisplayConfig.AutoDimsLabelClipTieSplice)
            {
                dimsToCreate.AddRange(CreateLctsDimensions(occs, autoDimDisplayConfig));
            }

            // Every existing total-length dimension in the drawing is disposed here, whether or
            // not total lengths are enabled. Each one is dropped from the candidates first so that
            // ReplaceOldDimensions does not rebuild it. ToList takes a snapshot before any
            // disposal happens.
            foreach (var occCOuterDimension in _cDrawing.GetOrganizerOccurrences<OccCOuterDimension, OccCOuterDimension>().Where(dim => dim.IsTotalLengthDimension).ToList())
            {
                RemoveFromCandidatesForRemoval(occCOuterDimension.Point1, occCOuterDimension.Point2, false);
                occCOuterDimension.Dispose();
            }

            if (autoDimDisplayConfig.AutoDimsTotalLength)
            {
                // Because all old total lengths were just removed, total lengths are regenerated
                // from scratch whenever the setting is on.
                dimsToCreate.AddRange(CreateTotalLengthDimensions(autoDimDisplayConfig));
            }

            if (autoDimDisplayConfig.AutoDimsBranches)
            {
                dimsToCreate.AddRange(CreateBranchesDimensions(occs, autoDimDisplayConfig));
            }

            // Runs after all kinds are collected, so deduplication can compare pairs across kinds.
            ProcessDimensionsToCreate(dimsToCreate);

            foreach (var dimToCreate in dimsToCreate)
            {
                // OuterDimCreate may return null. Such an entry gets no renderable, no
                // AfterCreated callback and no layout.
                var dimension = CableDrawingUtilities.OuterDimCreate(dimToCreate.Point1Info, dimToCreate.Point2Info,
                    dimToCreate.CableUnit, dimToCreate.SubCableunitIndex, dimToCreate.AutodimensionType, _cDrawing);
                if (dimension == null) continue;
                dimension.CreateRenderable(_cDrawing.CurrentView.Scene, _cDrawing.LayerMan.ZOrderMan);
                // Applies per-kind adjustments, such as adding hidden wire lengths or hiding the
                // dimension, before the dimension is handed to the layouters.
                dimToCreate.AfterCreated(dimension);

                // The cable unit and sub-index are read back from the created dimension, while the
                // quadrant comes from the creation data.
                _layouters.AddDimension(dimension, dimension.GetCableUnit(), dimension.GetSubCableUnitIndex(), dimToCreate.QuadrantHorizontal, dimToCreate.QuadrantVertical);
            }

            // Rebuilt dimensions are added to the layouters too, so this must come before
            // LayoutDimensions.
            ReplaceOldDimensions();

            _layouters.LayoutDimensions();

            var displayConfig = _cDrawing.CurrentDisplayConfiguration;
            // Content is refreshed for every dimension the layouters hold, rebuilt ones included,
            // and then the shared properties are applied.
            _layouters.Dimensions.ForEach(dim => dim.UpdateContent(displayConfig, true));
            _layouters.Dimensions.ForEach(SetProperties);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Both passes walk backwards so that RemoveAt never shifts an index that has not been
        /// visited yet.
        /// </summary>
        private void ProcessDimensionsToCreate(List<DimensionCreationData> dimsToCreate)
        {
            for (var i = dimsToCreate.Count - 1; i >= 0; i--)
            {
                if (!dimsToCreate[i].Point1Info.IsValid || !dimsToCreate[i].Point2Info.IsValid)
                    dimsToCreate.RemoveAt(i);
            }

            // Deduplicates by endpoint pair in either order. Walking from the end, the last entry
            // for a pair wins. For example, with [SurfaceProtection P-Q, Branches Q-P], i=1 keeps
            // Q-P and adds "Q-P". At i=0 the ids are "P-Q" and "Q-P", and "Q-P" is found, so the
            // surface protection entry is dropped.
            var processedPoints = new HashSet<string>();
            for (var i = dimsToCreate.Count - 1; i >= 0; i--)
            {
                var ids = dimsToCreate[i].GetIds();

                if (processedPoints.Contains(ids.Item1) || processedPoints.Contains(ids.Item2))
                    dimsToCreate.RemoveAt(i);

                // Adding only Item1 is enough, because the reverse id is also checked on every
                // lookup.
                processedPoints.Add(ids.Item1);
            }
        }

        #region dimtype creators

        /// <summary>
        /// For each changed connectable or special component that is an end node of its layout
        /// graph, this yields Branches dimensions to the nearest other end nodes.
        /// </summary>
        private IEnumerable<DimensionCreationData> CreateBranchesDimensions(IEnumerable<BaseOccurrence> occs, AutodimSettingsItem autoDimDisplayConfig)
        {
            foreach (var newOcc in occs.Where(occ => occ is OccCConnectableObject || occ is OccCSpecialComponentBase))
            {
                var layoutGraph = _cDrawing.GetLayoutGraph(newOcc);
                if (layoutGraph == null)
                    continue;

                // The graph node is looked up through the layout occurrence, which must itself be
                // a connectable object or a special component.
                var layoutOccurrence = newOcc.GetLayoutOccurrence();
                if (!(layoutOccurrence is OccCConnectableObject) && !(layoutOccurrence is OccCSpecialComponentBase))
                    continue;

                var node = layoutGraph.GetNodeByID(layoutOccurrence.ID);
                if (node == null || !node.IsEndPoint(_cDrawing))
                    continue;
                List<CuLayoutGraphEndNode> candidates;

                // A first-level end is dimensioned against end nodes on the opposite side. Any
                // other end is dimensioned against end nodes on its own side that share its
                // branch.
                if (layoutGraph.IsNodeFirstLevelEnd(node.ID, _cDrawing))
                {
                    candidates = layoutGraph.GetNodesForSide(node.Position.Side.ToOppositeDirection(), true)
                        .Where(candidate => candidate is CuLayoutGraphEndNode && candidate.ID != node.ID).Cast<CuLayoutGraphEndNode>()
                        .ToList();
                }
                else
                {
                    //find endpoints beyond the second level
                    candidates = layoutGraph.GetNodesForSide(node.Position.Side, true)
                        .Where(candidate => candidate is CuLayoutGraphEndNode && candidate.ID != node.ID && layoutGraph.AreOnSameBranch(candidate.ID, node.ID, this._cDrawing))
                        .Cast<CuLayoutGraphEndNode>()
                        .ToList();
                }

                // Nearest first by the number of nodes in the route to this node; FindRoute is
                // called twice for each comparison.
                candidates.Sort((cand1, cand2) =>
                {
                    var route1 = layoutGraph.FindRoute(cand1, node);
                    var route2 = layoutGraph.FindRoute(cand2, node);
                    return route1.Count < route2.Count ? -1 : route2.Count < route1.Count ? 1 : 0;
                });

                // A first-level end gets one dimension; any other end gets one per edge leaving
                // its node, capped by the candidate count. For example, two outgoing edges and
                // three candidates give dimensions to the two nearest.
                var dimensions = Math.Min(layoutGraph.IsNodeFirstLevelEnd(node.ID, _cDrawing) ? 1 : layoutGraph.GetEdgesFrom(node).Count(),
                    candidates.Count);
                for (var i = 0; i < dimensions; i++)
                {
                    var element = candidates[i];
                    if (element == null)
                        continue;

                    var endPoint = _cDrawing.GetOccurrenceByID(element.ID);
                    // An existing Branches dimension between the same two occurrences means this
                    // candidate is skipped.
                    if (CableDrawingUtilities.OuterDimFindDimsForOccs(newOcc, endPoint).Any(dim => dim.AutodimensionType == AutodimensionType.Branches))
                        continue;

                    var connectionInfo1 = GetConnectionInfoForEndPoint(newOcc, autoDimDisplayConfig);
                    var connectionInfo2 = GetConnectionInfoForEndPoint(endPoint, autoDimDisplayConfig);
                    // Endpoint types other than connectable objects, splice points, coating points
                    // and pins give null info and are skipped.
                    if (connectionInfo1 == null || connectionInfo2 == null)
                        continue;

                    // Unlike the other kinds, a matching old dimension is disposed here (dispose =
                    // true), because a new Branches dimension replaces it.
                    if (IsInCandidatesForRemoval(connectionInfo1.Point, connectionInfo2.Point))
                        RemoveFromCandidatesForRemoval(connectionInfo1.Point, connectionInfo2.Point, true);

                    // The quadrant is fixed to Left/Down. The cable unit and sub-index come from
                    // the first connection point.
                    var newData = new DimensionCreationData(connectionInfo1, connectionInfo2, DirectionEnum.Left, VerticalDirectionEnum.Down, AutodimensionType.Branches);
                    yield return newData;
                }
            }
        }

        /// <summary>
        /// For each sub cable unit with a main edge, this picks one first-level end on the left and
        /// one on the right and dimensions between them.
        /// </summary>
        private IEnumerable<DimensionCreationData> CreateTotalLengthDimensions(AutodimSettingsItem autoDimDisplayConfig)
        {
            // Yields nothing when the settings are null or total lengths are disabled, even if the
            // method is called directly.
            if(autoDimDisplayConfig == null || !autoDimDisplayConfig.AutoDimsTotalLength)
                yield break;

            var subCableUnits = CableDrawingUtilities.GetSubCableUnits(_cDrawing);
            foreach (var currentSubCableUnit in subCableUnits)
            {
                var layoutGraph =
                    _cDrawing.GetLayoutGraph(currentSubCableUnit.CableUnitId, currentSubCableUnit.SubCableUnitId);
                if (layoutGraph?.MainEdge == null)
                    continue;

                var mainEdge = layoutGraph.MainEdge;

                var side1 =
                    layoutGraph.GetNodesForSide(DirectionEnum.Left, true)
                        .Where(node => layoutGraph.IsNodeFirstLevelEnd(node.ID, _cDrawing)).ToList();
                var side2 =
                    layoutGraph.GetNodesForSide(DirectionEnum.Right, true)
                        .Where(node => layoutGraph.IsNodeFirstLevelEnd(node.ID, this._cDrawing)).ToList();

                // The reference node on each side is whichever main edge endpoint belongs to that
                // side's list; if it is not From, To is used.
                var distances1 = CreateTotalLengthDistancesForSide(side1, side1.Contains(mainEdge.From) ? mainEdge.From : mainEdge.To, mainEdge.Power.Length);
                var distances2 = CreateTotalLengthDistancesForSide(side2, side2.Contains(mainEdge.From) ? mainEdge.From : mainEdge.To, mainEdge.Power.Length);

                // Entries whose distance is not greater than zero are dropped before sorting.
                ClearDistances(distances1);
                ClearDistances(distances2);

                //sort by distance
                SortDistancesForSide(distances1);
                SortDistancesForSide(distances2);

                // A total length needs at least one usable end on both sides.
                if (distances1.IsEmpty() || distances2.IsEmpty())
                    continue;

                // After SortDistancesForSide, index 0 is the farthest connectable object if there
                // is one, otherwise the farthest remaining end.
                var endPoint1 = _cDrawing.GetOccurrenceByID(distances1[0].Item1);
                var endPoint2 = _cDrawing.GetOccurrenceByID(distances2[0].Item1);

                var connectionInfo1 = GetConnectionInfoForEndPoint(endPoint1, autoDimDisplayConfig);
                var connectionInfo2 = GetConnectionInfoForEndPoint(endPoint2, autoDimDisplayConfig);
                if (connectionInfo1 == null || connectionInfo2 == null)
                    continue;

                if (IsInCandidatesForRemoval(connectionInfo1.Point, connectionInfo2.Point))
                    RemoveFromCandidatesForRemoval(connectionInfo1.Point, connectionInfo2.Point, true);

                var newData = new DimensionCreationData(connectionInfo1, connectionInfo2, DirectionEnum.Left, VerticalDirectionEnum.Down, AutodimensionType.TotalLength);
                yield return newData;
            }
        }

        /// <summary>
        /// The first pass dimensions point-library entities found on the bundle segments. The
        /// second pass covers changed point-library entities that still have no dimension,
        /// including those lying only on wires.
        /// </summary>
        private IEnumerable<DimensionCreationData> CreateLctsDimensions(IEnumerable<BaseOccurrence> occs, AutodimSettingsItem autoDimDisplayConfig)
        {
            // Compares by occurrence ID, so a point is dimensioned at most once across both
            // passes.
            var dimensionedPoints = new HashSet<BaseOccurrence>(new OccurrenceIDComparer());

            //first check for bundles
            foreach (var segWithPoints in _bundledSegs.Where(bundleSeg => bundleSeg.Segments.Any(
                         seg => (seg.FirstPoint is OccCPointLibEntityWithConnPnt || seg.LastPoint is OccCPointLibEntityWithConnPnt) && (occs.Contains(seg.FirstPoint) || occs.Contains(seg.LastPoint)))))
            {
                // This Where is lazy, so points added to dimensionedPoints in earlier iterations
                // are already filtered out for later segments.
                foreach (var seg in segWithPoints.Segments.Where(seg =>
                             (seg.FirstPoint is OccCPointLibEntityWithConnPnt && !dimensionedPoints.Contains(seg.FirstPoint)) ||
                             (seg.LastPoint is OccCPointLibEntityWithConnPnt && !dimensionedPoints.Contains(seg.LastPoint))))
                {
                    OccCPointLibEntityWithConnPnt point = null;
                    // The first point is preferred whenever it is a point-library entity, even if
                    // only the last point passed the filter. The check below then skips it.
                    if (seg.FirstPoint is OccCPointLibEntityWithConnPnt)
                    {
                        point = seg.FirstPoint as OccCPointLibEntityWithConnPnt;
                    }
                    else
                    {
                        point = seg.LastPoint as OccCPointLibEntityWithConnPnt;
                    }

                    if (dimensionedPoints.Contains(point))
                        continue;
                    dimensionedPoints.Add(point);
                    // The base end is the bundle segment's end on the side it runs to. If that end
                    // is the point itself, the other end of the inner segment is used.
                    var otherPoint = segWithPoints.Direction == DirectionEnum.Left
                        ? segWithPoints.LeftPoint
                        : segWithPoints.RightPoint;
                    if (otherPoint == point)
                        otherPoint = seg.GetOtherPoint(point);

                    // An existing dimension between the same points is kept as it is: it leaves
                    // the candidate list and no new one is made.
                    if (IsInCandidatesForRemoval(otherPoint, point))
                    {                        
                        RemoveFromCandidatesForRemoval(otherPoint, point, false);
                        continue;
                    }

                    // The attach position on the point is chosen relative to the base end's
                    // position.
                    var posInfo = GetDimPositionForLcts(otherPoint.Translation.ToPoint2(), point,
                        autoDimDisplayConfig);                    

                    var dimCreateData = new DimensionCreationData();
                    dimCreateData.Point1Info = new DimensionConnectionInfo(otherPoint, DimensionPointType.Center);
                    dimCreateData.Point2Info = new DimensionConnectionInfo(point,
                        posInfo.Item3, posInfo.Item1, posInfo.Item2);
                    dimCreateData.CableUnit = otherPoint.GetCableUnit();
                    dimCreateData.SubCableunitIndex = otherPoint.GetSubCableUnitIndex();
                    dimCreateData.QuadrantHorizontal = segWithPoints.Direction;
                    dimCreateData.QuadrantVertical = segWithPoints.GetVerticalDirectionForDimLayout(_cDrawing);
                    dimCreateData.AutodimensionType = AutodimensionType.Lcts;
                    yield return dimCreateData;
                }
            }

            // now check for lcts purely between wires, using segments of the bundled cable
            var segs = CreateDimensionableBundleSegments(_cDrawing.GetOrganizerOccurrences());
            // Only changed point-library entities that currently carry no dimension at all are
            // considered.
            foreach (var point in occs.Where(point => point is OccCPointLibEntityWithConnPnt)
                         .Cast<OccCPointLibEntityWithConnPnt>()
                         .Where(point => !point.Dimensions.Any()))
            {
                if (dimensionedPoints.Contains(point))
                    continue;

                var pointID = point.ID;
                //find the segment(s) connected to the point
                var topSeg = segs.FirstOrDefault(dimSeg =>
                    dimSeg.Segments.Any(seg => seg.FirstPoint.ID == pointID || seg.LastPoint.ID == pointID));
                var layoutGraph = _cDrawing.GetLayoutGraph(point);

                OccCPoint other = null;
                OccCSegment topSegBothEqual2 = null;
                var dir = DirectionEnum.Unset;
                VerticalDirectionEnum verticalDir = VerticalDirectionEnum.Unset;

                // With a containing bundle segment and a layout graph, the base end and quadrant
                // come from that bundle segment. Otherwise they come from one of the point's own
                // segments.
                if (topSeg != null && layoutGraph != null)
                {
                    other = topSeg.Direction == DirectionEnum.Left ? topSeg.LeftPoint : topSeg.RightPoint;
                    topSegBothEqual2 = topSeg.Segments.FirstOrDefault(seg =>
                        seg.FirstPoint.ID == pointID || seg.LastPoint.ID == pointID);
                    // topSegBothEqual2 is non-null here, because topSeg was found with the same
                    // predicate over its Segments.
                    if (other == point)
                        other = topSegBothEqual2.GetOtherPoint(point);

                    dir = topSeg.Direction;
                    verticalDir = topSeg.GetVerticalDirectionForDimLayout(_cDrawing);
                }
                else
                {
                    // Prefers a segment whose other end has a connectable object, then the first
                    // segment. A point with no segments is skipped.
                    topSegBothEqual2 = point.Segments.FirstOrDefault(seg => seg.GetOtherPoint(point).HasConnectableObject);
                    if (topSegBothEqual2 == null)
                    {
                        topSegBothEqual2 = point.Segments.FirstOrDefault();
                        if (topSegBothEqual2 == null)
                            continue;
                    }

                    other = topSegBothEqual2.GetOtherPoint(point);
                    dir = topSegBothEqual2.CalculatedDirection;
                    verticalDir = CableDrawingUtilities.SegmentGetVerticalPosition(topSegBothEqual2);
                }

                if (IsInCandidatesForRemoval(other, point))
                {                    
                    RemoveFromCandidatesForRemoval(other, point, false);
                    continue;
                }

                var posInfo = GetDimPositionForLcts(other.Translation.ToPoint2(), point, autoDimDisplayConfig);
                // When the base end is also a point-library entity, its attach position is chosen
                // relative to this point. Otherwise its center is used with zero adjustment.
                var posInfo2 = other is OccCPointLibEntityWithConnPnt
                    ? GetDimPositionForLcts(point.Translation.ToPoint2(), other as OccCPointLibEntityWithConnPnt,
                        autoDimDisplayConfig)
                    : new DimPositionInfo(other.Translation.ToPoint2(), 0,
                        DimensionPointType.Center);

                var dimCreateData = new DimensionCreationData();
                dimCreateData.Point1Info = new DimensionConnectionInfo(other, posInfo2.Item3, posInfo2.Item1, posInfo2.Item2);
                dimCreateData.Point2Info = new DimensionConnectionInfo(point,
                    posInfo.Item3, posInfo.Item1, posInfo.Item2);
                dimCreateData.CableUnit = other.GetCableUnit();
                dimCreateData.SubCableunitIndex = other.GetSubCableUnitIndex();
                dimCreateData.QuadrantHorizontal = dir;
                dimCreateData.QuadrantVertical = verticalDir;
                dimCreateData.AutodimensionType = AutodimensionType.Lcts;

                // Only this point is marked; the base end may still receive its own dimension
                // later in the loop.
                dimensionedPoints.Add(point);
                yield return dimCreateData;
            }
        }

        /// <summary>
        /// Builds a center-to-center dimension between the dimensionable segment's ends, using the
        /// segment's direction and vertical layout direction as the quadrant.
        /// </summary>
        private DimensionCreationData CreateDimensionCreationData(DimensionableSegment dSeg, AutodimensionType autodimType)
        {
            var newData = new DimensionCreationData
            {
                Point1Info = new DimensionConnectionInfo(dSeg.End1, DimensionPointType.Center),
                Point2Info = new DimensionConnectionInfo(dSeg.End2, DimensionPointType.Center),
                CableUnit = dSeg.End1.GetCableUnit(),
                SubCableunitIndex = dSeg.End1.GetSubCableUnitIndex(),
                QuadrantHorizontal = dSeg.Direction,
                QuadrantVertical = dSeg.GetVerticalDirectionForDimLayout(_cDrawing),
                AutodimensionType = autodimType
            };

            // The lengths of hidden wire segments attached at either end are summed and added
            // after creation. For example, 20 at End1 and 15 at End2 give AddFakeLength(35).
            var fakeLength = 0f;
            var hasFakeLength = false;
            var fakeSeg = dSeg.End1.Segments
                .SingleOrDefaultSafe(seg => seg.IsWiresSegment && seg.Hidden);
            if (fakeSeg != null)
            {
                fakeLength = fakeSeg.Length;
                hasFakeLength = true;
            }

            fakeSeg = dSeg.End2.Segments
                .SingleOrDefaultSafe(seg => seg.IsWiresSegment && seg.Hidden);
            if (fakeSeg != null)
            {
                fakeLength += fakeSeg.Length;
                hasFakeLength = true;
            }

            // Without a hidden wire segment, the no-op AfterCreated set by the parameterless
            // constructor stays in place.
            if (hasFakeLength)
            {
                newData.AfterCreated = dim => dim.AddFakeLength(fakeLength);
            }

            return newData;
        }

        /// <summary>
        /// Uses only bundle segments whose inner segments are all cable element segments with a
        /// control path to a cable element of a changed cable.
        /// </summary>
        private IEnumerable<DimensionCreationData> CreateCableEntitiesDimensions(IEnumerable<BaseOccurrence> occs)
        {
            // only for bundled cables
            foreach (var dSeg in _bundledSegs
                         .Where(dimSeg => dimSeg.Segments.All(seg =>
                             seg.IsCableElementSegment && seg.TopControlPaths.Any(path =>
                                 path is OccCCableElement && occs.Contains(((OccCCableElement)path).Cable)))))
            {
                // A pair that is already dimensioned keeps its old dimension and is removed from
                // the candidates, so it is not rebuilt.
                if (IsInCandidatesForRemoval(dSeg.End1, dSeg.End2))
                {                    
                    RemoveFromCandidatesForRemoval(dSeg.End1, dSeg.End2, false);
                    continue;
                }

                // Skipped when a CablePart dimension already joins these points.
                if (CableDrawingUtilities.OuterDimFindDimsForPoints(dSeg.End1, dSeg.End2).Any(dim =>
                        dim.AutodimensionType == AutodimensionType.CablePart))
                    continue;

                yield return CreateDimensionCreationData(dSeg, AutodimensionType.CablePart);
            }
        }

        private IEnumerable<DimensionCreationData> CreateExposedLengthsDimensions(IEnumerable<BaseOccurrence> occs)
        {
            // The candidate check runs before the changed-occurrence filter, so a matching old
            // dimension is kept even when neither end is among occs.
            foreach (var wireSeg in _wireSegs)
            {
                if (IsInCandidatesForRemoval(wireSeg.End1, wireSeg.End2))
                {                    
                    RemoveFromCandidatesForRemoval(wireSeg.End1, wireSeg.End2, false);
                    continue;
                }

                if (!occs.Contains(wireSeg.End1) && !occs.Contains(wireSeg.End2))
                    continue;

                // The length is measured through End1's layout graph. Invalid or infinite results
                // mean no dimension is made.
                var length = CableDrawingUtilities.CalculateLength(wireSeg.End1, wireSeg.End2,
                    _cDrawing.GetLayoutGraph(wireSeg.End1));
                if (!length.IsValid() || length.IsInfinity())
                    continue;

                if (CableDrawingUtilities.OuterDimFindDimsForPoints(wireSeg.End1, wireSeg.End2).Any(dim =>
                        dim.AutodimensionType == AutodimensionType.ExposedWires))
                    continue;

                // Segments ending at a loop are never dimensioned.
                if (wireSeg.End1 is OccCLoop || wireSeg.End2 is OccCLoop)
                    continue;

                var dimCreationData = new DimensionCreationData
                {
                    Point1Info = new DimensionConnectionInfo(wireSeg.End1, DimensionPointType.Center),
                    Point2Info = new DimensionConnectionInfo(wireSeg.End2, DimensionPointType.Center),
                    CableUnit = wireSeg.End1.GetCableUnit(),
                    SubCableunitIndex = wireSeg.End1.GetSubCableUnitIndex(),
                    QuadrantHorizontal = wireSeg.Direction,
                    QuadrantVertical = wireSeg.GetVerticalDirectionForDimLayout(_cDrawing),
                    AutodimensionType = AutodimensionType.ExposedWires,
                    AfterCreated = dim =>
                    {
                        // The closure captures this iteration's wireSeg. A dimension over any
                        // hidden segment is created but made invisible.
                        if (wireSeg.Segments.Any(seg => seg.Hidden))
                            dim.Visible = false;
                    }
                };                
                
                yield return dimCreationData;
            }
        }

        private IEnumerable<DimensionCreationData> CreateSurfaceProtectionDimensions()
        {
            // Uses only dimensionable segments made entirely of bundle segments; old dimensions
            // and existing SurfaceProtection dimensions are handled as for cable entities.
            foreach (var dSeg in _bundledSegs.Where(dimSeg => dimSeg.Segments.All(seg => seg.IsBundleSegment)))
            {
                if (IsInCandidatesForRemoval(dSeg.End1, dSeg.End2))
                {
                    RemoveFromCandidatesForRemoval(dSeg.End1, dSeg.End2, false);
                    continue;
                }

                if (CableDrawingUtilities.OuterDimFindDimsForPoints(dSeg.End1, dSeg.End2).Any(dim =>
                        dim.AutodimensionType == AutodimensionType.SurfaceProtection))
                    continue;

                yield return CreateDimensionCreationData(dSeg, AutodimensionType.SurfaceProtection);
            }
        }

        #endregion

        private void SetProperties(OccCOuterDimension dim)
        {
            if (_propsHolder != null && dim != null)
                _propsHolder.SetDimension(dim);
        }

        /// <summary>
        /// Orders valid distances from largest to smallest, with entries failing IsValid placed
        /// last. Connectable objects are then moved to the front, keeping their order. For example,
        /// [(A,300),(B,250 connectable),(C,200 connectable)] becomes [B,C,A].
        /// </summary>
        private void SortDistancesForSide(List<Tuple<string, float>> nodes)
        {
            nodes.Sort((item1, item2) =>
            {
                if (!item1.Item2.IsValid() || !item2.Item2.IsValid()) return !item1.Item2.IsValid() ? !item2.Item2.IsValid() ? 0 : 1 : -1;

                return item1.Item2 >= item2.Item2 ? -1 : 1;
            });

            var i = 0;
            // Each found item is inserted at i, which stays at or below j, so items after j are
            // unaffected and j moves on correctly.
            for (var j = 0; j < nodes.Count; j++)
            {
                if (_cDrawing.GetOccurrenceByID(nodes[j].Item1) is OccCConnectableObject)
                {
                    var item = nodes[j];
                    nodes.RemoveAt(j);
                    nodes.Insert(i, item);
                    i++;
                }
            }
        }

        /// <summary>
        /// Distance from each end node to the main edge: the edge lengths along its route to the
        /// main edge node on its side, plus leading-part path lengths at interior route nodes, plus
        /// half the main edge. For example, route edges of 100 and 50 with a main edge of 200 give
        /// 250.
        /// </summary>
        private List<Tuple<string, float>> CreateTotalLengthDistancesForSide(List<CuLayoutGraphNode> nodesOnSide, CuLayoutGraphNode mainEdgeNodeOnSide, float mainEdgeLength)
        {
            var retValue = new List<Tuple<string, float>>();

            var half = 0.5f * mainEdgeLength;
            foreach (var node in nodesOnSide)
            {
                float length = 0;
                var layoutGraph = _cDrawing.GetLayoutGraph(_cDrawing.GetOccurrenceByID(node.ID));
                // Each node's own layout graph is used for the route, found through its
                // occurrence.
                var route = layoutGraph.FindRoute(node, mainEdgeNodeOnSide);
                for (var i = 0; i < route.Count - 1; i++)
                {
                    // Edges are matched in either direction between consecutive route nodes.
                    var edge = layoutGraph.GetEdgesFrom(route[i])
                        .FirstOrDefault(innerEdge => (innerEdge.From == route[i] && innerEdge.To == route[i + 1]) || (innerEdge.To == route[i] && innerEdge.From == route[i + 1]));
                    length += edge.Power.Length;
                    var element = route[i].GetOccurrence(_cDrawing);
                    // Interior leading-part nodes add the path length between their two
                    // neighbouring leading-part end nodes, with NaN passed as the fallback.
                    if (element is OccCLeadingPartBase && i > 0 & i < route.Count - 1)
                    {
                        var currentPart = element as OccCLeadingPartBase;
                        var leadingPartNode1 = route[i - 1].GetOccurrence(_cDrawing) as OccCLeadingPartEndNode;
                        var leadingPartNode2 = route[i + 1].GetOccurrence(_cDrawing) as OccCLeadingPartEndNode;
                        var len = currentPart.GetPathLength(leadingPartNode1, leadingPartNode2, float.NaN);
                        length += len;
                    }
                }

                retValue.Add(new Tuple<string, float>(node.ID, length + half));
            }

            return retValue;
        }

        /// <summary>
        /// Comparisons with NaN are false, so NaN distances are not removed here; the sort puts
        /// them last.
        /// </summary>
        private void ClearDistances(List<Tuple<string, float>> distances)
        {
            for (var i = distances.Count - 1; i >= 0; i--)
            {
                if (distances[i] == null || distances[i].Item2 <= 0)
                {
                    distances.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// For a connectable object, the dimension attaches either to the centre of its point or to
        /// its symbol's dimension point with the symbol's length adjustment, depending on
        /// AutoDimsTlConnectors. Splice points, coating points and pins attach at their own centre.
        /// Any other type returns null.
        /// </summary>
        private DimensionConnectionInfo GetConnectionInfoForEndPoint(BaseOccurrence endPoint, AutodimSettingsItem autoDimDisplayConfig)
        {
            if (endPoint is OccCConnectableObject)
            {
                var connectableObject = endPoint as OccCConnectableObject;
                var info = new DimensionConnectionInfo();
                info.Point = connectableObject.Point;
                if (autoDimDisplayConfig.AutoDimsTlConnectors == DimTotalLength.WithConnector)
                {
                    info.Position = connectableObject.Point.Translation.ToPoint2();
                    info.PointType = DimensionPointType.Center;
                }
                else
                {
                    info.Position = connectableObject.Symbol.DimPointPosition;
                    info.PointType = DimensionPointType.DimensionPoint;
                    info.LengthAdjustment = connectableObject.Symbol.DimPointLength;
                }

                return info;
            }

            if (endPoint is OccCSplicePoint)
            {
                var point = endPoint as OccCSplicePoint;
                return new DimensionConnectionInfo() { Point = point, PointType = DimensionPointType.Center, Position = point.Translation.ToPoint2() };
            }

            if (endPoint is OccCCoatingPoint)
            {
                var point = endPoint as OccCCoatingPoint;
                return new DimensionConnectionInfo() { Point = point, PointType = DimensionPointType.Center, Position = point.Translation.ToPoint2() };
            }

            if (endPoint is OccCPin)
            {
                var point = endPoint as OccCPin;
                return new DimensionConnectionInfo() { Point = point, PointType = DimensionPointType.Center, Position = point.Translation.ToPoint2() };
            }

            return null;
        }

        private void FindCandidatesForRemoval(IEnumerable<BaseOccurrence> occs)
        {
            // Materialised with ToList, because the creators keep removing entries from it.
            _candidatesForRemoval = _cDrawing.GetOrganizerOccurrences<OccCOuterDimension, OccCOuterDimension>().Where(dim => dim.IsAutoDimension && !dim.IsCustomValue && (occs.Contains(dim.Point1) || occs.Contains(dim.Point2))).ToList();
        }

        /// <summary>
        /// Drops every candidate between the two points. The matched dimensions are disposed only
        /// when dispose is true; otherwise they simply stay in the drawing.
        /// </summary>
        private void RemoveFromCandidatesForRemoval(OccCPoint point1, OccCPoint point2, bool dispose)
        {
            if (point1 == null || point2 == null)
                return;

            var removed = _candidatesForRemoval.Where(dim => dim.IsBetweenPoints(point1, point2)).ToList();
            _candidatesForRemoval = _candidatesForRemoval.Except(removed).ToList();

            if (dispose)
            {
                foreach (var rem in removed)
                    rem.Dispose();
            }
        }

        private bool IsInCandidatesForRemoval(OccCPoint point1, OccCPoint point2)
        {
            if (point1 == null || point2 == null)
                return false;

            return _candidatesForRemoval.Any(dim => dim.IsBetweenPoints(point1, point2));
        }

        /// <summary>
        /// Rebuilds each remaining candidate: a new dimension with a freshly calculated length, the
        /// same kind, cable unit relations, endpoints and point types. It is laid out with the
        /// others, and the old one is then disposed.
        /// </summary>
        private void ReplaceOldDimensions()
        {
            BaseAdapter adapter = null;
            // The adapter is taken from the first candidate. It is null only when the list is
            // empty, in which case the loop below never runs.
            if (_candidatesForRemoval.Count > 0)
            {
                var factory = new COccurrenceAdapterFactory();
                adapter = factory.GetAdapter(_candidatesForRemoval[0]);
            }

            // remove total lenghts 
            for (var i = _candidatesForRemoval.Count - 1; i >= 0; i--)
            {
                if (_candidatesForRemoval[i].IsTotalLengthDimension)
                {
                    var dim = _candidatesForRemoval[i];
                    _candidatesForRemoval.RemoveAt(i);
                    dim.Dispose();
                }
            }

            foreach (var dim in _candidatesForRemoval)
            {
                var graph = _cDrawing.GetLayoutGraph(dim.Point1);
                // Falls back to Point2's graph when Point1 has none.
                graph = graph ?? _cDrawing.GetLayoutGraph(dim.Point2);
                var len = CableDrawingUtilities.CalculateLength(dim.Point1, dim.Point2, graph);
                var newDim = new OccCOuterDimension(_cDrawing, len, dim.AutodimensionType);
                var unit = dim.Point1.GetCableUnit();

                var suIndex = dim.Point1.GetSubCableUnitIndex();
                adapter.CreateCableUnitRelations(newDim, unit, _cDrawing, suIndex);
                _cDrawing.AddOccurrence(newDim);

                var dimensionPointType1 = dim.DimPointTypeAtPoint1;
                var dimensionPointType2 = dim.DimPointTypeAtPoint2;

                CableDrawingUtilities.OuterDimCreateRelations(newDim, dim.Point1, dim.Point2, dimensionPointType1, dimensionPointType2);
                SetDimVisualProperties(newDim, dim.Point1.Translation.ToPoint2(), dim.Point2.Translation.ToPoint2());
                newDim.CreateRenderable(_cDrawing.CurrentView.Scene, _cDrawing.LayerMan.ZOrderMan);
                // The vertical quadrant compares the y of the point that is not further from the
                // centre with its closer main edge node. It casts 1 when that point is above and
                // -1 otherwise; for example, y 30 against 10 gives 1.
                var isFirstFromCenter = graph.IsFurtherFromCenter(dim.Point1, dim.Point2);
                var centerNode = isFirstFromCenter ? graph.GetCloserMainEdgeNode(dim.Point2) : graph.GetCloserMainEdgeNode(dim.Point1);
                OccCPoint centerPoint = !centerNode.IsNullOrEmpty() ? _cDrawing.GetOccurrenceByID(centerNode) as OccCPoint : null;
                var verticalDir = VerticalDirectionEnum.Unset;
                var dir = DirectionEnum.Unset;
                if (centerPoint != null)
                {
                    verticalDir = isFirstFromCenter ? (VerticalDirectionEnum)(dim.Point2.Translation.y > centerPoint.Translation.y ? 1 : -1) : (VerticalDirectionEnum)(dim.Point1.Translation.y > centerPoint.Translation.y ? 1 : -1);                    
                }

                // The horizontal quadrant is always the graph side of Point1.
                dir = graph.GetSideForNode(dim.Point1);

                _layouters.AddDimension(newDim, unit, suIndex, dir, verticalDir);
                dim.Dispose();
            }
        }

        /// <summary>
        /// The Middle setting attaches at the centre with no adjustment. Otherwise the left or
        /// right dimension point nearer the base position is used, with ties going right, and the
        /// adjustment is minus half the dimension width. For example, width 8 with distances 5 and
        /// 12 gives Left with -4.
        /// </summary>
        private Tuple<Point2, float, DimensionPointType> GetDimPositionForLcts(Point2 basePosition, OccCPointLibEntityWithConnPnt point, AutodimSettingsItem displayConfig)
        {
            if (displayConfig.LctsAttachPosition == DimLabelAttachPosition.Middle)
            {
                var retValue = point.DimensionPoints[DimensionPointType.Center];
                return new Tuple<Point2, float, DimensionPointType>(retValue.ToPoint2(), 0, DimensionPointType.Center);
            }

            var leftPoint = point.DimensionPoints[DimensionPointType.Left].ToPoint2();
            var rightPoint = point.DimensionPoints[DimensionPointType.Right].ToPoint2();

            return (Math2D.GetPointPointDistance(basePosition, leftPoint) < Math2D.GetPointPointDistance(basePosition, rightPoint)) ? new Tuple<Point2, float, DimensionPointType>(leftPoint, -0.5f * point.DimensionWidth, DimensionPointType.Left) : new Tuple<Point2, float, DimensionPointType>(rightPoint, -0.5f * point.DimensionWidth, DimensionPointType.Right);
        }

        private void SetDimVisualProperties(OccCOuterDimension dim, Point2 position1, Point2 position2)
        {
            dim.DimLinePosition1 = position1;
            dim.DimLinePosition2 = position2;
        }

        private List<DimensionableSegment> CreateDimensionableBundleSegments(IEnumerable<BaseOccurrence> occs)
        {
            var filteredOccs = occs.WhereNotNull().ToList(); // not sure if this is needed
            // 1. Find all segments that have a top path that is ConnectableOccurrence in occs
            var segs = _cDrawing.GetOrganizerOccurrences<OccCSegment, OccCSegment>().Where(seg => !seg.IsWiresSegment && seg.TopControlPaths.Any(topPath => filteredOccs.Any(occ => occ.ID == topPath.ID))).ToList();
            // Filter LeadingPart end segments
            segs.RemoveAll(segment => segment.FirstPoint is OccCLeadingPartBase || segment.LastPoint is OccCLeadingPartBase);

            // 2. Split them up into:
            //      Segments end connected to which touch (TCP_BUNDLE_DIM_END)
            var touching = segs.Where(seg => seg.FirstPoint.IsBundleDimEnd || seg.LastPoint.IsBundleDimEnd).ToList();
            //      Segments where both ends touch
            var bothTouching = segs.Where(seg => seg.FirstPoint.IsBundleDimEnd && seg.LastPoint.IsBundleDimEnd).ToList();
            //      Segments where no end touches
            touching = touching.Except(bothTouching).ToList();
            var nonTouching = segs.Except(touching).Except(bothTouching).ToList();

            // Touching and non-touching segments are joined into longer dimensionable segments,
            // while each segment with both ends touching becomes a dimensionable segment of its
            // own.
            var existingSegs = DimensioningUtilities.JoinSegments(_cDrawing, touching, nonTouching);
            existingSegs.AddRange(bothTouching.Select(seg => new DimensionableSegment(seg, _cDrawing)));
            return existingSegs;
        }

        private void CreateDimensionableWireSegments(IEnumerable<BaseOccurrence> occs)
        {
            // HasExposedWires
            // 1. Find Wire segments.
            // - Expand them to include connected segments and segments in parallel cable elements.
            var helper = new UncoveredLengthsHelper(_cDrawing, occs);

            // Copies the helper's wire segments into a new list owned by this creator.
            _wireSegs = new List<DimensionableSegment>(helper.WireSegmens);
        }
        #endregion

        #region helper classes
        /// <summary>
        /// Describes one dimension to create: its two attachment points, its cable unit, its layout
        /// quadrant, its kind and a callback run once the dimension exists.
        /// </summary>
        private class DimensionCreationData
        {
            /// <summary>
            /// Stands in for a missing point name, or for the id of an invalid point, in ToString
            /// and GetIds.
            /// </summary>
            private static string UnknownString = "Unknown";

            public DimensionConnectionInfo Point1Info;
            public DimensionConnectionInfo Point2Info;
            public OccCCableUnit CableUnit;
            public int SubCableunitIndex;
            public DirectionEnum QuadrantHorizontal;
            public VerticalDirectionEnum QuadrantVertical;
            public AutodimensionType AutodimensionType;
            /// <summary>
            /// Called after the renderable is created and before the dimension is handed to the
            /// layouters.
            /// </summary>
            public Action<OccCOuterDimension> AfterCreated;

            public DimensionCreationData()
            {
                // Starting with a no-op lets callers invoke AfterCreated without a null check.
                this.AfterCreated = dim => { };
            }

            /// <summary>
            /// Takes the cable unit and sub-index from point1Info.Point, so point1Info must not be
            /// null.
            /// </summary>
            public DimensionCreationData(DimensionConnectionInfo point1Info, DimensionConnectionInfo point2Info,
                DirectionEnum quadrantHorizontal, VerticalDirectionEnum quadrantVertical,
                AutodimensionType autodimensionType) : this()
            {
                Point1Info = point1Info;
                Point2Info = point2Info;
                QuadrantVertical = quadrantVertical;
                QuadrantHorizontal = quadrantHorizontal;
                AutodimensionType = autodimensionType;
                CableUnit = point1Info.Point.GetCableUnit();
                SubCableunitIndex = point1Info.Point.GetSubCableUnitIndex();
            }

            public override string ToString()
            {
                // Formats as "name1 <=> name2 | kind", using the placeholder for any missing name.
                return $"{Point1Info?.Point?.Name ?? UnknownString} <=> {Point2Info?.Point?.Name ?? UnknownString} | {AutodimensionType}";
            }

            /// <summary>
            /// Returns the pair key in both orders, for example ("A-B", "B-A"). A null id
            /// contributes an empty string.
            /// </summary>
            public Tuple<string, string> GetIds()
            {
                var point1 = (Point1Info.IsValid ? Point1Info.Point.ID : UnknownString) ?? "";
                var point2 = (Point2Info.IsValid ? Point2Info.Point.ID : UnknownString) ?? "";
                var id1 = point1 + "-" + point2;
                var id2 = point2 + "-" + point1;

                return new Tuple<string, string>(id1, id2);
            }
        }

        #endregion
    }
}
