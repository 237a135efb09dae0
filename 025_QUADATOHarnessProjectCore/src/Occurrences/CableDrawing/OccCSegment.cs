/*
 * Models one segment of a cable drawing between two control points and works out, for each wire,
 * bundle or cable element routed through it, where that path starts, ends and bends. End positions
 * come from the segment's first and last points. A point is replaced by the matching wire pin when
 * it has a connectable object or is a special component. CalculatedDirection, derived from the
 * layout graph, then decides whether the two ends are swapped and how bend points are spaced along
 * x. Layout runs LayoutJoinedControlPaths first, which fans out groups of paths sharing end
 * heights, and then gives a single bend point to paths that still have none. The layout graph is
 * cached through _layoutGraph and cleared by ResetCachedProperties, while _isMainEdge and the
 * first-closer bits in _flags stay cached once evaluated.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using C1.Win.C1FlexGrid;

    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Appearance;
    using QUADATO.Harness.Core.Attributes;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Relations;
    using QUADATO.Harness.CodeGenAttributes;
    using QUADATO.Harness.Graphics.Renderables.CableDrawing;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Extensions;
    using QUADATO.Harness.MathLib.Lists;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.MathLib.Utils;
    using QUADATO.Harness.ProjectCore.CableUnitGraph;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
    using QUADATO.Harness.ProjectCore.Organization;
    using QUADATO.Harness.ProjectCore.Tools;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;

    [SerializedClass("occcsegment")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdSegment")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Manufacturer", "Supplier" })]
    public class OccCSegment : OccCNonGraphBase, Base.IOccWithCachedProperties
    {
        // Color used for the segment's pattern; assigning PatternColor also sets
        // _customPatternColor, so the two always change together through the property.
        [Serialized("_clr")]
        protected FlexColor _patternColor;

        [Serialized("_custPattClr")]
        protected bool _customPatternColor;

        // True while FakeFirstPoint has moved the first point; UnfakeFirstPoint only restores the
        // point when this is set, so a stray unfake call does nothing.
        [Serialized("fakePosition1")]
        protected bool _fakedPosition1;

        // Same as _fakedPosition1 for the last point, set by FakeLastPoint and cleared by
        // UnfakeLastPoint.
        [Serialized("fakePosition2")]
        protected bool _fakedPosition2;

        [Serialized("hidden")]
        protected bool _hidden;

        [Serialized("pattern")]
        protected Pattern _pattern;

        protected SegHatchConfig _hatchConfig;

        [Serialized("direction")]
        protected DirectionEnum _direction;

        // Stored segment length; the parameterless constructor sets it to NaN.
        [Serialized("len")]
        protected float _length;

        [Serialized("bendpoints")]
        protected Point2ListDictionary _bendPoints;

        // Null means IsMainEdge has not been evaluated yet; once the layout graph answers, the
        // result stays here until the setter overwrites it.
        private bool? _isMainEdge;

        [NonSerialized]
        private int _flags;

        // Lazily built layout graph; the factory passed in Initialize calls
        // CableDrawing.GetLayoutGraph(this) when Value is read after construction or Reset.
        private OccCCachedValue<CuLayoutGraph> _layoutGraph;
        // One-based bit positions: the flag properties shift 1 left by (position - 1), so 1 gives
        // mask 1 and 2 gives mask 2.
        private readonly int IS_FIRST_CLOSER_FLAG_SET_BIT = 1;
        private readonly int IS_FIRST_CLOSER_FLAG_BIT = 2;

        public OccCSegment()
            : base()
        {
            // NaN marks the length as not given.
            Initialize(float.NaN);
        }

        public OccCSegment(FlexCableDrawing Organizer, float length)
            : base(Organizer)
        {
            Initialize(length);
        }

        public virtual void ResetCachedProperties()
        {
            // Only the layout graph is dropped; _isMainEdge and the IsFirstCloser bits keep their
            // earlier values.
            _layoutGraph.Reset();
        }

        public float GetLengthForWire(IOccCWire wire)
        {
            // The wire itself measures how much of its length lies in this segment.
            return wire.GetLengthInSegment(this);
        }

        // Does nothing when the segment has no first point or when point is null; otherwise moves
        // the first point onto point's position and records that, so UnfakeFirstPoint can undo it.
        public void FakeFirstPoint(OccCPoint point)
        {
            if (FirstPoint != null)
            {
                if (point == null)
                    return;

                FirstPoint.FakePosition(point);
                _fakedPosition1 = true;
            }
        }

        // Mirror of FakeFirstPoint for the last point, recorded in _fakedPosition2.
        public void FakeLastPoint(OccCPoint point)
        {
            if (LastPoint != null)
            {
                if (point == null)
                    return;

                LastPoint.FakePosition(point);
                _fakedPosition2 = true;
            }
        }

        // Restores the first point only if this segment faked it, then clears the record so a
        // second call does nothing.
        public void UnfakeFirstPoint()
        {
            if (_fakedPosition1 && FirstPoint != null)
            {
                FirstPoint.UnfakePosition();
                _fakedPosition1 = false;
            }
        }

        // Mirror of UnfakeFirstPoint for the last point.
        public void UnfakeLastPoint()
        {
            if (_fakedPosition2 && LastPoint != null)
            {
                LastPoint.UnfakePosition();
                _fakedPosition2 = false;
            }
        }

        // Builds the drawn geometry of one control path in this segment: ends from wire pins or
        // bundle points, ordered to match CalculatedDirection, bend points re-spaced between them,
        // and ends pulled back by coating lengths when modifyByCoating is set. Both end points
        // must be present, because the result of GetPositionsForWire or GetPositionsForBundle is
        // indexed at 0 and 1.
        public CPathSegmentGeometry GetPositionsForCPath(OccCControlPath cPath, bool modifyByCoating)
        {
            Point2[] firstAndLastPoint = null;
            if (cPath is Base.IOccCWire)
                firstAndLastPoint = GetPositionsForWire(cPath as Base.IOccCWire);
            else
                firstAndLastPoint = GetPositionsForBundle(cPath);

            bool cPathDeviatesDirection = false;

            DirectionEnum geometryDirection = this.CalculatedDirection;
            // For Right the ends are put in increasing x, for Left in decreasing x; e.g. Right
            // with ends (5,0) and (2,0) becomes (2,0),(5,0) and the deviation flag is set.
            if ((geometryDirection == DirectionEnum.Right && firstAndLastPoint[0].x > firstAndLastPoint[1].x) || (geometryDirection == DirectionEnum.Left && firstAndLastPoint[0].x < firstAndLastPoint[1].x))
            {
                cPathDeviatesDirection = true;
                CableDrawingUtilities.SwapPoints(ref firstAndLastPoint[0], ref firstAndLastPoint[1]);
            }

            List<Point2> bendPoints = new List<Point2>();
            // Existing bend points are copied from this path's control path segment, so the stored
            // list is not changed here unless it has exactly one entry, which UpdateBendPoints
            // edits in place.
            OccCControlPathSegment cPathSeg = cPath.GetControlPathSegmentForSegment(this);
            if (cPathSeg != null)
                bendPoints.AddRange(cPathSeg.BendPoints);
            // Keeps the bend points' y values but recomputes their x between the ordered ends.
            bendPoints = UpdateBendPoints(firstAndLastPoint, bendPoints);

            // check for coating problems
            OccCPoint realFirstPoint = GetRealFirstPoint(cPath);
            // A coating at the start shortens the drawn path by the coating node's displayed
            // length: subtracted from x for Right, added for Left, applied to index 0 after any
            // swap.
            if (realFirstPoint is OccCCoatingPoint && modifyByCoating)
            {
                float coatingOffset = (float)(realFirstPoint as OccCCoatingPoint).Node.TrulyDisplayedLength;
                if (geometryDirection == DirectionEnum.Right)
                    firstAndLastPoint[0].x -= coatingOffset;
                else
                    firstAndLastPoint[0].x += coatingOffset;
            }

            OccCPoint realLastPoint = GetRealLastPoint(cPath);
            // Same coating adjustment for the end at index 1.
            if (realLastPoint is OccCCoatingPoint && modifyByCoating)
            {
                float coatingOffset = (float)(realLastPoint as OccCCoatingPoint).Node.TrulyDisplayedLength;
                if (geometryDirection == DirectionEnum.Right)
                    firstAndLastPoint[1].x -= coatingOffset;
                else
                    firstAndLastPoint[1].x += coatingOffset;
            }

            return new CPathSegmentGeometry(firstAndLastPoint[0], firstAndLastPoint[1], bendPoints, cPathDeviatesDirection);
        }

        // Lays out all top control paths: grouped paths get fanned bend points first, then every
        // remaining path on a non-main edge or a wire segment receives one bend point if it has
        // none. Returns after the grouping step when either end point is missing.
        public void Layout()
        {
            LayoutJoinedControlPaths();

            if (FirstPoint == null || LastPoint == null)
                return;

            foreach (OccCControlPath cPath in TopControlPaths)
            {
                Point2[] firstAndLastPoint = null;
                if (cPath is Base.IOccCWire)
                {
                    firstAndLastPoint = GetPositionsForWire(cPath as Base.IOccCWire);

                    // For wires the x of an end that has a connectable object is taken from the
                    // segment's own point, not from the pin, so the bend is placed relative to the
                    // connector.
                    if (FirstPoint.HasConnectableObject)
                        firstAndLastPoint[0].x = FirstPoint.Translation.x;

                    if (LastPoint.HasConnectableObject)
                        firstAndLastPoint[1].x = LastPoint.Translation.x;
                }
                else
                    firstAndLastPoint = GetPositionsForBundle(cPath);

                // leftPoint and rightPoint sort the two ends by x; with equal x the first entry
                // counts as left.
                Point2 leftPoint = firstAndLastPoint[0].x <= firstAndLastPoint[1].x ? firstAndLastPoint[0] : firstAndLastPoint[1];
                Point2 rightPoint = firstAndLastPoint[0].x <= firstAndLastPoint[1].x ? firstAndLastPoint[1] : firstAndLastPoint[0];

                if (!IsMainEdge || IsWiresSegment)
                {
                    Point2List bendPoints = new Point2List();
                    // A lone path bends at CalculateBendPoint; several paths share
                    // HorizontalBendPosition as x and take the y of the right end for Right, of
                    // the left end otherwise.
                    if (TopControlPaths.Count() == 1)
                        bendPoints.Add(CalculateBendPoint(leftPoint, rightPoint));
                    else
                        bendPoints.Add(new Point2(HorizontalBendPosition, CalculatedDirection == DirectionEnum.Right ? rightPoint.y : leftPoint.y));

                    OccCControlPathSegment cPathSeg = cPath.GetControlPathSegmentForSegment(this);
                    // Bend points are only written when the path segment has none, so those placed
                    // by LayoutJoinedControlPaths or stored earlier are kept.
                    if (cPathSeg != null && cPathSeg.BendPoints.Count <= 0)
                    {
                        // The main edge gets this bend point only when its direction has been
                        // overridden.
                        if (!cPathSeg.Segment.IsMainEdge || cPathSeg.OverriddenDirection != DirectionEnum.Unset)
                            cPathSeg.BendPoints = bendPoints;
                    }
                }
            }
        }

        // Groups top control paths whose ends lie at the same heights and, for each group with at
        // least two paths, writes bend points that stack the paths vertically. maxDistance caps
        // the horizontal fan offset and verticalOffset is the step between stacked lines.
        public void LayoutJoinedControlPaths(float maxDistance = 0.01f, float verticalOffset = 0.005f)
        {
            // Returns null when an end point is missing, which ends the method here.
            List<List<OccCControlPath>> joinedCPathsOnlyConnecting = JoinControlPaths();
            if (joinedCPathsOnlyConnecting == null || joinedCPathsOnlyConnecting.Count <= 0)
                return;

            foreach (List<OccCControlPath> cPaths in joinedCPathsOnlyConnecting.Where(Path => Path.Count > 1))
            {
                Point2[] firstAndLastPoint = null;
                // The first path of a group supplies the reference end positions for the whole
                // group.
                if (cPaths[0] is Base.IOccCWire)
                {
                    firstAndLastPoint = GetPositionsForWire(cPaths[0] as Base.IOccCWire);
                }
                else
                {
                    firstAndLastPoint = new Point2[] { FirstPoint.Translation.ToPoint2(), LastPoint.Translation.ToPoint2() };
                }

                Point2 generalBendPoint = CalculateGeneralBendPosition(firstAndLastPoint[0], firstAndLastPoint[1]);

                bool fanInFanOut = false;
                //fan in fan out
                List<List<OccCSegment>> neighbourSegments = GetNeighbourSegments();
                // Fan-in/fan-out mode is used when each end of this segment touches exactly one
                // other segment and that segment carries only a content control path.
                if (neighbourSegments != null && neighbourSegments.Count == 2
                    && neighbourSegments[0].Count == 1 && neighbourSegments[0][0].IsContentCpathSegment
                    && neighbourSegments[1].Count == 1 && neighbourSegments[1][0].IsContentCpathSegment)
                {
                    fanInFanOut = true;
                }

                // Offset is a quarter of the vector from first to last point; if longer than
                // maxDistance it becomes a horizontal vector of length maxDistance. E.g. ends
                // (0,0) and (0.1,0) give (0.025,0), which is capped to (0.01,0), and rightOffset
                // is (-0.01,0).
                Vector2 leftOffset = new Vector2(FirstPoint.Translation.ToPoint2(), LastPoint.Translation.ToPoint2()) * 0.25f;
                leftOffset = (Math.Abs(leftOffset.Length) <= maxDistance) ? leftOffset : Vector2.UnitX * (Math.Sign(leftOffset.X) * maxDistance);
                Vector2 rightOffset = leftOffset * -1f;

                Vector2 lessNextLineDistance = Vector2.UnitY * verticalOffset;
                Vector2 moreNextLineDistance = Vector2.NegativeUnitY * verticalOffset;

                for (int i = 0; i < cPaths.Count; i++)
                {
                    Point2List bendPoints = new Point2List();
                    // Paths alternate around the base line: index 0 gets no offset, 1 gets -0.005,
                    // 2 gets +0.005, 3 gets -0.010, 4 gets +0.010 with the default verticalOffset.
                    Vector2 verticalOffsetVect = i > 0 ? (i % 2 == 0 ? lessNextLineDistance : moreNextLineDistance) : Vector2.Zeros;
                    verticalOffsetVect *= (i % 2 == 0) ? i / 2 : (i + 1) / 2;
                    // Without fan mode each path bends once at the shared point shifted
                    // vertically; in fan mode it bends twice, near each end, so lines spread out
                    // right after the first point and join again before the last.
                    if (!fanInFanOut)
                        bendPoints.Add(Math2D.GetRelativePoint(generalBendPoint, verticalOffsetVect));
                    else
                    {
                        bendPoints.Add(Math2D.GetRelativePoint(FirstPoint.Translation.ToPoint2(), leftOffset + verticalOffsetVect));
                        bendPoints.Add(Math2D.GetRelativePoint(LastPoint.Translation.ToPoint2(), rightOffset + verticalOffsetVect));
                    }

                    OccCControlPathSegment cPathSeg = cPaths[i].GetControlPathSegmentForSegment(this);
                    if (cPathSeg != null)
                    {
                        // Overwrites any existing bend points and stores the vertical shift as the
                        // path segment's Y offset.
                        cPathSeg.BendPoints = bendPoints;
                        cPathSeg.Yoffset = verticalOffsetVect.Y;
                    }
                }
            }
        }

        // Tells whether point is the end of this segment that the layout graph places further from
        // the center. A pin that is neither end is first mapped to its connectable object's point
        // or its special component. Returns null for a null or unmatched point or when there is no
        // layout graph; both end points must exist because their IDs are read.
        public bool? IsAtFurtherEnd(OccCPoint point)
        {
            if (point != null)
            {
                if (point is OccCPin && point.ID != FirstPoint.ID && point.ID != LastPoint.ID)
                {
                    OccCPin castPoint = point as OccCPin;

                    if (castPoint.ConnectableObject != null)
                        point = castPoint.ConnectableObject.Point;
                    else if (castPoint.SpecialComponent != null)
                        point = castPoint.SpecialComponent;
                }

                if (point.ID == FirstPoint.ID)
                {
                    return LayoutGraph?.IsFurtherFromCenter(FirstPoint, LastPoint);
                }
                else if (point.ID == LastPoint.ID)
                {
                    return LayoutGraph?.IsFurtherFromCenter(LastPoint, FirstPoint);
                }
            }

            return null;
        }

        // x is the midpoint of the two points; y depends on the stored Direction. Left takes the y
        // of the point with smaller x, Right the y of the point with larger x, Unset the larger y.
        // E.g. (0,2) and (4,5) give (2,2) for Left and (2,5) for Right.
        public Point2 CalculateGeneralBendPosition(Point2 startPoint, Point2 lastPoint)
        {
            Point2 bendPos = Point2.Invalid;
            if (Direction == DirectionEnum.Left)
                bendPos = new Point2(startPoint.x + ((lastPoint.x - startPoint.x) / 2), startPoint.x < lastPoint.x ? startPoint.y : lastPoint.y);
            else if (Direction == DirectionEnum.Right)
                bendPos = new Point2(startPoint.x + ((lastPoint.x - startPoint.x) / 2), startPoint.x > lastPoint.x ? startPoint.y : lastPoint.y);
            else
                bendPos = new Point2(startPoint.x + ((lastPoint.x - startPoint.x) / 2), Math.Max(startPoint.y, lastPoint.y));

            return bendPos;
        }

        // Returns an empty array when the wire or either end point is missing, otherwise the two
        // end translations, each replaced by the wire's pin position where GetPositionForWire
        // finds a match.
        public Point2[] GetPositionsForWire(IOccCWire wire)
        {
            if (wire == null)
                return new Point2[0];

            OccCPoint cSegmentFirstPoint = FirstPoint;
            OccCPoint cSegmentLastPoint = LastPoint;

            if (cSegmentFirstPoint == null || cSegmentLastPoint == null)
                return new Point2[0];

            Point2[] positions = new Point2[] { cSegmentFirstPoint.Translation.ToPoint2(), cSegmentLastPoint.Translation.ToPoint2() };

            positions[0] = GetPositionForWire(cSegmentFirstPoint, wire, positions[0]);
            positions[1] = GetPositionForWire(cSegmentLastPoint, wire, positions[1]);

            return positions;
        }

        // For a wire whose first point has a connectable object, returns the wire's start or end
        // pin on that same object, checking the start pin first. In every other case, and when
        // neither pin matches, it returns the segment's first point. FirstPoint must not be null
        // for wires.
        public OccCPoint GetRealFirstPoint(OccCControlPath cPath)
        {
            OccCPoint realFirstPoint = FirstPoint;
            if (cPath is Base.IOccCWire)
            {
                Base.IOccCWire wire = cPath as Base.IOccCWire;
                if (realFirstPoint.HasConnectableObject)
                {
                    if (wire.StartPin != null && wire.StartPin.ConnectableObject == realFirstPoint.ConnectableObject)
                        return wire.StartPin;
                    else if (wire.EndPin != null && wire.EndPin.ConnectableObject == realFirstPoint.ConnectableObject)
                        return wire.EndPin;
                }
                else
                    return FirstPoint;
            }
            else
                return FirstPoint;

            return realFirstPoint;
        }

        // Same lookup as GetRealFirstPoint for the last point.
        public OccCPoint GetRealLastPoint(OccCControlPath cPath)
        {
            OccCPoint realLastPoint = LastPoint;
            if (cPath is Base.IOccCWire)
            {
                Base.IOccCWire wire = cPath as Base.IOccCWire;
                if (realLastPoint.HasConnectableObject)
                {
                    if (wire.StartPin != null && wire.StartPin.ConnectableObject == realLastPoint.ConnectableObject)
                        return wire.StartPin;
                    else if (wire.EndPin != null && wire.EndPin.ConnectableObject == realLastPoint.ConnectableObject)
                        return wire.EndPin;
                }
                else
                    return LastPoint;
            }
            else
                return LastPoint;

            return realLastPoint;
        }

        // Reference comparison; returns null when EndPoint is neither end of this segment.
        public OccCPoint GetOtherPoint(OccCPoint EndPoint)
        {
            if (EndPoint == FirstPoint)
                return LastPoint;
            else if (EndPoint == LastPoint)
                return FirstPoint;
            else
                return null;
        }

        // Links this segment to its two points with SegmentToPoint relations indexed 0 and 1.
        // Nothing happens if either point is null, both have the same ID, or either point belongs
        // to a different organizer than this segment.
        internal void SetControlPoints(OccCPoint StartPoint, OccCPoint LastPoint, BaseAdapter segmentAdapter)
        {
            if (StartPoint != null && LastPoint != null && StartPoint.ID != LastPoint.ID &&
                this._organizer.ID == StartPoint.ParentOrganizer.ID && this._organizer.ID == LastPoint.ParentOrganizer.ID)
            {
                this._organizer.AddOccOccRelation(this, StartPoint, RelationType.SegmentToPoint, 0, segmentAdapter.GetRelationActions(RelationType.SegmentToPoint));
                this._organizer.AddOccOccRelation(this, LastPoint, RelationType.SegmentToPoint, 1, segmentAdapter.GetRelationActions(RelationType.SegmentToPoint));
            }
        }

        // Direction of travel from FromPoint to the other end by the sign of the x difference.
        // Returns Unset when FromPoint is null or not an end, when the vector is invalid, or when
        // both ends share the same x.
        public DirectionEnum GetSegmentDirection(OccCPoint FromPoint)
        {
            if (FromPoint != null)
            {
                if (FromPoint == FirstPoint || FromPoint == LastPoint)
                {
                    OccCPoint OtherPoint = FromPoint == FirstPoint ? LastPoint : FirstPoint;
                    Vector2 directionVector = new Vector2(FromPoint.Translation.ToPoint2(), OtherPoint.Translation.ToPoint2());
                    if (directionVector.IsValid())
                    {
                        if (directionVector.X > 0f)
                            return DirectionEnum.Right;
                        else if (directionVector.X < 0f)
                            return DirectionEnum.Left;
                        else
                            return DirectionEnum.Unset;
                    }
                }
            }

            return DirectionEnum.Unset;
        }

        // Matches the two IDs in either order; null or empty IDs and missing end points give
        // false.
        public bool IsBetweenPoints(string Point1Id, string Point2Id)
        {
            if (String.IsNullOrEmpty(Point1Id) || String.IsNullOrEmpty(Point2Id))
                return false;

            OccCPoint OccCLeftPoint = this.FirstPoint;
            OccCPoint OccCRightPoint = this.LastPoint;

            if (OccCLeftPoint != null && OccCRightPoint != null)
            {
                if (OccCLeftPoint.ID == Point1Id && OccCRightPoint.ID == Point2Id
                    || OccCLeftPoint.ID == Point2Id && OccCRightPoint.ID == Point1Id)
                {
                    return true;
                }
            }

            return false;
        }

        public R2DCControlPathSegment GetRenderableForCpath(OccCControlPath cPath)
        {
            if (cPath == null)
                return null;

            string cPathID = cPath.ID;
            // Finds this segment's control path segment belonging to cPath by comparing control
            // path IDs.
            OccCControlPathSegment cPathSeg = CableDrawingUtilities.SegmentGetControlPathSegments(this).FirstOrDefault(cPathSeg2 => { OccCControlPath path = cPathSeg2.ControlPath; return path != null && path.ID == cPathID; });
            if (cPathSeg != null)
                return cPathSeg.GetRenderable() as R2DCControlPathSegment;

            return null;
        }

        // Shared setup for both constructors. The layout graph factory is only stored here; the
        // graph is built on first access.
        private void Initialize(float length)
        {
            _flags = 0;
            _length = length;
            _type = OCC_TYPE.cSEGMENT;

            _direction = DirectionEnum.Unset;
            _isMainEdge = null;

            _bendPoints = new Point2ListDictionary();
            _fakedPosition1 = false;
            _fakedPosition1 = false;
            _hidden = false;
            _layoutGraph = new OccCCachedValue<CuLayoutGraph>(() => { return CableDrawing.GetLayoutGraph(this); });
        }

        // Picks where a wire actually meets point. For a connectable object, jumpers keep
        // backupPosition; otherwise the start or end pin on that object is used. For a special
        // component, the pin attached to it is used. Anything unmatched falls back to
        // backupPosition.
        private Point2 GetPositionForWire(OccCPoint point, IOccCWire wire, Point2 backupPosition)
        {
            if (point.HasConnectableObject)
            {
                // special case jumper
                if (wire.IsJumper)
                    return backupPosition;

                if (wire.StartPin != null && wire.StartPin.ConnectableObject == point.ConnectableObject)
                    return wire.StartPin.Translation.ToPoint2();
                else if (wire.EndPin != null && wire.EndPin.ConnectableObject == point.ConnectableObject)
                    return wire.EndPin.Translation.ToPoint2();
            }

            if (point is OccCSpecialComponentBase)
            {
                if (wire.StartPin != null && wire.StartPin.SpecialComponent == point)
                    return wire.StartPin.Translation.ToPoint2();
                else if (wire.EndPin != null && wire.EndPin.SpecialComponent == point)
                    return wire.EndPin.Translation.ToPoint2();

                return backupPosition;
            }

            return backupPosition;
        }

        // Returns an empty list for null or empty input. A single bend point is moved in place to
        // the x midpoint of the ends. Several are spaced evenly: h = |x0 - x1| / (n + 1), and
        // point i sits at x0 ± (i+1)·h, subtracting for the stored Direction Left. E.g. ends at x
        // 0 and 9 with two bends and Right give x 3 and 6. The y values are always kept.
        private List<Point2> UpdateBendPoints(Point2[] firstLastPoint, List<Point2> bendPoints)
        {
            if (bendPoints == null || bendPoints.Count == 0)
                return new List<Point2>();

            if (bendPoints.Count == 1)
            {
                Point2 centerPoint = Math2D.GetCenterPoint(firstLastPoint[0], firstLastPoint[1]);
                bendPoints[0] = new Point2(centerPoint.x, bendPoints[0].y);
            }
            else
            {
                double h = (double)Math.Abs(firstLastPoint[0].x - firstLastPoint[1].x) / (bendPoints.Count + 1);

                List<Point2> updatedBendPoints = new List<Point2>();
                for (int i = 0, count = bendPoints.Count; i < count; i++)
                {
                    Point2 p;
                    if (Direction == DirectionEnum.Left)
                        p = new Point2((float)(firstLastPoint[0].x - ((i + 1) * h)), bendPoints[i].y);
                    else
                        p = new Point2((float)(firstLastPoint[0].x + ((i + 1) * h)), bendPoints[i].y);

                    updatedBendPoints.Add(p);
                }

                return updatedBendPoints;
            }

            return bendPoints;
        }

        // Returns null when an end is missing; otherwise always two lists, the segments at the
        // first point and at the last point, each excluding this segment.
        private List<List<OccCSegment>> GetNeighbourSegments()
        {
            OccCPoint firstPoint = FirstPoint;
            OccCPoint lastPoint = LastPoint;

            if (firstPoint == null || lastPoint == null)
                return null;

            List<List<OccCSegment>> neighbours = new List<List<OccCSegment>>();

            neighbours.Add(new List<OccCSegment>());
            if (firstPoint.Segments != null)
                neighbours[0].AddRange(firstPoint.Segments.Where(Seg => Seg != this));

            neighbours.Add(new List<OccCSegment>());
            if (lastPoint.Segments != null)
                neighbours[1].AddRange(lastPoint.Segments.Where(Seg => Seg != this));

            return neighbours;
        }

        // Groups top control paths by end heights: a path joins an existing group when both end y
        // values match within IsCloseToZero, in the same or swapped order. E.g. ends at y (1,3)
        // and (3,1) share a group. Each key is the first member's position array and is only found
        // by the scan below. Paths whose positions do not have two entries are left out of every
        // group.
        private List<List<OccCControlPath>> JoinControlPaths()
        {
            OccCPoint firstPoint = FirstPoint;
            OccCPoint lastPoint = LastPoint;

            if (firstPoint == null || lastPoint == null)
                return null;

            OccCConnectableObject firstConnObj = firstPoint.HasConnectableObject  ? firstPoint.ConnectableObject : null;
            OccCConnectableObject lastConnObj = lastPoint.HasConnectableObject ? lastPoint.ConnectableObject : null;

            Dictionary<Point2[], List<OccCControlPath>> pos = new Dictionary<Point2[], List<OccCControlPath>>();

            foreach (var path in TopControlPaths)
            {
                GetPositionsForCPath(path, false);

                Point2[] firstAndLastPoint = null;
                if (path is Base.IOccCWire)
                {
                    firstAndLastPoint = GetPositionsForWire(path as Base.IOccCWire);
                }
                else
                {
                    firstAndLastPoint = new Point2[] { FirstPoint.Translation.ToPoint2(), LastPoint.Translation.ToPoint2() };
                }

                if (firstAndLastPoint.Length == 2)
                {
                    bool p = false;
                    foreach (Point2[] d in pos.Keys)
                    {
                        if ((Math.Abs(d[0].y - firstAndLastPoint[0].y).IsCloseToZero() && Math.Abs(d[1].y - firstAndLastPoint[1].y).IsCloseToZero())
                            || (Math.Abs(d[1].y - firstAndLastPoint[0].y).IsCloseToZero() && Math.Abs(d[0].y - firstAndLastPoint[1].y).IsCloseToZero()))
                        {
                            pos[d].Add(path);
                            p = true;
                            break;
                        }
                    }

                    if (!p)
                    {
                        pos.Add(firstAndLastPoint, new List<OccCControlPath>());
                        pos[firstAndLastPoint].Add(path);
                    }
                }
            }

            return pos.Values.ToList();
        }

        // Asks the layout graph whether the first point is not further from the center than the
        // last. Defaults to true when the graph, an end point or either layout occurrence is
        // missing.
        private bool EvaluateIsFirstCloser()
        {
            OccCPoint firstPoint = this.FirstPoint;
            OccCPoint lastPoint = this.LastPoint;
            CuLayoutGraph layoutGraph = this.LayoutGraph;

            if (layoutGraph != null && firstPoint != null && lastPoint != null)
            {
                BaseOccurrence firstPointOccurrence = CableDrawingUtilities.GetLayoutOccurrence(firstPoint);
                BaseOccurrence lastPointOccurrence = CableDrawingUtilities.GetLayoutOccurrence(lastPoint);

                // if it is wires/cable elements segment, do not use its wires/cable elements (OccCCableElement) as constituent edges (similar)
                if (IsCableElementSegment)
                {
                    // Works on a clone, so removing edges does not change the cached graph used
                    // elsewhere.
                    layoutGraph = layoutGraph.Clone();
                    RemoveEdges(layoutGraph);
                }

                if (firstPointOccurrence != null && lastPointOccurrence != null)
                    return !layoutGraph.IsFurtherFromCenterSpecial(firstPointOccurrence.ID, lastPointOccurrence.ID, this.ParentOrganizer as FlexCableDrawing);
            }

            return true;
        }

        // Removes edges from the cloned graph before the center comparison. Cable elements are the
        // sub-entities of the cable owning the first top path, if that path is a cable element.
        // For each cable wire, edges between its end nodes that carry none of these elements are
        // removed. For each shield, edges at the nodes of its first and last pins that carry none
        // of them are removed.
        private void RemoveEdges(CuLayoutGraph layoutGraph)
        {
            List<OccCControlPath> cPaths = this.TopControlPaths.ToList();
            List<OccCCableElement> cableElements = (cPaths.Count > 0 ? (cPaths[0] as OccCCableElement)?.Cable?.GetAllSubEntities() : new List<OccCCableElement>()) ?? new List<OccCCableElement>();
            HashSet<string> cableElementsIDs = cableElements.Select((OccCCableElement cabElem) => cabElem.ID).ToHashSet();

            if (cableElementsIDs.Count <= 0)
                return;

            foreach (OccCCableWire wire in cableElements.OfType<OccCCableWire>())
            {
                CuLayoutGraphNode startLayoutNode = null;
                OccCPin startPin = wire.StartPin;
                OccCConnectableObject connObj = startPin?.ConnectableObject;
                if (connObj != null)
                    startLayoutNode = layoutGraph.GetNodeByID(connObj.ID);
                else if (startPin != null && startPin.SpecialComponent != null)
                    startLayoutNode = layoutGraph.GetNodeByID(startPin.SpecialComponent.ID);

                CuLayoutGraphNode endLayoutNode = null;
                OccCPin endPin = wire.EndPin;
                connObj = endPin?.ConnectableObject;
                if (connObj != null)
                    endLayoutNode = layoutGraph.GetNodeByID(connObj.ID);
                else if (endPin != null && endPin.SpecialComponent != null)
                    endLayoutNode = layoutGraph.GetNodeByID(endPin.SpecialComponent.ID);

                List<CuLayoutGraphEdge> edges = new List<CuLayoutGraphEdge>();
                if (startLayoutNode != null && endLayoutNode != null)
                {
                    // Edges are collected into a list first, so the graph is not modified while
                    // GetAllEdgesBetween is being enumerated.
                    edges.AddRange(layoutGraph.GetAllEdgesBetween(startLayoutNode, endLayoutNode).Where((edge) => !edge.ComponentIDs.Intersect(cableElementsIDs).Any()).ToList());
                }

                foreach (CuLayoutGraphEdge edge in edges)
                {
                    layoutGraph.RemoveEdge(edge);
                }
            }

            foreach (OccCShield shield in cableElements.OfType<OccCShield>())
            {
                CuLayoutGraphNode edgeLayoutNode = null;
                List<OccCPoint> shieldPathPoints = shield.GetPathControlPoints();
                if (shieldPathPoints != null && shieldPathPoints.Count > 0)
                {
                    List<CuLayoutGraphEdge> connectedEdgesNotToBeRemoved = new List<CuLayoutGraphEdge>();

                    if (shieldPathPoints[0] is OccCPin)
                    {
                        OccCPin shieldStartPin = shieldPathPoints[0] as OccCPin;
                        edgeLayoutNode = shieldStartPin.ConnectableObject != null ? layoutGraph.GetNodeByID(shieldStartPin.ConnectableObject.ID) : (shieldStartPin.SpecialComponent != null ? layoutGraph.GetNodeByID(shieldStartPin.SpecialComponent.ID) : null);

                        if (edgeLayoutNode != null)
                        {
                            connectedEdgesNotToBeRemoved.AddRange(layoutGraph.GetAllEdges(edgeLayoutNode).Where((edge) => !edge.ComponentIDs.Intersect(cableElementsIDs).Any()).ToList());
                        }
                    }

                    if (shieldPathPoints[shieldPathPoints.Count - 1] is OccCPin)
                    {
                        OccCPin shieldEndPin = shieldPathPoints[shieldPathPoints.Count - 1] as OccCPin;
                        edgeLayoutNode = shieldEndPin.ConnectableObject != null ? layoutGraph.GetNodeByID(shieldEndPin.ConnectableObject.ID) : (shieldEndPin.SpecialComponent != null ? layoutGraph.GetNodeByID(shieldEndPin.SpecialComponent.ID) : null);

                        if (edgeLayoutNode != null)
                        {
                            connectedEdgesNotToBeRemoved.AddRange(layoutGraph.GetAllEdges(edgeLayoutNode).Where((edge) => !edge.ComponentIDs.Intersect(cableElementsIDs).Any()).ToList());
                        }
                    }

                    foreach (CuLayoutGraphEdge connectedEdge in connectedEdgesNotToBeRemoved)
                    {
                        layoutGraph.RemoveEdge(connectedEdge);
                    }
                }
            }
        }

        // Returns two Point2.Zero entries when an end is missing; otherwise the translations of
        // the first and last point, so the result always has two entries.
        public Point2[] GetPositionsForBundle(OccCControlPath controlPath)
        {
            OccCPoint firstPoint = FirstPoint;
            OccCPoint lastPoint = LastPoint;
            Point2[] firstLastPoint = new Point2[2];

            if (firstPoint == null || lastPoint == null)
                return new Point2[] { Point2.Zero, Point2.Zero };

            if (firstPoint is OccCPin)
            {
                OccCPin firstPin = firstPoint as OccCPin;
                firstLastPoint[0] = firstPin.Translation.ToPoint2();
            }
            else
                firstLastPoint[0] = firstPoint.Translation.ToPoint2();

            if (lastPoint is OccCPin)
            {
                OccCPin lastPin = lastPoint as OccCPin;
                firstLastPoint[1] = lastPin.Translation.ToPoint2();
            }
            else
                firstLastPoint[1] = lastPoint.Translation.ToPoint2();

            return firstLastPoint;
        }

        // One bend point between the ends. For Right, a library entity with a connection point at
        // the left end shifts that end inward by half its DimensionWidth before taking the x
        // midpoint with the right end, keeping the left y. Failing that, a right-end entity is
        // used, keeping the right y. Left direction checks the right end first. E.g. Right, left
        // (0,1), right (10,4), left width 4: (2,1) and (10,4) give (6,1). Without entities: (5,4)
        // for Right, (5,1) otherwise.
        private Point2 CalculateBendPoint(Point2 leftPoint, Point2 rightPoint)
        {
            if (Direction == DirectionEnum.Right)
            {
                if (LeftEnd is OccCPointLibEntityWithConnPnt)
                {
                    OccCPointLibEntityWithConnPnt casted = LeftEnd as OccCPointLibEntityWithConnPnt;
                    return new Point2(Math2D.GetCenterPoint(rightPoint, Math2D.GetRelativePoint(leftPoint, new Vector2(0.5f * casted.DimensionWidth, 0f))).x, leftPoint.y);
                }
                else if (RightEnd is OccCPointLibEntityWithConnPnt)
                {
                    OccCPointLibEntityWithConnPnt casted = RightEnd as OccCPointLibEntityWithConnPnt;
                    return new Point2(Math2D.GetCenterPoint(leftPoint, Math2D.GetRelativePoint(rightPoint, new Vector2(-0.5f * casted.DimensionWidth, 0f))).x, rightPoint.y);
                }
                else
                    return new Point2(leftPoint.x + 0.5f * Math.Abs(rightPoint.x - leftPoint.x), rightPoint.y);
            }
            else
            {
                if (RightEnd is OccCPointLibEntityWithConnPnt)
                {
                    OccCPointLibEntityWithConnPnt casted = RightEnd as OccCPointLibEntityWithConnPnt;
                    return new Point2(Math2D.GetCenterPoint(leftPoint, Math2D.GetRelativePoint(rightPoint, new Vector2(-0.5f * casted.DimensionWidth, 0f))).x, rightPoint.y);
                }
                else if (LeftEnd is OccCPointLibEntityWithConnPnt)
                {
                    OccCPointLibEntityWithConnPnt casted = LeftEnd as OccCPointLibEntityWithConnPnt;
                    return new Point2(Math2D.GetCenterPoint(rightPoint, Math2D.GetRelativePoint(leftPoint, new Vector2(0.5f * casted.DimensionWidth, 0f))).x, leftPoint.y);
                }
                else
                    return new Point2(rightPoint.x - 0.5f * Math.Abs(rightPoint.x - leftPoint.x), leftPoint.y);
            }
        }

        #region Properties

        public OccCControlPathSegment ControlPathSegment
        {
            get
            {
                return Children.OfType<OccCControlPathSegment>().SingleOrDefaultSafe();
            }
        }

        // May be null; callers in this class check for that before use.
        protected CuLayoutGraph LayoutGraph { get { return _layoutGraph.Value; } }

        // Common bend x for several paths, built from each path segment's raw start and end x.
        // When the start x values and end x values form ranges that do not overlap, the middle of
        // the gap is returned. E.g. starts {0,2} and ends {6,8} give 2 + 0.5·4 = 4. Otherwise it
        // is the midpoint of the two averages, e.g. starts {0,5} and ends {3,8} give averages 2.5
        // and 5.5, so 4. With no path segments the smaller end x of the segment is returned.
        public float HorizontalBendPosition
        {
            get
            {
                List<float> startPos = new List<float>();
                List<float> endPos = new List<float>();
                foreach (OccCControlPath SegmentInpath in this.TopControlPaths)
                {
                    OccCControlPathSegment occcontrolpath = SegmentInpath.GetControlPathSegmentForSegment(this);
                    if (occcontrolpath != null)
                    {
                        Tuple<float, float> xPositions = occcontrolpath.GetRawXPositionsForCPath();
                        startPos.Add(xPositions.Item1);
                        endPos.Add(xPositions.Item2);
                    }
                }

                float firstX = this.FirstPoint.Translation.X;
                float lastX = this.LastPoint.Translation.X;
                float segmentStartX = (firstX <= lastX ? firstX : lastX);
                float segmentEndX = (lastX >= firstX ? lastX : firstX);

                float startX = segmentStartX;
                float endX = segmentEndX;
                float min = segmentStartX;
                float max = min;

                if (startPos.Count > 0)
                {
                    segmentStartX = startPos.Min();
                    segmentEndX = startPos.Max();

                    startX = endPos.Min();
                    endX = endPos.Max();
                }

                if (segmentEndX < startX)
                {
                    return segmentEndX + 0.5f * (startX - segmentEndX);
                }
                else if (endX < segmentStartX)
                {
                    return endX + 0.5f * (segmentStartX - endX);
                }

                if (startPos.Count > 0)
                {
                    min = startPos.Average();
                    max = endPos.Average();
                }

                if (min < max)
                {
                    return min + 0.5f * (max - min);
                }

                return max + 0.5f * (min - max);
            }
        }

        public bool IsCableElementSegment
        {
            get
            {
                // True when every top path other than an OccCCable is a cable element, which also
                // holds when no such paths remain, since All on an empty sequence is true.
                return TopControlPaths.WhereNot(cPath => cPath is OccCCable).All(cPath => cPath is OccCCableElement);
            }
        }

        // Compares the y of the left and right ends: a smaller left y gives Down, a larger one Up,
        // equal gives Unset. For the stored Direction Right the result is negated through its
        // integer value, which relies on Up and Down being negatives of each other.
        public VerticalDirectionEnum VerticalDirection
        {
            get
            {
                OccCPoint cSegmentleftPoint = this.LeftEnd;
                OccCPoint cSegmentrightPoint = this.RightEnd;

                Point2 firstPoint = (cSegmentleftPoint != null ? cSegmentleftPoint.Translation.ToPoint2() : Point2.Invalid);
                Point2 lastPoint = (this.LastPoint != null ? cSegmentrightPoint.Translation.ToPoint2() : Point2.Invalid);

                if (firstPoint.IsValid() && lastPoint.IsValid())
                {
                    VerticalDirectionEnum result = (firstPoint.y < lastPoint.y ? VerticalDirectionEnum.Down : (firstPoint.y > lastPoint.y ? VerticalDirectionEnum.Up : VerticalDirectionEnum.Unset));
                    if (Direction == DirectionEnum.Right)
                        result = (VerticalDirectionEnum)(-1 * (int)(result));

                    return result;
                }

                return VerticalDirectionEnum.Unset;
            }
        }

        // With equal x both LeftEnd and RightEnd return LastPoint.
        public OccCPoint LeftEnd
        {
            get
            {
                if (this.FirstPoint.Translation.x < this.LastPoint.Translation.x)
                    return this.FirstPoint;
                else
                    return this.LastPoint;
            }
        }

        public OccCPoint RightEnd
        {
            get
            {
                if (this.FirstPoint.Translation.x > this.LastPoint.Translation.x)
                    return this.FirstPoint;
                else
                    return this.LastPoint;
            }
        }

        // NaN when created through the parameterless constructor.
        public float Length => this._length;

        public bool Hidden
        {
            get
            {
                return _hidden;
            }
            set
            {
                _hidden = value;
            }
        }

        // Leading-part segments never count; otherwise true only when there is at least one top
        // path and all of them are wires.
        public bool IsWiresSegment
        {
            get
            {
                if (this.IsLeadingPartSegment)
                    return false;

                List<OccCControlPath> cPathes = this.TopControlPaths.ToList<OccCControlPath>();
                if (cPathes != null && cPathes.Any())
                {
                    if (cPathes.All(path => path is QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base.IOccCWire))
                        return true;
                }

                return false;
            }
        }

        public bool IsJumperSegment
        {
            get
            {
                // Only evaluated for wire segments, so the cast to IOccCWire inside the predicate
                // always succeeds.
                if (this.IsWiresSegment)
                    return TopControlPaths.SingleOrDefaultSafe(wire => (wire as QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base.IOccCWire).IsJumper) != null;

                return false;
            }
        }

        // True only for exactly one top path that is a content control path.
        public bool IsContentCpathSegment
        {
            get
            {
                // if there is just 1 content path and nothing else
                List<OccCControlPath> cPathes = this.TopControlPaths.ToList<OccCControlPath>();
                if (cPathes.Count() == 1 && cPathes[0].IsContentControlPath)
                    return true;

                return false;
            }
        }

        // True only for exactly one top path that is a bundle, bundle protection or OccCTwistAH.
        public bool IsBundleSegment
        {
            get
            {
                List<OccCControlPath> cPathes = this.TopControlPaths.ToList<OccCControlPath>();
                if (cPathes.Count() == 1)
                {
                    if (cPathes[0] is OccCBundle || cPathes[0] is OccCBundleProtection || cPathes[0] is OccCTwistAH)
                        return true;
                }

                return false;
            }
        }

        public bool IsLeadingPartSegment
        {
            get
            {
                return this.FirstPoint is OccCLeadingPartBase || this.LastPoint is OccCLeadingPartBase;
            }
        }

        [EditableAttribute(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance")]
        public FlexColor PatternColor
        {
            get { return _patternColor; }
            // Any assignment, even of the current color, marks the color as custom.
            set
            {
                _customPatternColor = true;
                _patternColor = value;
            }
        }

        // Stored direction, independent of CalculatedDirection; CalculateGeneralBendPosition,
        // UpdateBendPoints, CalculateBendPoint and VerticalDirection read this one.
        public DirectionEnum Direction
        {
            get
            {
                return this._direction;
            }
            set
            {
                this._direction = value;
            }
        }

        public IEnumerable<OccCSegment> FirstPointSegments
        {
            get
            {
                IEnumerable<OccCSegment> occCIPointSegments = QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableDrawingUtilities.SegmentGetFirstPointSegments(this);
                if (occCIPointSegments != null)
                    return occCIPointSegments;

                return null;
            }
        }

        public IEnumerable<OccCSegment> LastPointSegments
        {
            get
            {
                IEnumerable<OccCSegment> occCIPointSegments = QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableDrawingUtilities.SegmentGetLastPointSegments(this);
                if (occCIPointSegments != null)
                    return occCIPointSegments;

                return null;
            }
        }

        // Direction derived from the layout graph instead of the stored value. For a main edge it
        // depends on whether the first point's layout occurrence is the left main node and which
        // main node has exactly one outgoing edge. Every other case gives Left. For other edges it
        // points from the closer end to the further end along x. E.g. first closer with x 0 and
        // last at 5 gives Right. Equal x gives Left.
        public DirectionEnum CalculatedDirection
        {
            get
            {
                if (IsMainEdge)
                {
                    string firstLayputOccId = CableDrawingUtilities.GetLayoutOccurrence(FirstPoint)?.ID;

                    CuLayoutGraphNode leftMainNode = this.LayoutGraph.LeftMainNode;
                    if (firstLayputOccId == leftMainNode.ID)
                    {
                        if (this.LayoutGraph.GetEdgesFrom(leftMainNode).Count() == 1)
                        {
                            if (this.FirstPoint.Translation.x < LastPoint.Translation.X)
                                return DirectionEnum.Left;
                            else
                                return DirectionEnum.Right;
                        }
                        else if (this.LayoutGraph.GetEdgesFrom(this.LayoutGraph.RightMainNode).Count() == 1)
                        {
                            if (FirstPoint.Translation.x > LastPoint.Translation.x)
                                return DirectionEnum.Left;
                            else
                                return DirectionEnum.Right;
                        }
                        else
                            return DirectionEnum.Right;
                    }
                    else
                        return DirectionEnum.Left;
                }
                else
                {
                    var firstPoint = FirstPoint;
                    var lastPoint = LastPoint;

                    // IsFirstCloser is evaluated once and then cached in _flags.
                    if (IsFirstCloser)
                    {
                        if (lastPoint.Translation.x > firstPoint.Translation.x)
                            return DirectionEnum.Right;
                        else
                            return DirectionEnum.Left;
                    }

                    if (firstPoint.Translation.x > lastPoint.Translation.x)
                        return DirectionEnum.Right;
                    else
                        return DirectionEnum.Left;
                }
            }
        }

        public IEnumerable<OccCControlPath> ControlPaths
        {
            get
            {
                return CableDrawingUtilities.SegmentGetControlPaths(this);
            }
        }

        public IEnumerable<OccCControlPath> TopControlPaths
        {
            get
            {
                return CableDrawingUtilities.SegmentGetTopControlPaths(this);
            }
        }

        // Looked up on each read rather than stored, which is why methods copy it into a local
        // before several uses.
        public OccCPoint FirstPoint
        {
            get
            {
                return CableDrawingUtilities.SegmentGetFirstPoint(this);
            }
        }

        public OccCPoint LastPoint
        {
            get
            {
                return CableDrawingUtilities.SegmentGetLastPoint(this);
            }
        }

        // A new list on every call; entries can be null when an end is missing.
        public List<OccCPoint> FirstAndLastPoint
        {
            get
            {
                return new List<OccCPoint>()
                {
                    this.FirstPoint,
                    this.LastPoint
                };
            }
        }

        // True when exactly one of the two ends has a connectable object; false if either end is
        // missing.
        public bool IsFanSegment
        {
            get
            {
                OccCPoint firstPoint = this.FirstPoint;
                OccCPoint lastPoint = this.LastPoint;

                if (firstPoint == null || lastPoint == null)
                    return false;

                if ((firstPoint.HasConnectableObject && !lastPoint.HasConnectableObject)
                    || (!firstPoint.HasConnectableObject && lastPoint.HasConnectableObject))
                    return true;

                return false;
            }
        }

        // Evaluated from the layout graph on first read and then cached. Without a graph false is
        // returned uncached, so a later read tries again. The setter overrides the cached value.
        public bool IsMainEdge
        {
            get
            {
                if (!_isMainEdge.HasValue)
                {
                    if (this.LayoutGraph != null)
                        _isMainEdge = this.LayoutGraph.IsEdgeMainEdge(this.FirstPoint, this.LastPoint);
                    else
                        return false;
                }

                return _isMainEdge.Value;
            }
            set { _isMainEdge = value; }
        }

        public IEnumerable<OccCOuterDimension> Dimensions
        {
            get
            {
                return CableDrawingUtilities.SegmentGetDimensions(this);
            }
        }

        // Reads and writes mask 1 of _flags, recording that IsFirstCloser holds a real value.
        protected bool IsFirstIsCloserSet
        {
            get
            {
                int bit = 1;
                bit <<= (IS_FIRST_CLOSER_FLAG_SET_BIT - 1);
                return (_flags & bit) != 0;
            }
            set
            {
                int bit = 1;
                bit <<= (IS_FIRST_CLOSER_FLAG_SET_BIT - 1);
                if (value)
                    _flags |= bit;
                else
                    _flags &= ~bit;
            }
        }

        // The getter evaluates EvaluateIsFirstCloser on first use and stores it in mask 2. The
        // setter also marks the value as set, so later reads skip the evaluation until _flags is
        // reset.
        protected bool IsFirstCloser
        {
            get
            {
                if (!IsFirstIsCloserSet)
                    IsFirstCloser = EvaluateIsFirstCloser();

                int bit = 1;
                bit <<= (IS_FIRST_CLOSER_FLAG_BIT - 1);
                return (_flags & bit) != 0;
            }
            set
            {
                int bit = 1;
                bit <<= (IS_FIRST_CLOSER_FLAG_BIT - 1);
                if (value)
                    _flags |= bit;
                else
                    _flags &= ~bit;

                IsFirstIsCloserSet = true;
            }
        }

        // Selecting the segment passes the selection on; GetTransferSelectionTo supplies the
        // targets.
        public override bool TransferSelection
        {
            get { return true; }
        }

        #endregion Properties

        #region Overrides

        public override bool IsOrganizedByLayers => false;

        public override string ToString()
        {
            return String.Format("OccCSegment[{0}] {1} - {2}", ID, FirstPoint != null ? FirstPoint.Name : "null", LastPoint != null ? LastPoint.Name : "null");
        }

        // A segment has no derived drawing representative.
        public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative()
        {
            return null;
        }

        // Passes data and action through unchanged. Propagation continues only for a removal whose
        // previous invoker is neither a control path nor an OccCWire.
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;

            if (action == RelationAction.Removing && !((prevInvoker is OccCControlPath) || (prevInvoker is OccCWire)))
                outContinue = true;
        }

        // Same propagation rule as InternalSnaphotCreate; always returns an empty command list.
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot = false)
        {
            List<DynamicCommandItem> retVal = new List<DynamicCommandItem>();
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;

            if (action == RelationAction.Removing && !((prevInvoker is OccCControlPath) || (prevInvoker is OccCWire)))
                outContinue = true;

            return retVal;
        }

        #endregion

        public override List<BaseOccurrence> GetTransferSelectionTo()
        {
            // Selection moves to the top control paths; any that are not BaseOccurrence become
            // null entries.
            return TopControlPaths.Select(p => p as BaseOccurrence).ToList();
        }
    }
}
