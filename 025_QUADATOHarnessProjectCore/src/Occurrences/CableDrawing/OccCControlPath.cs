namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    using QUADATO.Harness.CodeGenAttributes;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.Interfaces;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Appearance;
    using QUADATO.Harness.Core.Attributes;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Core.Relations;
    using QUADATO.Harness.Core.Settings;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Core.Extensions;
    using QUADATO.Harness.Graphics;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.CableDrawing;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Extensions;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.MathLib.Utils;
    using QUADATO.Harness.PlatformCore;
    using QUADATO.Harness.ProjectCore.CableUnitGraph;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.ProjectCore.Organization;
    using QUADATO.Harness.ProjectCore.Tools;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters;
    using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Base class of all the control path types, everything that needs to have controlpoints and be rendered is described here.
    /// </summary>
    [Serializable]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] {
        "WeightPerItem", "CostPerItem", "WeightPerUnit",
        "CostPerUnit", "ERPNumber", "LeadTime",
        "ManufacturingColor", "MinimumOrderQuantity", "Temperature"
    })]
    [SerializedClass("occccontrolpath")]
    public abstract class OccCControlPath :
        OccCGraphDerrivedBase, IWithKeypoints, IUpdatable,
        IOccWithCachedProperties
    {
        // Index of the first control point
        public static readonly int FirstControlPointIndex = 0;
        internal static readonly RelationType ControlPathToSegmentRelType = RelationType.ControlPathToSegment;

        // Properties Marked as [serialized] are saved during save operation with a given string
        // If this will change (rename or so) it will be neccessary to add a special select which will
        // load the data and write it into new file.
        // do not mark property as [serialized] ists name must remain same or delete the property and
        // empty its read&write methods.
        #region Save members
        [Serialized("origPatt")]
        protected Pattern _originalPattern;

        [Serialized("overPatt")]
        protected Pattern _overridePattern;

        [Serialized("obesity")]
        protected ValueHolder _outsideDiameter;
        
        [Serialized("mcolor")]
        protected FlexMultiColor _multiColor;

        [Serialized("patternOverriden")]
        protected bool _patternOverriden;

        [Serialized("bendingRadius")]
        protected float _bendingRadius;

        [Serialized("len")]
        protected float _length;

        [Serialized("elclass")]
        protected string _elClass;

        [Serialized("fgs")]
        protected int _flags;

        [Serialized("cclr")]
        protected FlexColor _customColor;

        [Serialized("rendDiam")]
        protected float _renderDiameter;

        [Serialized("applyColor")]
        protected bool _applyColor;

        [NonSerialized]
        protected List<Point3> _keyPoints;
        #endregion

        #region Cached values
        protected OccCCachedValue<List<OccCControlPathSegment>> _controlPathSegments;
        protected OccCCachedValue<CuLayoutGraph> _layoutGraph;
        #endregion

        #region Abstract members
        public abstract R2DCControlPathSegment GetCpathRenderable();

        public abstract bool IsContentControlPath { get; }

        public abstract IControlPathWithContent AsControlPathWithContent { get; }
        #endregion

        #region Initialization
        public OccCControlPath()
            : base() { Initialize(); }

        public OccCControlPath(FlexCableDrawing organizer) :
                base(organizer)
        {
            Initialize();
        }

        private void Initialize()
        {
            _elClass = string.Empty;
            _bendingRadius = float.NaN;
            _type = OCC_TYPE.cCONTROLPATH;
            _outsideDiameter = new ValueHolder(0.0, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length);
            _multiColor = new FlexMultiColor();
            _multiColor.Major = FlexColor.Black;
            _multiColor.Minor = FlexColor.Invalid;
            _originalPattern = null;
            _overridePattern = null;
            _patternOverriden = false;
            _length = 0;
            _applyColor = true;//If it is dao3 file, we want to show color
            _lengthUnit = (UNIT)Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);
            SetRenderDiameterInvalid();
            _selectable = true;
            _customColor = FlexColor.Invalid;
            
            _controlPathSegments = new OccCCachedValue<List<OccCControlPathSegment>>(
                () => CableDrawingUtilities.CpathGetAllControlPathSegments(this).ToList());

            _layoutGraph = new OccCCachedValue<CuLayoutGraph>(()=> CableDrawing.GetLayoutGraph(this));
        }
        #endregion

        #region Children classes
        /// <summary>
        /// Recreate all segments renderabes for cpathsegments
        /// </summary>
        private void CreateChildren(R2DCControlPath topRend, ZOrderManager zorderMan)
        {
            foreach (OccCControlPathSegment item in this.ControlPathSegments)
            {
                IRenderable rend = item.CreateRenderable(topRend, zorderMan);
                R2DCControlPathSegment renderable = rend as R2DCControlPathSegment;
                if (renderable != null)
                {
                    OccCSegment segment = item.Segment;
                    renderable.Hidden = segment.Hidden;
                }
            }
        }
        #endregion

        #region Helper functions

        private List<OccCSegment> FindSegmentsBetween(OccCPoint point1, OccCPoint point2)
        {
            OccCPoint firstroutedpoint = TransformPointToSegmentPoint(point1);
            OccCPoint secondroutedpoint = TransformPointToSegmentPoint(point2);
            // If the first point has no segment belonging to this path the method gives up early
            // and returns an empty list, so GetDistance then yields 0.
            if (CableDrawingUtilities.SegmentGetSegmentsAtPoint(firstroutedpoint).Where(seg => seg.ControlPaths.Contains(this)).ToList().Count == 0)
            {
                // If the first point has no segment of this path, the segments can not be found.
                return new List<OccCSegment>();
            }

            OccurrenceIDComparer occComparer = new OccurrenceIDComparer();

            List<OccCPoint> pointlist = this.GetPathControlPoints();
            // Only the two end points are mapped to their segment points, because the arguments
            // were mapped the same way; inner points are compared as they stand.
            pointlist[0] = TransformPointToSegmentPoint(pointlist[0]);
            pointlist[pointlist.Count - 1] =
                TransformPointToSegmentPoint(pointlist[pointlist.Count - 1]);

            // Eliminate any two identical points in a row from the pointlist
            // yes, we have to do it.
            EliminateTwoIdenticalPoints(pointlist, 0);
            // This runs after the first removal, so Count - 2 is taken from the list as it now
            // stands. An index that is out of range is ignored by the helper.
            EliminateTwoIdenticalPoints(pointlist, pointlist.Count - 2);

            // This is a second check on the tail, in case the list is short enough that the
            // earlier removals shifted which pair is now last.
            if (pointlist.Count > 1 && pointlist.Last() == pointlist[pointlist.Count - 2])
            {
                pointlist.RemoveAt(pointlist.Count - 1);
            }

            // IndexOf returns -1 when a point is missing. If one index is -1 the loop starts at -1
            // and reads pointlist[-1], so both points are expected to be on the path;
            // ArePointsOnPath checks this in GetDistance.
            int firstroutedindex = pointlist.IndexOf(firstroutedpoint);
            int secondroutedindex = pointlist.IndexOf(secondroutedpoint);

            List<OccCSegment> resultlist = new List<OccCSegment>();
            // The walk goes from the lower index to the higher one, so the order of the two
            // arguments does not matter. Equal points give an empty result.
            for (int i = Math.Min(firstroutedindex, secondroutedindex),
                max = Math.Max(firstroutedindex, secondroutedindex); i < max; i++)
            {
                // Several paths can share a segment between the same two points, so only a segment
                // related to this path is taken. The comparer matches by ID, not by reference.
                OccCSegment resultseg = CableDrawingUtilities.SegmentFindSegmentsBetween(pointlist[i], pointlist[i + 1])
                    .FirstOrDefault((seg) => seg.ControlPaths.Contains(this, occComparer));
                if (resultseg != null)
                {
                    resultlist.Add(resultseg);
                }
                else
                {
                    // Even if one fails, the segment can not be computed
                    // and so, we need to return: NOTHING!
                    return new List<OccCSegment>();
                }
            }

            return resultlist;
        }

        private void EliminateTwoIdenticalPoints(List<OccCPoint> points, int indexOfFirstOne)
        {
            // Nothing is done when the index is outside the range 0..Count-2. Only one duplicate
            // is removed per call, not a whole run of them.
            if (indexOfFirstOne >= 0 && indexOfFirstOne < points.Count - 1 &&
                points[indexOfFirstOne] == points[indexOfFirstOne + 1])
            {
                points.RemoveAt(indexOfFirstOne + 1);
            }
        }

        // Return the point where a wire should be connected in case that the wire shall draw its length bom annotation
        // The main idea is to return point in the middle of the mainedge.
        private Point3 GetHookUpPositionForMainSegment(OccCSegment bomedSegment, List<BendPoint> segmentPoints)
        {
            // With two or more corners the hook-up point is chosen from the segment geometry. One
            // corner uses that corner, and zero corners returns Point3.Invalid, which the caller
            // replaces with the base default.
            if (segmentPoints.Count >= 2)
            {
                // When the segment has no control path segment or no overridden direction, Right
                // is assumed, which gives the midpoint of the first and last top-side points.
                DirectionEnum direction = bomedSegment.ControlPathSegment?.OverriddenDirection ?? DirectionEnum.Right;

                if (direction == DirectionEnum.Right)
                {
                    return Math2D.GetCenterPoint(segmentPoints[0].TopSidePoint, segmentPoints[segmentPoints.Count - 1].TopSidePoint);
                }
                else if (segmentPoints.Count % 2 == 1)
                {
                    return segmentPoints[segmentPoints.Count / 2].TopSidePoint;
                }
                else if (segmentPoints.Count == 2)
                {
                    return segmentPoints[0].TopSidePoint;
                }
                else
                {
                    // Need to determine which segment is the longest one and choose the one after it.
                    int indexOfTheLongestEdge = 1;
                    // Here there are at least 4 corners, since the count is even and not 2, so
                    // indexes 0, 1 and 2 exist.
                    float distance1 = Math2D.GetPointPointDistanceSquared(segmentPoints[indexOfTheLongestEdge].AxisPoint, segmentPoints[indexOfTheLongestEdge - 1].AxisPoint);
                    float distance2 = Math2D.GetPointPointDistanceSquared(segmentPoints[indexOfTheLongestEdge].AxisPoint, segmentPoints[indexOfTheLongestEdge + 1].AxisPoint);
                    float sumDistance = distance1 + distance2;

                    // The previous right-hand edge becomes the new left-hand edge, so each edge
                    // length is computed only once. For example, with edges of squared length 1,
                    // 9, 4 the scores are 10 for i=1 and 13 for i=2, so i=2 is chosen.
                    for (int i = 2; i < segmentPoints.Count - 1; i++)
                    {
                        distance1 = distance2;
                        distance2 = Math2D.GetPointPointDistanceSquared(segmentPoints[i].AxisPoint, segmentPoints[i + 1].AxisPoint);
                        float distance = distance1 + distance2;

                        // A strict comparison means the earliest corner wins when scores are tied.
                        if (distance > sumDistance)
                        {
                            sumDistance = distance;
                            indexOfTheLongestEdge = i;
                        }
                    }

                    return segmentPoints[indexOfTheLongestEdge].TopSidePoint;
                }
            }
            else if (segmentPoints.Count == 1)
            {
                return segmentPoints[0].TopSidePoint;
            }

            return Point3.Invalid; // return this if the segment is slanted - it is not supposed to be bommed.
        }
        #endregion
        #region Virtual methods
        public virtual OccCPoint TransformPointToSegmentPoint(OccCPoint point)
        {
            return CableDrawingUtilities.CpointTranformPointToSegmentPoint(point);
        }

        // The 3D paths are looked up by this path's IDW. An empty list is returned when there is
        // no designer or no matching 3D control path.
        private List<OccControlPath> GetParentCpaths3d(FlexBaseOrganizer designer3d)
        {
            if (designer3d == null)
            {
                return new List<OccControlPath>();
            }

            OccControlPath occ = designer3d.GetOccurrenceByID(IDW) as OccControlPath;

            if (occ == null)
            {
                return new List<OccControlPath>();
            }

            List<OccControlPath> toReturn = new List<OccControlPath>();
            return AddParentControlPaths(occ, toReturn);
        }

        // Master paths are collected breadth-first. Each newly added range is expanded by
        // recursion into the same list, so a chain of masters is flattened into one list. The list
        // is not de-duplicated, so a cycle among masters would not end.
        private List<OccControlPath> AddParentControlPaths(OccControlPath cPath, List<OccControlPath> addTo)
        {
            int oldCount = addTo.Count;
            addTo.AddRange(cPath.ParentOrganizer.GetMasterOccs(cPath).OfType<OccControlPath>());
            int newCount = addTo.Count;
            if (newCount > oldCount)
            {
                // Only the entries added by this call are expanded, so earlier entries are not
                // walked again.
                for (int i = oldCount; i < newCount; i++)
                {
                    AddParentControlPaths(addTo[i], addTo);
                }
            }

            return addTo;
        }

        public virtual void ResetCachedProperties()
        {
            // Both caches are cleared together because the layout graph and the segment list
            // depend on the same relations. Callers must reset after editing control points or
            // segments, or stale values are returned.
            _controlPathSegments.Reset();
            _layoutGraph.Reset();
        }

        /// <summary>
        /// Sometimes we want to go through 2D route to evaluate what is the real route of the cpath,
        /// but only some information should be used from the top level - so use this method to get
        /// the value from parent if it cannot be obtained from 2D cpath itself
        /// </summary>
        protected virtual float GetLengthByParents(
            string point1, string point2, FlexBaseOrganizer organizer3d)
        {
            // The first parent with a positive measured length wins, so the order from
            // AddParentControlPaths decides the result when several parents span the points.
            List<OccControlPath> parents = this.GetParentCpaths3d(organizer3d);
            foreach (var occ in parents)
            {
                float length = occ.GetLengthBetweenControlPointsReal(point1, point2);
                if (length > 0)
                {
                    return length;
                }
            }

            // organizer3d is used here without a null check, while GetParentCpaths3d tolerates
            // null; a null organizer reaches this line only when there are no parents.
            var occ0 = organizer3d.GetOccurrenceByID(point1);
            var occ1 = organizer3d.GetOccurrenceByID(point2);
            // The fallback route through the parent bundles needs both ends to be oriented control
            // points. Any other kind of point returns 0.
            if (occ0 is OccOrientedControlPoint && occ1 is OccOrientedControlPoint)
            {
                List<RouteManager.RouteChannel> route = RouteManager.FindRoute(
                    (OccOrientedControlPoint)occ0, (OccOrientedControlPoint)occ1, parents.OfType<IOccBundle>());
                if (route.Count > 0)
                {
                    float totalLength = 0;
                    foreach (RouteManager.RouteChannel oneChannel in route)
                    {
                        OccControlPath channel = organizer3d
                            .GetOccurrenceByID(oneChannel.Channel.ID) as OccControlPath;
                        // One unknown channel or one channel without a positive length makes the
                        // whole route length 0, not a partial sum.
                        if (channel == null)
                        {
                            return 0;
                        }

                        float cpathLength = channel.DBG_LenBetweenPts;
                        if (cpathLength <= 0f)
                        {
                            return 0;
                        }

                        totalLength += cpathLength;
                    }
                    return totalLength;
                }
            }
            return 0;
        }

        /// <summary>
        /// Checks whether the color is valid (other than its value "Invalid", color is considered
        /// valid if alpha component is greater than 0)
        /// </summary>
        protected static bool IsColorValid(FlexColor color)
        {
            // Alpha 0 counts as invalid as well, so a fully transparent color is treated the same
            // as FlexColor.Invalid.
            return color.IsValid() && color.A > 0;
        }

        protected void SetRenderDiameterInvalid()
        {
            // NaN marks "not set"; RenderDiameter then falls back to the outside diameter.
            _renderDiameter = float.NaN;
        }

        /*
         * Obtains a string unique ID of the point used to measure lengthes in 3d.
         * This usually returns string id of the point, as represented in Controlpath or
         * Coating group - but there are exceptions for control points related to Connectors:
         * clips and coatinggroup aren't designed in 3d view, whereas the periferal nodes or pins are.
         * This method will try to find it's counterpart in 3d organizer and if successful, return
         * the corresponding id
         * <param name="isStart">
         * Applies when Coating group ends with connector but doesn't contain the cable pin i.e.
         * Connector PLME1 and Connector(NI) PDSUB1 are connected via cable, routed earlier without PINs,
         * So contollpath is PLME1.Cable-NI.PDSUB1: controlpoints are PLME1, PDSUB1. but in 3d, they don't exist.
         * We have to return cablepins instead - PLME1.Cable.Pin0-NI.PDSUB1.Pin0
         * </param>
         */
        protected string Get3dPointForLengthMeasure(OccCPoint controlPoint, FlexBaseDesigner organizer3d,
            bool isStart)
         {
            // Coatinggroup and connectors are counterparts of nodes and pins:
            if (controlPoint is OccCCoatingPoint)
            {
                // A coating point maps to the first 3D pin that is a master of its node. If there
                // is no node, node or pin, it falls through to the later checks.
                OccCCoatingPoint coatingPoint = controlPoint as OccCCoatingPoint;
                if (coatingPoint.Node != null)
                {
                    OccNode node3d = organizer3d.GetOccurrenceByID(coatingPoint.Node.IDW) as OccNode;
                    if (node3d != null)
                    {
                        OccPin pin3d = organizer3d.GetMasterOccs(node3d).FirstOrDefault(
                            (master) => master is OccPin) as OccPin;
                        if (pin3d != null)
                        {
                            return pin3d.ID;
                        }
                    }
                }
            }
            if (controlPoint is OccCClip)
            {
                OccClip clip = organizer3d.GetOccurrenceByID(controlPoint.IDW) as OccClip;
                if (clip != null)
                {
                    // A clip is mapped only when it has exactly one leading point. Otherwise its
                    // own IDW is used.
                    var leadingPoints = clip.AllLeadingPoints.ToList();
                    if (leadingPoints.Count == 1)
                    {
                        return leadingPoints[0].ID;
                    }
                }
            }

            // Maybe we are cabling to empty connector, maybe to only noninsertable node, whatever...:
            // FYI: these kinds of controlpoints are expected to be in the start and end of the controlpath (coatingroup) only
            // that's why the parameter tells whether it is the start point; otherwise it is the end point.
            if (controlPoint is OccCPin && ((OccCPin)controlPoint).IDW.IsNullOrEmpty())
            {
                // When a pin has no IDW, the 3D path's first or last control point is used, based
                // on isStart. The cast result is not checked for null, so this needs a 3D control
                // path with this IDW.
                List<string> controlPoints3d =
                    (organizer3d.GetOccurrenceByID(IDW) as OccControlPath).GetAllControlPoints();
                // At least two 3D points are required, so the start and end differ; otherwise the
                // pin's own empty IDW is returned.
                if (controlPoints3d != null && controlPoints3d.Count > 1)
                {
                    if (isStart == false)
                    {
                        return controlPoints3d[controlPoints3d.Count - 1];
                    }
                    else
                    {
                        return controlPoints3d[0];
                    }
                }
            }
            return controlPoint.IDW;
        }

        /// <summary>
        /// Sets the pattern by which the controlpath is filled
        /// </summary>
        protected virtual void SetPattern(AppearanceEditData value, bool propagate)
        {
            // A non-empty override takes priority over the original. If both are empty or null,
            // both stored patterns are disposed and cleared.
            if (!CableDrawingUtilities.IsNullOrEmpty(value.Override as Pattern) ||
                !CableDrawingUtilities.IsNullOrEmpty(value.Original as Pattern))
            {
                if (value.Override is Pattern)
                {
                    if (_overridePattern != null)
                    {
                        // The old override pattern is disposed before it is replaced, because this
                        // object owns its clones. The incoming patterns are always cloned and
                        // never stored directly.
                        _overridePattern.Dispose();
                    }

                    _overridePattern = value.Override.CloneAs<Pattern>();
                    // An override pattern takes the current render color at once. The original
                    // keeps its own color until GetPattern recolors it.
                    _overridePattern.Color = RenderColor;
                    _patternOverriden = true;
                }
                else if (value.Original is Pattern)
                {
                    if (_overridePattern != null)
                    {
                        _overridePattern.Dispose();
                    }

                    // Choosing the original drops any override, so _patternOverriden and
                    // _overridePattern stay consistent.
                    _overridePattern = null;
                    _originalPattern = value.Original.CloneAs<Pattern>();
                    _patternOverriden = false;
                }
            }
            else
            {
                if (_overridePattern != null)
                {
                    _overridePattern.Dispose();
                }
                _overridePattern = null;

                if (_originalPattern != null)
                {
                    _originalPattern.Dispose();
                }
                _originalPattern = null;
                _patternOverriden = false;
            }

            OccCBundle bundle = this as OccCBundle;
            if (bundle != null && bundle.HasSurfaceProtection)
            {
                // A bundle's surface protection gets the resulting stored patterns, not the raw
                // input, with propagation off so that it does not recurse.
                bundle.SurfaceProtection.SetPattern(new AppearanceEditData()
                {
                    Original = _originalPattern,
                    Override = _overridePattern
                }, false);
            }

            // Propagation is passed as false to related bundles, so each of them applies the value
            // once and does not cascade back.
            if (propagate && bundle != null)
            {
                foreach (OccCBundle realtedBundle in bundle.BundlesWithSameSurfaceProtection)
                {
                    realtedBundle.SetPattern(value, false);
                }
            }
        }

        /// <summary>
        /// Creates a new segment between the two points and relates it to the controlpath
        /// </summary>
        protected virtual void CreateSegment(OccCPoint StartPoint, OccCPoint EndPoint, BaseAdapter segAdapter, float length)
        {
            // The segment is added to the organizer before its points and relations are set,
            // because both calls need it to be registered there. The order is 0 for every segment.
            OccCSegment segment = new OccCSegment(ParentOrganizer as FlexCableDrawing, length);
            segment.Name = "Segment_" + segment.ID;
            ParentOrganizer.AddOccurrence(segment);
            segment.SetControlPoints(StartPoint, EndPoint, segAdapter);
            ParentOrganizer.AddOccOccRelation(segment, this, ControlPathToSegmentRelType, 0,
                segAdapter.GetRelationActions(ControlPathToSegmentRelType));
        }

        /// <summary>
        /// Checks whether all the points lie on the controlpath (directly or through the pins of their connectable object)
        /// </summary>
        protected virtual bool ArePointsOnPath(params OccCPoint[] Points)
        {
            // If any argument is null the check is skipped and true is returned;
            // FindSegmentsBetween then receives the null.
            if (Points.All((point) => point != null))
            {
                List<OccCPoint> points = this.GetPathControlPoints();
                foreach (OccCPoint point in Points)
                {
                    if (points.IndexOf(point) < 0)
                    {
                        // A point that is not on the path still counts when one of its connectable
                        // object's pins is on the path, so a connector stands for its pins.
                        if (point.HasConnectableObject &&
                            point.ConnectableObject.GetPins(true).Any((pin) => points.Contains(pin)))
                        {
                            continue;
                        }

                        if (point is OccCSpecialComponentBase &&
                            (point as OccCSpecialComponentBase).GetPins(true).Any((pin) => points.Contains(pin)))
                        {
                            continue;
                        }

                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false if the point belongs to a content controlpath that contains this controlpath
        /// </summary>
        protected virtual bool IsVisibleFrom(OccCPoint point)
        {
            // A point hides this path when any content path through that point contains this path,
            // for example a wire inside a bundle.
            return !point.ControlPaths.Any((cpath) =>
                cpath.IsContentControlPath && cpath.AsControlPathWithContent.AllContent.Contains(this));
        }

        /// <summary>
        /// Create segments for the controlpath using obtained controlpoints'
        /// </summary>
        /// <param name="organizer3d">Organizes 3d controlpaths and their relationships</param>
        /// <param name="evaluationCache">context in which controlling object was obtained (as cpath child or from scratch)</param>
        internal void CreateSegments(FlexDesigner organizer3d, LengthEvaluationCache evaluationCache)
        {
            CpathParentsAnalyzer parentsAnalyzer =
                new CpathParentsAnalyzer(this);

            List<OccCPoint> pathControlPoints = this.GetPathControlPoints();
            // An empty path creates no segments, and a single point creates none either, since the
            // loop needs a pair.
            int controlPointsCount = pathControlPoints?.Count ?? 0;
            if (pathControlPoints == null || controlPointsCount == 0)
            {
                return;
            }
            // Segment adapter is used to set the original length of the segment
            BaseAdapter segAdapter = null;
            COccurrenceAdapterFactory adapterFactory = new COccurrenceAdapterFactory();
            // A throwaway segment is created only to get an adapter of the segment type. It is
            // disposed straight away, and the adapter is shared by every segment created below.
            using (OccCSegment newseg = new OccCSegment())
            {
                segAdapter = adapterFactory.GetAdapter(newseg);
            }
            OccControlPath controlPathInDesigner = organizer3d.GetOccurrenceByID(this.IDW) as OccControlPath;
            for (int i = 0, lastLoopIteration = controlPointsCount - 1; i < lastLoopIteration; i++)
            {
                OccCPoint startpoint = pathControlPoints[i];
                OccCPoint endpoint = pathControlPoints[i + 1];

                // Pairs hidden by a parent create no segment at all, so Segments can have gaps
                // between control points.
                if (parentsAnalyzer.IsVisibleBetween(startpoint, endpoint) == false)
                {
                    continue;
                }
                bool isFirst = i == 0;
                string cPoint1ID = Get3dPointForLengthMeasure(startpoint, organizer3d, isFirst);
                // The end point is always measured as a non-start point, even though the first
                // pair's start uses isFirst. This matters only for pins without an IDW.
                string cPoint2ID = Get3dPointForLengthMeasure(endpoint, organizer3d, false);

                OccControlPoint cPoint1 = organizer3d.GetOccurrenceByID(cPoint1ID) as OccControlPoint;
                OccControlPoint cPoint2 = organizer3d.GetOccurrenceByID(cPoint2ID) as OccControlPoint;

                float length;
                // Two 3D points whose centers are within 1e-5 of each other give length 0 without
                // a lookup. If a 3D point is missing, the measured path is used instead.
                if (
                    cPoint1 == null || cPoint2 == null ||
                    !(Math3D.Distance(cPoint1.Center, cPoint2.Center) < 0.00001f)
                    )
                {
                    // NaN marks "no 3D counterpart". NaN <= 0 is false, so the parent fallback
                    // below does not run in that case.
                    length = controlPathInDesigner != null
                                ? controlPathInDesigner.GetLengthBetweenControlPointsRealForCableDrawing(cPoint1ID, cPoint2ID, evaluationCache)
                                : float.NaN;
                    if (length <= 0 && this is OccCCableElement)
                    {
                        length = GetLengthByParents(cPoint1ID, cPoint2ID, organizer3d);
                    }

                    // In case the startpoint or endpoint represents a pin of a connectable object then translate the point into the 
                    // segment space, however only if the pin belongs to a jumper or to a module
                    if (this is IOccCWire && !(this as IOccCWire).IsJumper)
                    {
                        if (startpoint is OccCPin)
                        {
                            OccCPin pin = startpoint as OccCPin;
                            if (pin.ConnectableObject != null && pin.ConnectableObject.Point != null)
                            {
                                startpoint = CableDrawingUtilities.CpointTranformPointToSegmentPoint(pin);
                            }
                        }
                        if (endpoint is OccCPin)
                        {
                            OccCPin pin = endpoint as OccCPin;
                            if (pin.ConnectableObject != null && pin.ConnectableObject.Point != null)
                            {
                                endpoint = CableDrawingUtilities.CpointTranformPointToSegmentPoint(pin);
                            }
                        }
                    }
                }
                else
                {
                    // For coincident 3D points the pins are not mapped, so the segment stays on
                    // the original control points.
                    length = 0;
                }

                CreateSegment(startpoint, endpoint, segAdapter, length);
            }
        }

        /// <summary>
        /// <para>Force the controlpath to call updating its renderables and recalculate the 
        /// values, that depend on them, not all of which use "Update" method
        /// </para>
        /// </summary>
        public void Rerender()
        {
            // Nothing is done when the path has no renderable, so properties set before rendering
            // are applied only when the renderable is created.
            R2DCControlPath rend = this.GetRenderable() as R2DCControlPath;
            if (rend != null)
            {
                rend.RefreshKeyPoints();
                // Hidden is copied before geometry is set. Missing segments are skipped, as in
                // the loop below.
                foreach (var item in this.ControlPathSegments)
                {
                    OccCSegment segment1 = item.Segment;
                    R2DCControlPathSegment renderable = item.GetRenderable() as R2DCControlPathSegment;
                    if (renderable != null && segment1 != null)
                    {
                        renderable.Hidden = segment1.Hidden;
                    }
                }
                foreach (var item in this.ControlPathSegments.Where(seg => seg.Segment != null))
                {
                    OccCSegment segment = item.Segment;
                    R2DCControlPathSegment renderable = item.GetRenderable() as R2DCControlPathSegment;
                    if (renderable != null)
                    {
                        renderable.Obesity = this.RenderDiameter;
                        renderable.Color = this.RenderColor;
                        CPathSegmentGeometry geom = item.GetPositionsForCPath();
                        // When the geometry is swapped the height limits are swapped too, so each
                        // limit stays with the point that is drawn at that end.
                        if (!geom.Swapped)
                        {
                            renderable.MaxRenderHeightStartPoint = segment.FirstPoint.MaxRenderHeight;
                            renderable.MaxRenderHeightEndPoint = segment.LastPoint.MaxRenderHeight;
                        }
                        else
                        {
                            renderable.MaxRenderHeightStartPoint = segment.LastPoint.MaxRenderHeight;
                            renderable.MaxRenderHeightEndPoint = segment.FirstPoint.MaxRenderHeight;
                        }
                        renderable.SetPoints(geom.FirstPosition, geom.LastPosition, geom.BendPositions);
                    }
                    // The dirty flags are set by hand and then a full update is forced inside the
                    // loop, so the parent is updated once for every segment.
                    rend._needUpdate = RenderableUpdateType.All;
                    // We cannot use directly Update method here, because it would change the dirty flag,
                    // which is not intentional here - the position shouldn't change...
                    rend.ChildrenFlat().ForEach(child => { child._needUpdate = RenderableUpdateType.All; });
                    rend.Update(true, true, true);
                }
            }
        }

        public override IRenderable CreateRenderable(IRenderable parent, ZOrderManager zorderMan)
        {
            FlexColor outsideColor = this.RenderColor;

            // The color is passed to the constructor and set again after the renderable is
            // attached.
            R2DCControlPath rend = new R2DCControlPath(outsideColor);
            rend.Register();
            AddRenderable(rend, parent);
            AttachGraphics(parent);

            rend.Color = outsideColor;
            rend.LinePattern = _linePattern;
            rend.LineWidth = _lineW;
            CreateChildren(rend, zorderMan);

            // Only CreateRenderable assigns a layer. UpdateRenderable reuses the existing layer
            // placement when rebuilding.
            AssignLayer(zorderMan);
            return rend;
        }

        protected IRenderable UpdateRenderable(IRenderable parent, ZOrderManager zorderMan)
        {
            FlexColor outsideColor = this.RenderColor;

            R2DCControlPath rend = new R2DCControlPath(outsideColor);
            rend.Register();
            AddRenderable(rend, parent);
            AttachGraphics(parent);

            rend.Color = outsideColor;
            rend.LinePattern = _linePattern;
            rend.LineWidth = _lineW;
            CreateChildren(rend, zorderMan);

            return rend;
        }

        /// <summary>
        /// Returns other controlpoint in segment that contains the point.
        /// Returns controlpoint only if such segment exists
        /// </summary>
        /// <param name="Point">point that follows the point we're looking for</param>
        /// <returns>The point that follows</returns>
        public OccCPoint GetOtherSegmentPoint(OccCPoint Point)
        {
            if (Point == null)
            {
                return null;
            }

            // SingleOrDefault throws when the point ends more than one segment, so this is meant
            // for end points of the path only.
            List<OccCSegment> lSegments = this.Segments.ToList();

            if (lSegments.Count == 0)
            {
                return null;
            }

            OccCSegment FoundSegment = lSegments
                .SingleOrDefault(Seg => Seg.FirstPoint == Point || Seg.LastPoint == Point);

            if (FoundSegment != null)
            {
                OccCPoint otherPoint = FoundSegment.GetOtherPoint(Point);
                if (otherPoint != null)
                {
                    // When the neighbour belongs to a connector, the pin of that connector used by
                    // this path is returned. A null connectable object returns null.
                    if (otherPoint.HasConnectableObject)
                    {
                        if (otherPoint.ConnectableObject != null)
                        {
                            return otherPoint.ConnectableObject.FindPinForPath(this);
                        }
                    }
                    else
                    {
                        return otherPoint;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gets distance between two controlpoints of the controlpath
        /// </summary>
        /// <param name="point1">first point</param>
        /// <param name="point2">second point</param>
        /// <param name="suppressAssert">Should I call a RedPillMod assert? (Yeah, this
        /// code is sometimes called in inappropriate moment. Setting this flag refuses
        /// the assert assessment in inner IF statement.)</param>
        /// <returns>Distance of the points</returns>
        public virtual float GetDistance(OccCPoint point1, OccCPoint point2, bool suppressAssert = false)
        {
            // DO NOT USE SAME POINT FOR POINT1 AND POINT2
            if (ArePointsOnPath(point1, point2))
            {
                // The same point passed twice gives an empty list, so the assert fires and 0 is
                // returned.
                var help = FindSegmentsBetween(point1, point2);
                RedPillMod.Assert(
                    suppressAssert || help != null && help.Count > 0,
                    "jane.doe",
                    $"Failed to obtain segments between {point1.Name} and {point2.Name}",
                    false, true, true);

                if (help != null && help.Count > 0)
                {
                    // This sums the stored segment lengths taken from 3D, not the drawn 2D
                    // distance.
                    return help.Sum((seg) => seg.Length);
                }
            }

            return 0.0f;
        }

        /// <summary>
        /// Insert a new controlpoint to the beginning of the controlpath
        /// </summary>
        /// <param name="Point">Point to insert</param>
        /// <returns>True if succesful, false otherwise</returns>
        public virtual bool PrependControlPoint(OccCPoint Point)
        {
            // ControlPoints are sort of like recursively defined, in which case
            // the resulting index = (index + 1) WTF man? So you need to make sure 
            // all the indecies are incremented before you do anything.
            List<IRelation> lRels = new List<IRelation>(
                _organizer.GetSlaveRelationsOcc(ID).Where(
                    Rel => Rel.Type == RelationType.CPathContent));

            // A point already related to this path is refused, so a point never appears twice in a
            // path.
            if (IsControlPointReferenced(Point.ID))
            {
                return false;
            }

            COccurrenceAdapterFactory factory = new COccurrenceAdapterFactory();
            BaseAdapter adapt = factory.GetAdapter(this);

            if (adapt != null)
            {
                // The orders are shifted only once an adapter exists, so a failed prepend leaves
                // the orders unchanged.
                lRels.ForEach(Rel => Rel.Order = Rel.Order + 1);

                _organizer.AddOccOccRelation(this, Point, RelationType.CPathContent,
                    FirstControlPointIndex, adapt.GetRelationActions(RelationType.CPathContent));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Renumber the controlpoints - used whenever someone remove a controlpoint
        /// </summary>
        public virtual void RenumberControlPoints()
        {
            List<OccCPoint> lControlPoints = this.GetPathControlPoints();
            // The orders are rewritten as 0, 1, 2 and so on in the current sequence, closing the
            // gaps left by removals.
            int index = FirstControlPointIndex;

            FlexCableDrawing FlexDrawing = this.ParentOrganizer as FlexCableDrawing;

            for (int i = 0, max = lControlPoints.Count; i < max; i++)
            {
                FlexDrawing.GetRelation(this, lControlPoints[i]).Order = index++;
            }
        }

        public virtual void RemoveControlPoint(string controlPointID)
        {
            OccCPoint ctrlPoint = ParentOrganizer.GetOccurrenceByID(controlPointID) as OccCPoint;

            if (ctrlPoint != null)
            {
                ParentOrganizer.RemoveOccRelations(this, ctrlPoint);
            }
        }

        /// <summary>
        /// Append a controlpoint to the end of controlpath
        /// </summary>
        /// <param name="Point">Point to append</param>
        /// <returns>True if succesful, false otherwise</returns>        
        public virtual bool AppendControlPoint(OccCPoint point)
        {
            List<IRelation> slavedOccRelations = new List<IRelation>(_organizer.GetSlaveRelationsOcc(ID).Where(rel => rel.Type == RelationType.CPathContent));

            if (IsControlPointReferenced(point.ID))
            {
                return false;
            }

            COccurrenceAdapterFactory factory = new COccurrenceAdapterFactory();
            BaseAdapter adapt = factory.GetAdapter(this);

            if (adapt != null)
            {
                // The new order is the current count of content relations, which is right only
                // when the orders are contiguous; call RenumberControlPoints after removals.
                _organizer.AddOccOccRelation(this, point, RelationType.CPathContent,
                    (FirstControlPointIndex + slavedOccRelations.Count), adapt.GetRelationActions(RelationType.CPathContent));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Inserts a controlpoint to a specific index
        /// </summary>
        /// <param name="Point">Point to insert</param>
        /// <returns>True if succesful, false otherwise</returns>
        ///
        public virtual bool InsertControlPoint(OccCPoint Point, int Index)
        {
            List<OccCPoint> pathControlPoints = this.GetPathControlPoints();

            // Index may equal Count, which appends. A point from another organizer is refused.
            if (pathControlPoints == null ||
                Index < FirstControlPointIndex || Index > pathControlPoints.Count
                || Point == null || Point.ParentOrganizer != this.ParentOrganizer)
            {
                return false;
            }

            // A point already on the path counts as success and changes nothing.
            if (pathControlPoints.Any((Cpoint) => Cpoint.ID == Point.ID))
            {
                return true;
            }

            // Points from Index onward are shifted up by one before the insert, which frees the
            // slot.
            for (int i = Index; i < pathControlPoints.Count; i++)
            {
                this.ParentOrganizer.GetRelation(this, pathControlPoints[i]).Order++;
            }

            COccurrenceAdapterFactory controlPathAdaptFactory = new COccurrenceAdapterFactory();
            ControlPathAdapter adapt = controlPathAdaptFactory.GetAdapter(this) as ControlPathAdapter;
            List<RelationAction> actions = new List<RelationAction>();

            if (adapt != null)
            {
                actions = adapt.GetRelationActions(RelationType.CPathContent);
            }

            ParentOrganizer.AddOccOccRelation(this, Point, RelationType.CPathContent, Index, actions);
            return true;
        }

        /// <summary>
		/// Tests whether the controlpoint is somehow used by the controlpath, or is rather free
		/// </summary>
		/// <param name="ControlPointId">ID of the point to test</param>
		/// <returns>TRUE if it is, FALSE otherwise</returns>
		public virtual bool IsControlPointReferenced(string ControlPointId)
        {
            // Any slave relation counts here, not only CPathContent, so a point related in another
            // way is also reported as referenced.
            if ((new List<IRelation>(_organizer.GetSlaveRelationsOcc(this.ID)).FirstOrDefault(Rel =>
            Rel.GetObject() is BaseOccurrence && (Rel.GetObject() as BaseOccurrence).ID == ControlPointId)) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// <para>Gets controlpoints contained in the controlpath in the order they were inserted</para>
        /// </summary>
        /// <returns>List of points</returns>
        public virtual List<OccCPoint> GetPathControlPoints()
        {
            return CableDrawingUtilities.CpathGetControlPoints(this).ToList();
        }


        /// <summary>
        /// Returns a count of controlpath controlpoints
        /// </summary>
        /// <returns>count of controlpath controlpoints, 0 if there is doubt</returns>
        public int GetPathControlPointsCount()
        {
            return CableDrawingUtilities.CpathGetControlPointsCount(this);
        }

        /// <summary>
        /// <para> The same as GetControlPathControlPoints but returns the real
        /// control points defining the routing of therectangle side it belongs to</para>
        /// </summary>
        /// <returns>List of points</returns>
        public virtual List<OccCPoint> GetPathTrueControlPoints()
        {
            List<OccCPoint> controlPoints = this.GetPathControlPoints();
            return controlPoints.ToList();
        }

        public virtual OccCControlPathSegment GetControlPathSegmentForSegment(OccCSegment segment)
        {
            if (segment != null)
            {
                string segmentID = segment.ID;
                return this.ControlPathSegments.FirstOrDefault(
                    (cPathSeg) => cPathSeg?.Segment?.ID == segmentID);
            }
            return null;
        }

        /// <summary>
        /// </summary>
        /// Retrives ids of the control points but if controlpoint is a pin, we take its connector as
        /// the entry of the path.
        /// In case the startpoint of the path is a connector, take care of the pins as only their IDs are stored in the path,
        /// connector IDs are stored only in the case of nodes and external devices(AKA wire/on-cable tab)
        public virtual List<string> GetPathControlPointsWithConnectorStartAndEnd()
        {
            string HandlePin(OccCPin pin)
            {
                // A connection pin is reported as its own ID unless its object is an assembly
                // symbol.
                if (pin.IsConnectionPin)
                {
                    if (pin.ConnectableObject?.IsAssemblySymbol ?? false)
                        return pin.ConnectableObject.ID;
                    else
                        return pin.ID;
                }

                if (pin.ConnectableObject != null)
                    return pin.ConnectableObject.ID;
                else if (pin.SpecialComponent != null)
                    return pin.SpecialComponent.ID;
                else
                    return pin.ID;
            };

            List<string> connectorIDs = new List<string>();
            List<OccCPoint> controlPoints = this.GetPathControlPoints();

            if (!controlPoints.Any())
            {
                return connectorIDs;
            }

            OccCPoint firstPoint = controlPoints.First();
            OccCPoint lastPoint = controlPoints.Last();

            // Only the first and last points are turned into connector IDs; inner points keep
            // their own IDs. A single-point path reports that point twice.
            if (firstPoint is OccCPin pin)
                connectorIDs.Add(HandlePin(pin));
            else
                connectorIDs.Add(firstPoint.ID);

            for (int i = 1; i < controlPoints.Count - 1; i++)
            {
                connectorIDs.Add(controlPoints[i].ID);
            }

            if (lastPoint is OccCPin pin1)
                connectorIDs.Add(HandlePin(pin1));
            else
                connectorIDs.Add(lastPoint.ID);


            return connectorIDs;
        }

        /// <summary>
        /// Returns parent control paths for controlpath shown in control path table
        /// </summary>
        public virtual List<OccCControlPath> GetParentPathsForControlPathTable()
        {
            return GetParentCpaths();
        }

        /// <summary>
        /// <para>The following method uses the list of used control points to create an order according to which should go the
		/// relationships between control paths.
		/// The function iterates through all control paths.
		/// First it finds the cpath in the list which contains one of the beginning controlpoints.
		/// Then it adds it to a sorted list. it continues until it finds that the end controlpoint of the cpath is also the end point
		/// of the whole route. </para>
        /// </summary>
        /// <returns>Sorted list of parent cpaths.</returns>
        public virtual List<OccCControlPath> GetParentCpaths()
        {
            // A cable element that is its cable's only direct content borrows the cable's parents.
            if (this is OccCCableElement)
            {
                OccCCableElement cpathThis = this as OccCCableElement;
                List<OccCControlPath> directElements = cpathThis.Cable.DirectContent.ToList();
                if (directElements.Count == 1 && directElements[0].ID == ID)
                {
                    return cpathThis.Cable.GetParentCpaths().Distinct().ToList();
                }
            }
            List<OccCControlPath> masters = new List<OccCControlPath>();
            // Master relations of the segment relation type are read; this path is the
            // segment-like slave of its parent paths.
            IEnumerable<IRelation> masterRelations = _organizer.GetMasterRelationsOcc(this.ID).Where(relation => relation.Type == RelationType.ControlPathToSegment);
            //we don't want to use relation.IsMaster because getting master relations does not guarantee that the relation has MasterPoint=This,MasterPort=relation.
            foreach (IRelation ch in masterRelations)
            {
                OccCControlPath occ = ch.GetObject() as OccCControlPath;
                if (occ != null)
                {
                    masters.Add(occ);
                }
            }

            List<OccCControlPath> returnValue = new List<OccCControlPath>();

            if (masters.Count > 0)
            {
                List<OccCPoint> pathControlPoints = GetPathControlPoints();

                // Contains the first control point of the path and the path itself
                Dictionary<List<OccCPoint>, OccCControlPath> dict =
                        new Dictionary<List<OccCPoint>, OccCControlPath>();

                // Adds for each master path of this path the first and the last control point and the path itself
                Dictionary<OccCControlPath, List<OccCPoint>> dict2 = new Dictionary<OccCControlPath, List<OccCPoint>>();

                foreach (var item in masters)
                {
                    List<OccCPoint> occCPoints = item.GetPathControlPoints();
                    // The point lists are used as keys by reference, so every lookup must use the
                    // same list instances stored in dict2.
                    dict.Add(occCPoints, item);
                    dict2.Add(item, occCPoints);
                }

                // It is the simpliest situation, we need to check whether there only one parent and its start and end
                // points are equal to the start and end points of this control path
                if (masters.Count == 1)
                {
                    var pointsOfParent = dict2[masters[0]];
                    // One parent that spans the same ends in either direction is returned
                    // directly, without walking the route.
                    if ((pointsOfParent[0] == pathControlPoints[0] &&
                                pointsOfParent[pointsOfParent.Count - 1] == pathControlPoints[pathControlPoints.Count - 1]) ||
                            (pointsOfParent[0] == pathControlPoints[pathControlPoints.Count - 1] &&
                                pointsOfParent[pointsOfParent.Count - 1] == pathControlPoints[0]))
                    {
                        return masters.Distinct().ToList();
                    }
                }

                // It is done in order to find the remote points on the route, which go through 
                // the parents of this control path
                // The loop started from the start point of this control path and repeated till the end point of this control path

                OccCPoint currentPoint = pathControlPoints[0];
                OccCPoint endPoint = pathControlPoints[pathControlPoints.Count - 1];

                // The walk needs the start and end of this path to be reached through parents or
                // inner points. If the end is never reached, IndexOf + 1 goes past the list.
                while (currentPoint.ID != endPoint.ID)
                {
                    var suitableKey = dict.Keys.FirstOrDefault(cPoints =>
                            cPoints[0].ID == currentPoint.ID || cPoints[cPoints.Count - 1].ID == currentPoint.ID);

                    if (suitableKey != null)
                    {
                        returnValue.Add(dict[suitableKey]);

                        bool containsAnyRemotePoints = true;
                        // Masters that touch the last added master at either end are chained on
                        // until no new one connects.
                        while (returnValue.Count < masters.Count && (containsAnyRemotePoints != false))
                        {
                            containsAnyRemotePoints = false;

                            foreach (var item in masters)
                            {
                                if (returnValue.Contains(item) == false)
                                {
                                    List<OccCPoint> newKet = dict2[item];
                                    List<OccCPoint> lastPoints = dict2[returnValue[returnValue.Count - 1]];

                                    string cPahtStart = newKet[0].ID;
                                    string cPahtEnd = newKet[newKet.Count - 1].ID;
                                    string lastCpathStart = lastPoints[0].ID;
                                    string lastCpathEnd = lastPoints[lastPoints.Count - 1].ID;

                                    // If any of the last path's points are equal to the cpath points - so it is the remote path too
                                    if (lastCpathStart == cPahtStart || lastCpathEnd == cPahtStart ||
                                        lastCpathStart == cPahtEnd || lastCpathEnd == cPahtEnd)
                                    {
                                        returnValue.Add(dict[newKet]);
                                        containsAnyRemotePoints = true;
                                    }
                                }
                            }
                        }

                        // If there are some remote points, then we need to remove the points from the controlpoints corrdinates
                        // then it is possible to calculate next starting point
                        OccCControlPath lastPath = returnValue[returnValue.Count - 1];
                        List<OccCPoint> pathControlPointsOfLastPath = dict2[lastPath];
                        var indexMin = pathControlPoints.IndexOf(pathControlPointsOfLastPath[0]);
                        pathControlPoints = GetPathControlPoints();

                        // The next point starts right after the furthest index of the last chained
                        // parent; at the end of the list it stays on the last point so the loop
                        // ends.
                        var indexMax = Math.Max(indexMin, pathControlPoints.IndexOf(pathControlPointsOfLastPath[pathControlPointsOfLastPath.Count - 1]));

                        if (indexMax + 1 < pathControlPoints.Count)
                        {
                            currentPoint = pathControlPoints[indexMax + 1];
                        }
                        else
                        {
                            currentPoint = pathControlPoints[indexMax];
                        }
                    }
                    else
                    {
                        currentPoint = pathControlPoints[pathControlPoints.IndexOf(currentPoint) + 1];
                    }
                }
                return returnValue.Distinct().ToList();
            }
            else
            {
                return returnValue.Distinct().ToList();
            }
        }

        /// <summary>
        /// Gets segments between control points, that are set to be visible
        /// </summary>
        /// <returns></returns>
        public List<OccCSegment> GetControlPathVisibleSegments()
        {
            List<OccCSegment> lHelp1 = new List<OccCSegment>();

            List<OccCPoint> pathControlPoints = this.GetPathControlPoints();

            for (int i = 0; i < pathControlPoints.Count() - 1; i++)
            {
                foreach (OccCSegment item in this.Segments)
                {
                    // A segment is kept when it lies between two neighbouring path points. A
                    // segment matched by several pairs is added more than once.
                    OccCPoint cPoint = pathControlPoints[i].GetPathControlPoint();
                    OccCPoint cPoint1 = pathControlPoints[i + 1].GetPathControlPoint();

                    if (item.IsBetweenPoints(cPoint.ID, cPoint1.ID))
                    {
                        lHelp1.Add(item);
                    }
                }
            }

            return lHelp1;
        }
        #endregion virtual methods end

        #region Properties

        //Apply color for control path
        public virtual bool ApplyColor
        {
            get { return _applyColor; }
            set
            {
                _applyColor = value;
                // Changing the flag re-renders at once because RenderColor depends on it.
                Rerender();
            }
        }

        /// <summary>
        /// Returns Outside Diameter + line width
        /// </summary>
        public virtual float RenderedObesity
        {
            get { return (float)(OutsideDiameter_VH.NumVal + LineW_VH.NumVal); }
        }

        /// <summary>
        /// Refreshes the key points of the renderable before the translation is set
        /// </summary>
        public override Vector3 Translation
        {
            get => base.Translation;
            set
            {
                // The key points are refreshed before the base moves the object, so they reflect
                // the position before the move.
                R2DCControlPath rend = this.GetRenderable() as R2DCControlPath;
                if (rend != null)
                {
                    rend.RefreshKeyPoints();
                }
                base.Translation = value;
            }
        }

        protected override bool Countable => false;

        /// <summary>
        /// Returns string representing controlpath.
        /// <para>This string simulates the GetControlPoints call</para>
        /// </summary>
        public string Path
        {
            get
            {
                //returns controlpath route as string
                List<OccCPoint> controlPoints = this.GetPathControlPoints();

                if (controlPoints != null && controlPoints.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();

                    foreach (OccCPoint point in controlPoints)
                    {
                        if (!(point is OccCPin))
                        {
                            if (!point.HasConnectableObject)
                            {
                                sb.Append(" | ").Append(point.Name);
                            }
                            else
                            {
                                sb.Append(" | ").Append(point.ConnectableObject.Name);
                            }
                        }
                        else
                        {
                            OccCPin pin = point as OccCPin;
                            string pinName = pin.Name;
                            string connectorName = string.Empty;
                            if (pin.HasConnectableObject)
                            {
                                connectorName = pin.ConnectableObject.Name;
                            }

                            sb.Append(" | ").Append(string.Format("Connector:\t{0}\tPin:\t{1})", connectorName, pinName));
                        }
                    }
                    
                    // Each entry starts with " | ", so the first three characters are dropped. For
                    // example "A" and "B" give "A | B".
                    return sb.ToString().Remove(0, 3);
                }

                return string.Empty;
            }
		}

		public IEnumerable<OccCControlPath> RoutedChildren
		{
			get
			{
				return CableDrawingUtilities.CpathGetChildren(this);
			}
		}
		public IEnumerable<OccCSegment> Segments
        {
            get
            {
                var result = CableDrawingUtilities.CpathGetSegments(this);
                if (result != null)
                    return result;
                return new List<OccCSegment>();
            }
        }
        public IEnumerable<OccCControlPathSegment> ControlPathSegments => _controlPathSegments.Value;

        public OccCPoint FirstPoint
        {
            get
            {
                List<OccCPoint> pathControlPoints = this.GetPathControlPoints();
                int controlPointsCount = pathControlPoints?.Count ?? 0;
                // A path with fewer than two points has no first or last point, so null is
                // returned.
                if (pathControlPoints != null && controlPointsCount >= 2)
                {
                    return pathControlPoints[0];
                }
                return null;
            }
        }

        public OccCPoint LastPoint
        {
            get
            {
                List<OccCPoint> pathControlPoints = this.GetPathControlPoints();
                int controlPointsCount = pathControlPoints?.Count ?? 0;
                if (pathControlPoints != null && controlPointsCount >= 2)
                {
                    return pathControlPoints[controlPointsCount - 1];
                }
                return null;
            }
        }

        public virtual Pattern GetPattern()
        {
            AppearanceEditData fillPattern = FillPattern;
            // The returned pattern is recolored in place with the render color, so reading it
            // changes the stored pattern.
            Pattern toReturn = _patternOverriden
                ? fillPattern.Override as Pattern
                : fillPattern.Original as Pattern;

            FlexColor newColor = RenderColor;
            if (toReturn != null)
            {
                toReturn.Color = newColor;
            }
            return toReturn;
        }

        public FlexMultiColor MultiColor
        {
            get { return _multiColor; }
            set { _multiColor = value; }
        }

        /// <summary>
        /// Placeholder for outside diameter, if nan, outside diameter is showed, otherwise this,
        /// usually for debugging, not meant to be serialized
        /// </summary>
        public virtual float RenderDiameter
        {
            get
            {
                // Values of zero or less, infinity and NaN all fall back to the outside diameter.
                if (!IsRenderDiameterValid)
                {
                    return (float)OutsideDiameter_VH.NumVal;
                }
                return _renderDiameter;
            }
            protected set { _renderDiameter = value; }
        }

        /// <summary>
        /// When not valid, we show the outside diameter
        /// </summary>
        protected virtual bool IsRenderDiameterValid
        {
            get { return _renderDiameter > 0 && !_renderDiameter.IsInfinity() && !_renderDiameter.IsNaN(); }
        }

        /// <summary>
        /// returns color that shall be rendered, based on whether the object is to have
        /// mc or custom color, and which color has inverted
        /// </summary>
        public virtual FlexColor RenderColor
        {
            get
            {
                FlexColor outsideColor = ApplyColor ? (IsCustomColorSet ? CustomColor : MultiColor.Major) : FlexColor.Black;
                // Black is used when color is off. The final color may be inverted against the
                // background so that it stays visible.
                return outsideColor.CreateInvertedIfRequired(ParentOrganizer.BackgroundColor);
            }
        }

        //It is marked as API property to be able to set whether the color should be shown on dao4 drawing
        [ApiProperty(
            ApiName = "Color",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Color/*",
            PropertyType = "ColorProperty",
            DataRequest = ApiDataReaderRequest.None)]
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance")]
        public virtual FlexColor ColorMajor
        {
            get
            {
                return IsCustomColorSet ? CustomColor : _multiColor.Major;
            }
            set
            {
                // Setting a color turns ApplyColor on, which already re-renders once. The pattern
                // and loops are then redrawn again.
                ApplyColor = true;
                CustomColor = value;

                R2DCControlPath rend = this.GetRenderable<R2DCControlPath>();
                if (rend != null)
                {
                    rend.Color = this.RenderColor;
                }

                SetPatternColor(this.RenderColor, true);
                CableDrawingUtilities.CpathGetLoops(this)
                    .ForEach((loop) => loop.Rerender());
            }
        }

        [ApiProperty(
            ApiName = "Length",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Length/*",
            PropertyType = "LengthProperty",
            IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.None)]
        [Editable(Name = "pgnLength", Description = "pgdLength",
            Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH,
            ReadOnly = true)]
        public virtual ValueHolder Length_VH
        {
            get
            {
                List<OccCPoint> pathControlPoints = this.GetPathControlPoints();

                // The length is shown only for paths with at least two points; otherwise it is
                // Invalid.
                if (pathControlPoints != null && pathControlPoints.Count > 1)
                {
                    UNIT Unit = (UNIT)Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);

                    return _length.ToValueHolder(Unit);
                }
                else
                {
                    return ValueHolder.Invalid;
                }
            }
            set
            {
                // The setter stores the number as it is, with no unit conversion.
                _length = (float)value.NumVal;
            }
        }

        [ApiProperty(
            ApiName = "OutsideDiameter",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/OutsideDiameter/*",
            PropertyType = "LengthProperty",
            IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.None)]
        [Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter",
            Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public virtual ValueHolder OutsideDiameter_VH
        {
            get { return _outsideDiameter; }
            set { _outsideDiameter = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets everything to null
        /// </summary>
        public override void DetachGraphics()
        {
            foreach (OccCControlPathSegment item in ControlPathSegments)
            {
                IRenderable segRenderable = item.GetRenderable();
                if (segRenderable != null)
                {
                    // The renderable is unlinked before the segment is detached and disposed only
                    // afterwards, so DetachGraphics never sees a disposed renderable.
                    item.RemoveRenderable(segRenderable);
                }

                item.DetachGraphics();

                if (segRenderable != null)
                {
                    segRenderable.Dispose();
                }
            }

            base.DetachGraphics();
        }

        /// <summary>
        /// call when the pattern changes to rerender the 
        /// </summary>
        protected void RerenderForPatternChange(bool propagate)
        {
            // Selection events are muted while the renderable is rebuilt and turned back on at the
            // end. An exception in between leaves them off.
            this.Drawing.SelectSet.RaiseSelChanged = false;
            R2DCControlPath rend = this.GetRenderable<R2DCControlPath>();

            if (rend != null)
            {
                IRenderable parentBackup = rend.Parent;
                bool visibleBackup = rend.Visible;
                RemoveRenderable(rend);
                DetachGraphics();

                rend.Dispose();

                // UpdateRenderable is used rather than CreateRenderable so the layer is not
                // assigned again.
                UpdateRenderable(parentBackup, this.CableDrawing.LayerMan.ZOrderMan);

                //to obtain minorIntermediatePoints
                Rerender();

                //redrawing
                R2DCControlPath r3d = this.GetRenderable<R2DCControlPath>();
                if (r3d != null)
                {
                    r3d.Visible = visibleBackup;
                    SetRndrsVisibility(r3d, visibleBackup);
                }
            }

            // cpath renderable doesn't store the pattern - it has no children and asks for the pattern
            // it its parent - the occurrence
            // that's why we need to send this message to parents
            if (this is OccCBundleProtection)
            {
                // Protection renderables read the pattern from their parent bundles, so those
                // bundles are rebuilt too, without propagation.
                foreach (OccCBundle parent in (this as OccCBundleProtection).ParentBundles)
                {
                    parent.RerenderForPatternChange(false);
                }
            }

            if (propagate)
            {
                (this as OccCBundle)?.BundlesWithSameSurfaceProtection
                    .ForEach((bundle) => bundle.RerenderForPatternChange(false));
            }

            this.Drawing.SelectSet.RaiseSelChanged = true;
            _organizer.SelectSet.Refresh();
        }

        /// <summary>
        /// Sets color to pattern - and also re-renders, if "rerender" param value is true
        /// </summary>
        protected void SetPatternColor(FlexColor color, bool rerender = true)
        {
            Pattern pattern = this.GetPattern();
            if (pattern != null)
            {
                pattern.Color = color;
            }
            if (rerender)
            {
                this.RerenderForPatternChange(true);
                this.Drawing.UpdateSurfaceProtectionAndPatternLegendTable();
            }
        }

        #endregion

        #region Editable properties

        [ApiProperty(
            ApiName = "Hatch",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Hatch/*",
            PropertyType = "HatchInfo",
            IsReadOnly = false,
            Style = PropertyStyle.Structure,
            NullCheckEnabled = false,
            DataRequest = ApiDataReaderRequest.None)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PIPatternSelectorStudio", Name = "pgnFillPattern", Description = "pgdFillPattern", Category = "pgcAppearance")]
        [ForceLoad]
        public virtual AppearanceEditData FillPattern
        {
            get
            {
                // A bundle with surface protection reports the protection's pattern, not its own
                // fields.
                if (this is OccCBundle)
                {
                    OccCBundle bundle = this as OccCBundle;
                    if (bundle.HasSurfaceProtection)
                    {
                        return bundle.SurfaceProtection.FillPattern;
                    }
                }
                return new AppearanceEditData()
                {
                    Original = _originalPattern,
                    Override = _patternOverriden ? _overridePattern : null
                };
            }
            set
            {
                // SetPattern runs first so the rebuild below renders the new pattern.
                SetPattern(value, true);
                this.RerenderForPatternChange(true);
                this.Drawing.UpdateSurfaceProtectionAndPatternLegendTable();
            }
        }

        [ApiProperty(
            ApiName = "ElectricalClass",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/ElClass/*",
            PropertyType = "TextProperty",
            IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.None)]
        [Editable(Name = "pgnClass", Description = "pgdClass", Category = "pgcAdvanced", ReadOnly = true)]
        public string ElClass
        {
            get { return _elClass; }
            set { _elClass = value ?? string.Empty; }
        }

        [Editable(Name = "pgnSelectable", Description = "pgdSelectable", Category = "pgcGeneral")]
        public override bool Selectable
        {
            get { return _selectable; }
            set
            {
                // The document is marked dirty only on a real change.
                if (_selectable != value)
                {
                    _selectable = value;
                    this.SetDocumentDirty();
                }
            }
        }
        #endregion

        #region Overrides

        public override Point3 GetHookUpDefaultPosition()
        {
            // A wire uses its single BOM annotation hook-up point. If there is none, the default
            // Point3 is returned.
            if (this is IOccCWire)
            {
                // There is only ever one bom annotation, so take just the first hookup point of it.
                return CableDrawingUtilities.WireGetBOMAnnotationHookUpPoints(this as IOccCWire, out OccCControlPathSegment ctrlPathSegment).FirstOrDefault();
            }

            OccCSegment segment = null;
            List<OccCSegment> segments = this.Segments.ToList();

            if (segments.Count == 0)
            {
                return base.GetHookUpDefaultPosition();
            }
            // An odd count uses the middle segment; an even count uses the first one.
            if (segments.Count % 2 == 1)
            {
                segment = segments[segments.Count / 2];
            }
            else
            {
                segment = segments[0];
            }

            R2DCControlPathSegment renderable = segment.GetRenderableForCpath(this);
            if (renderable != null)
            {
                List<BendPoint> segmentPoints = renderable.Corners;

                if (segment.IsMainEdge)
                {
                    Point3 hookUPPosition = GetHookUpPositionForMainSegment(segment, segmentPoints);

                    if (!hookUPPosition.IsValid())
                    {
                        return base.GetHookUpDefaultPosition();
                    }
                    return hookUPPosition;
                }
                else if (segmentPoints.Count == 2)
                {
                    return Math2D.GetCenterPoint(segmentPoints[0].TopSidePoint, segmentPoints[segmentPoints.Count - 1].TopSidePoint);
                }
                else if (segmentPoints.Count > 2)
                {
                    // The second-to-last corner is used unless it is a vertical end limit; in that
                    // case the midpoint up to it is used.
                    if (!segmentPoints[segmentPoints.Count - 2].IsEndVerticalLimit)
                    {
                        return segmentPoints[segmentPoints.Count - 2].TopSidePoint;
                    }
                    return Math2D.GetCenterPoint(segmentPoints[0].TopSidePoint, segmentPoints[segmentPoints.Count - 2].TopSidePoint);
                }
                else if (renderable.BendPoints.Count > 0)
                {
                    return (Point3)renderable.BendPoints[0];
                }
            }

            return base.GetHookUpDefaultPosition();
        }

        public override IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            List<BaseOccurrence> retVal = new List<BaseOccurrence>();

            retVal.AddRange(_organizer.GetSlavedOccsIs<OccCControlPoint, OccCControlPoint>(this));

            return retVal;
        }

        public override IEnumerable<BaseTransform2DLayerRenderable> GetLayerRenderables()
        {
            if (!this._graphicsAttached)
                return new List<BaseTransform2DLayerRenderable>();
            return new List<BaseTransform2DLayerRenderable>(
                GetRenderables().Where(r => r is BaseTransform2DLayerRenderable).Cast<BaseTransform2DLayerRenderable>());
        }

        public override bool ShowProperty(string propertyName)
        {
            if (propertyName == "ElClass")
            {
                return true;
            }
            if (propertyName == "Color")
            {
                return false;
            }
            if (propertyName == "Translation_VH")
            {
                return false;
            }

            return base.ShowProperty(propertyName);
        }

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return base.GetDefaultDisabledActions() | OccurrenceActionType.Delete |
                OccurrenceActionType.Translate | OccurrenceActionType.Transform;
        }

        public override void InternalSnaphotCreate(
            object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;

            // Only graphics creation is handled. Every other action stops with outContinue false.
            if (action == RelationAction.CreateGraphics)
            {
                if (origInvoker is OccBaseNailboard)
                {
                    //Since is not attached anymore, it doesn't have nailboard as parent
                    return;
                }
                if (!(prevInvoker is OccCControlPath))
                {
                    // Creation continues only from a direct invoker that is not an end symbol, a
                    // pin or a point with a connectable object.
                    outContinue = !(origInvoker is OccCControlPathEndSymbol ||
                                    origInvoker is OccCPin ||
                                    (origInvoker is OccCControlPoint controlPoint && controlPoint.HasConnectableObject));
                }
                return;
            }
        }

        public override List<DynamicCommandItem> SendSignal(
            object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData,
            bool useSnapshot)
        {
            List<DynamicCommandItem> returnValues = new List<DynamicCommandItem>();

            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;

            if (action == RelationAction.CreateGraphics)
            {
                if (origInvoker is OccBaseNailboard)
                {
                    // Since it is not attached anymore, it doesn't have the nailboard as parent
                    return returnValues;
                }
                if (!(prevInvoker is OccCControlPath))
                {
                    outContinue = !(origInvoker is OccCControlPathEndSymbol ||
                                     origInvoker is OccCPin ||
                                     (origInvoker is OccCControlPoint controlPoint && controlPoint.HasConnectableObject));
                    if (outContinue)
                    {
                        // The update is queued only when propagation continues, matching
                        // InternalSnaphotCreate.
                        returnValues.Add(new DynamicCommandItem(this,
                            DynamicCommands.UpdateOccurrence, DoUpdateOn.SignalSender));
                    }
                    return returnValues;
                }
            }
            return returnValues;
        }

        /// <summary>
        /// <para>Updates the object with the new background color,
        /// The object may want to invert itself to make itself look better</para>
        /// </summary>
        public override void UpdateColors(FlexColor backgroundColor)
        {
            base.UpdateColors(backgroundColor);
            // Patterns are recolored without a rebuild, since the base already updates the colors.
            SetPatternColor(RenderColor, false);
        }

        #endregion

        #region IWithKeypoints implementation

        /// <summary>
        /// Get KeyPoints from 2DControlpath renderables
        /// </summary>
        private List<Point3> ObtainKeyPointsFromRenderable()
        {
            var renderableWithKeyPoints = this.GetRenderable() as R2DCControlPath;
            return renderableWithKeyPoints != null
                ? renderableWithKeyPoints.KeyPoints : new List<Point3>();
        }

        /// <summary>
        /// Prepares offsets for keypoints
        /// </summary>
        /// <returns></returns>
        public List<Point3> PrepareKeyPoints(FMouseEventArgs e)
        {
            _keyPoints = ObtainKeyPointsFromRenderable();
            return _keyPoints;
        }

        /// <summary>
        /// Returns offsets for the keypoints
        /// </summary>
        /// <param name="e">in case they are created only for mouse poositions</param>
        /// <returns>the offsets</returns>
        public List<int> PrepareKeyPointsOffsets(FMouseEventArgs e)
        {
            List<int> offsets = new List<int>();
            List<Point3> points = ObtainKeyPointsFromRenderable();
            for (int i = 0; i < points.Count; i++)
            {
                offsets.Add(i);
            }
            return offsets;
        }

        public Point3 GetKeyPointPosition(int index)
        {
            List<Point3> points = this.ObtainKeyPointsFromRenderable();
            // An index past the end gives Point3.Invalid. A negative index is not guarded against.
            if (points != null && points.Count >= index + 1)
            {
                return points[index];
            }
            return Point3.Invalid;
        }

        public List<Point3> GetKeyPointsPositions(FMouseEventArgs e)
        {
            return this.ObtainKeyPointsFromRenderable();
        }

        /// <summary>
        /// Returns transform between keypoints and base level of the keypoints to graph template 
        /// </summary>
        public Matrix4 GetKeyPointsTransform()
        {
            return ParentOrganizer.CurrentView.Scene.GetNetTransform(true);
        }

        /// <summary>
        /// Returns instance of IKeypoint fulfilling requirements in it implementation
		/// (target's object type and origin are the same as the object's
        /// </summary>
        /// <param name="position">current absolute position of the point</param>
        /// <param name="parent">parent of the keypoint</param>
        /// <param name="index">index in the list of points its part of</param>
        /// <returns>instance of IKeypoint</returns>
        public IKeyPoint GetNewKeyPointInstance(Point3 position, IRenderable parent, int index)
        {
            return new R2DKeyPoint(position, parent, index);
        }

        public virtual void Update()
        {
            Rerender();
        }

        #region IWithKeypoints implementation
        /// <summary>
        /// If set to true, the object renderable shouldn't update them  - the Object itself will
        /// take care of that
        /// </summary>
        public bool OwnCalculateKeyPoints
        {
            // The setter is ignored; this object always calculates its key points itself.
            get { return true; }
            set { }
        }

        /// <summary>
        /// Delayed - the keypoints should be calculated after doing NeedUpdate, because it takes
        /// some work and better is to do that only if required
        /// </summary>
        public bool DelayedKeyPoints
        {
            get { return true; }
            set { }
        }
        #endregion

        #endregion

        #region Custom color properties

        /// <summary>
        /// returns (and sets) custom color to the occurrence
        /// </summary>
        public FlexColor CustomColor
        {
            get
            {
                return _customColor;
            }
            set
            {
                _customColor = value;
            }
        }

        /// <summary>
        /// Returns true if the custom color is set to the occurrence
        /// </summary>
        public bool IsCustomColorSet => CustomColor != FlexColor.Invalid;
        #endregion

        /// <summary>
        /// Returns the controlpoints of the controlpath
        /// </summary>
        public List<OccCPoint> ControlPointsOccs => this.GetPathControlPoints().ToList();

        /// <summary>
        /// Returns the names of the controlpoints of the controlpath
        /// </summary>
        public List<string> ControlPointsNames => this.GetPathControlPoints().Select((cpoint) => cpoint.Name).ToList();
    }
}
