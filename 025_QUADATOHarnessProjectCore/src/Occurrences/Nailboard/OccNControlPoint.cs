// The nailboard control point, the
// 2D counterpart of a 3D control point (end point, shared point, non-oriented point, special
// component, leading part, tie, label). It lies on the control paths (bundles, cables) that master
// it; its neighbours are the previous and next points on those paths, and the 3D lengths between
// neighbours are the path lengths (MyLengths). Derivation lays the points out from a start point:
// each point places its unplaced neighbours at their 3D distance, in a direction spread from the
// angle it was reached with.
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [SerializedClass("o2_ctrlpt")]
    public class OccNControlPoint : OccNBasePoint
    {
        /// <summary>
        /// A loop of control points found while walking the paths: the IDs passed in order, from
        /// the point where the walk started.
        /// </summary>
        public class PointLoop
        {
            private readonly List<string> _ids;

            public PointLoop(string startId)
            {
                _ids = new List<string> { startId };
            }

            /// <summary>
            /// A new branch: the IDs of the given loop followed by <paramref name="id"/>.
            /// </summary>
            public PointLoop(PointLoop loop, string id)
            {
                _ids = new List<string>(loop._ids) { id };
                LoopPath.AddRange(loop.LoopPath);
                Points.AddRange(loop.Points);
            }

            /// <summary>
            /// The relations walked along the loop (leading parts add the straight segment between
            /// two of their points).
            /// </summary>
            public List<PointRelation> LoopPath { get; } = new List<PointRelation>();

            /// <summary>
            /// The points reached by the walk, in order (see <see cref="SetPointsAttributes"/>).
            /// </summary>
            public List<OccNControlPoint> Points { get; } = new List<OccNControlPoint>();

            /// <summary>
            /// Whether the walk already passed through the leading part <paramref name="lpId"/>, so
            /// that the loop does not go through the same part twice.
            /// </summary>
            public bool IsLPTwice(string lpId)
            {
                return _ids.Contains(lpId);
            }

            /// <summary>
            /// Records <paramref name="point"/> as the next point the walk reaches.
            /// </summary>
            public void SetPointsAttributes(OccNControlPoint point)
            {
                Points.Add(point);
            }

            public List<string> Ids
            {
                get { return _ids; }
            }

            public string StartId
            {
                get { return _ids[0]; }
            }

            public bool Contains(string id)
            {
                return _ids.Contains(id);
            }

            public void Add(string id)
            {
                _ids.Add(id);
            }

            public PointLoop Clone()
            {
                var clone = new PointLoop(StartId);
                clone._ids.Clear();
                clone._ids.AddRange(_ids);
                clone.LoopPath.AddRange(LoopPath);
                clone.Points.AddRange(Points);
                return clone;
            }
        }

        /// <summary>
        /// The neighbours of the point on its control paths (filled by AnalyzePointRelations).
        /// </summary>
        [Serialized("ptrels")]
        protected PointRelationList _ptRels = new PointRelationList();

        public PointRelationList PointRelations
        {
            get { return _ptRels; }
        }

        public OccNControlPoint()
        {
        }

        public OccNControlPoint(FlexNailboard nailboard, OccControlPoint occPoint)
            : base(nailboard, occPoint.ID, occPoint.Name, occPoint.Properties, occPoint.RapidPrototype)
        {
            Init(occPoint.Center);
            _type = OCC_TYPE.nCONTROL_POINT;
        }

        /// <summary>
        /// The point where a cable element of a cable fork meets a multi-layer end point: one point
        /// per element, so its ID joins the element's and the end point's.
        /// </summary>
        public OccNControlPoint(FlexNailboard nailboard, OccNCableForkElement occCableElm, OccMultiLayerEndPoint occMultiPt)
            : base(nailboard, occCableElm.IDW + "_" + occMultiPt.ID, occMultiPt.Name, occMultiPt.Properties, occMultiPt.RapidPrototype)
        {
            Init(occMultiPt.Center);
            _type = OCC_TYPE.nCONTROL_POINT;
        }

        /// <summary>
        /// The point where a cable element of a cable fork meets a super pin. The top point (no
        /// parent point) is shown in the tree.
        /// </summary>
        public OccNControlPoint(FlexNailboard nailboard, OccNCableForkElement occCableElm, OccSuperPin occSuperPin, bool topPt)
            : base(nailboard, occCableElm.IDW + "_" + occSuperPin.ID, occSuperPin.Name, occSuperPin.Properties, occSuperPin.RapidPrototype)
        {
            Init(occSuperPin.Center);
            _type = OCC_TYPE.nCONTROL_POINT;
            if (topPt)
                _treeNodeVisible = true;
        }

        protected OccNControlPoint(FlexNailboard nailboard, string uidW, string nameW)
            : this(nailboard, uidW, nameW, null, false)
        {
        }

        protected OccNControlPoint(FlexNailboard nailboard, string uidW, string nameW, PropertyList props, bool rapid)
            : base(nailboard, uidW, nameW, props, rapid)
        {
            Init(Point3.Zero);
            _type = OCC_TYPE.nCONTROL_POINT;
        }

        /// <summary>
        /// The control paths this point lies on.
        /// </summary>
        public List<OccNControlPath> GetControlPaths()
        {
            return Nailboard.GetMasterOccsIs<OccNControlPath, OccNControlPath>(this).ToList();
        }

        public override List<string> GetNeighbourhoodPointsIDs()
        {
            GetNeighbourhoodPointInfos(out List<string> ids, out _, out _);
            return ids;
        }

        // The three lists are parallel: for every path this point is on, its previous and next
        // point with the 3D length of the segment between and the path it lies on. A wire is no
        // such path: its free segments between points come as wire paths (OccNWirePath), its pins
        // belong to the fan (FanSupport), and its points at bundle ends join through the bundles.
        private void GetNeighbourhoodPointInfos(out List<string> ptIds, out List<float> lengths, out List<string> pathIds)
        {
            ptIds = new List<string>();
            lengths = new List<float>();
            pathIds = new List<string>();
            if (_ptRels.Count > 0)
            {
                foreach (PointRelation rel in _ptRels)
                {
                    ptIds.Add(rel.PointId);
                    lengths.Add(rel.Distance);
                    pathIds.Add(rel.CPathId);
                }
                return;
            }
            foreach (OccNControlPath path in GetControlPaths().Where(p => !(p is OccNWireBase)))
            {
                for (int i = 0; i < path.MyPoints.Count; i++)
                {
                    if (path.MyPoints[i] != _ID)
                        continue;
                    if (i > 0)
                    {
                        ptIds.Add(path.MyPoints[i - 1]);
                        lengths.Add(path.MyLengths[i - 1]);
                        pathIds.Add(path.ID);
                    }
                    if (i < path.MyPoints.Count - 1)
                    {
                        ptIds.Add(path.MyPoints[i + 1]);
                        lengths.Add(path.MyLengths[i]);
                        pathIds.Add(path.ID);
                    }
                }
            }
        }

        /// <summary>
        /// Collects the relations of the point to its neighbours on the control paths it lies on
        /// (previous and next point of each path with the segment length).
        /// </summary>
        public virtual void AnalyzePointRelations(Flex2DDrawingInputs inps)
        {
            _ptRels.Clear();
            GetNeighbourhoodPointInfos(out List<string> ids, out List<float> lengths, out List<string> pathIds);
            for (int i = 0; i < ids.Count; i++)
            {
                int same = _ptRels.FindIndex(r => r.PointId == ids[i]);
                if (same >= 0)
                {
                    // The same segment on another path: the relation is shared.
                    PointRelation shared = _ptRels[same];
                    shared.ShrPointId = ids[i];
                    _ptRels[same] = shared;
                    continue;
                }
                var path = SelfControler<BaseOccurrence>.FindInstance(pathIds[i]) as OccNControlPath;
                _ptRels.Add(new PointRelation(ids[i], pathIds[i], path?.Obesity ?? 0f, lengths[i]));
            }
        }

        public void AddPointRelation(OccNControlPoint point, OccNControlPath path, float distance)
        {
            _ptRels.Add(new PointRelation(point.ID, path?.ID, path?.Obesity ?? 0f, distance));
        }

        /// <summary>
        /// Replaces the relation to <paramref name="oldPoint"/> on <paramref name="path"/> by one to
        /// <paramref name="newPoint"/> (a point inserted between).
        /// </summary>
        public void ChangePointRelation(OccNControlPoint oldPoint, OccNControlPoint newPoint, OccNControlPath path, float distance)
        {
            string pathId = path?.ID;
            int index = _ptRels.FindIndex(r => r.PointId == oldPoint.ID && r.CPathId == pathId);
            if (index < 0)
                index = _ptRels.FindIndex(r => r.PointId == oldPoint.ID);
            if (index < 0)
            {
                AddPointRelation(newPoint, path, distance);
                return;
            }
            PointRelation rel = _ptRels[index];
            rel.PointId = newPoint.ID;
            rel.CPathId = pathId;
            rel.Distance = distance;
            _ptRels[index] = rel;
        }

        /// <summary>
        /// Points the relation to <paramref name="pointId"/> at <paramref name="shrPointId"/> for
        /// drawing (a shrink segment that skips the inner points); null restores the relation's
        /// own point.
        /// </summary>
        public void ChangePointRelation(string pointId, string shrPointId)
        {
            int index = _ptRels.FindIndex(r => r.PointId == pointId);
            if (index < 0)
                return;
            PointRelation rel = _ptRels[index];
            rel.ShrPointId = shrPointId;
            _ptRels[index] = rel;
        }

        /// <summary>
        /// The two neighbours of the point on its path (the first and the second of
        /// <see cref="GetNeighbourhoodPointsIDs"/>); null where there is none.
        /// </summary>
        public void GetSurroundingPoints(out OccNControlPoint prevCP, out OccNControlPoint nextCP)
        {
            List<string> ids = GetNeighbourhoodPointsIDs();
            prevCP = ids.Count > 0 ? SelfControler<BaseOccurrence>.FindInstance(ids[0]) as OccNControlPoint : null;
            nextCP = ids.Count > 1 ? SelfControler<BaseOccurrence>.FindInstance(ids[1]) as OccNControlPoint : null;
        }

        /// <summary>
        /// The IDs of the paths that lead to the point's neighbours, each once.
        /// </summary>
        public IEnumerable<string> GetNeighbourhoodUniquePathIds()
        {
            GetNeighbourhoodPointInfos(out _, out _, out List<string> pathIds);
            return pathIds.Where(id => id != null).Distinct().ToList();
        }

        /// <summary>
        /// The IDs of the point's neighbours reached through a path of type
        /// <typeparamref name="T"/>, each once.
        /// </summary>
        public List<string> GetNeighbourhoodPointsIDs<T>() where T : OccNControlPath
        {
            GetNeighbourhoodPointInfos(out List<string> ids, out _, out List<string> pathIds);
            return ids.Where((id, i) => pathIds[i] != null && SelfControler<BaseOccurrence>.FindInstance(pathIds[i]) is T).Distinct().ToList();
        }

        /// <summary>
        /// The shrink channel between this point (its anchor) and <paramref name="grip"/>; null when
        /// there is none.
        /// </summary>
        public OccNShrinkChannel GetShrinkChannel(OccNControlPoint grip)
        {
            return Nailboard?.GetSlavedOccsIs<OccNShrinkChannel, OccNShrinkChannel>(this)
                .FirstOrDefault(ch => ch.Anchor == this && ch.Grip == grip);
        }

        /// <summary>
        /// Puts the point at <paramref name="center"/> moved <paramref name="distanceFromAnchor"/>
        /// along <paramref name="direction"/>.
        /// </summary>
        public void ShrinkByAnchor(Point3 center, Vector2 direction, float distanceFromAnchor)
        {
            Vector2 dir = direction.ToNormalized();
            Center = new Point3(center.X + dir.X * distanceFromAnchor, center.Y + dir.Y * distanceFromAnchor, center.Z);
        }

        /// <summary>
        /// Whether the point offers its special grip (while a local rotate or shrink grid is picked).
        /// </summary>
        public bool SpecialGrips { get; set; }

        /// <summary>
        /// Puts the point's grips into its drawing's grip points.
        /// </summary>
        public void ShowSpecialGrips()
        {
            if (GetRenderable() is BaseTransform2DLayerRenderable rndr && Nailboard?.CurrentView != null)
                rndr.ShowGripPoints(Nailboard.CurrentView.GripPoints);
        }

        /// <summary>
        /// The bend sectors of the point: one between each two neighbouring path directions, taken
        /// around the point by angle (with two neighbours, the two sides of the bend).
        /// </summary>
        public List<Sector> GetSectors()
        {
            var sectors = new List<Sector>();
            GetNeighbourhoodPointInfos(out List<string> ids, out _, out List<string> pathIds);
            var legs = new List<(string Id, Point3 P, Vector3 V, float Ob, double Angle)>();
            for (int i = 0; i < ids.Count; i++)
            {
                var point = SelfControler<BaseOccurrence>.FindInstance(ids[i]) as OccNBasePoint;
                if (point == null || Math3D.Distance(point.Center, Center) <= 0f)
                    continue;
                var v = new Vector3(Center, point.Center);
                v.Normalize();
                var path = SelfControler<BaseOccurrence>.FindInstance(pathIds[i]) as OccNControlPath;
                legs.Add((ids[i], point.Center, v, path?.Obesity ?? 0f, Math.Atan2(v.Y, v.X)));
            }
            legs.Sort((a, b) => a.Angle.CompareTo(b.Angle));
            for (int i = 0; i < legs.Count && legs.Count > 1; i++)
            {
                var a = legs[i];
                var b = legs[(i + 1) % legs.Count];
                sectors.Add(new Sector { Center = Center, BendRadius = BendRadius, P1ID = a.Id, P2ID = b.Id, P1 = a.P, P2 = b.P, V1 = a.V, V2 = b.V, OB1 = a.Ob, OB2 = b.Ob });
            }
            return sectors;
        }

        /// <summary>
        /// Shrinking a channel: the point keeps its direction from the anchor and moves with it.
        /// The point's position is its <see cref="OccNBasePoint.Center"/>, kept as distance and
        /// angle from the anchor.
        /// </summary>
        public override void ResetBeforeShrinking(Point3 centerAnchor)
        {
            _imoveAngle = Math2D.GetAngleFromXAxis(centerAnchor, Center);
            _imoveDistance = (Center - centerAnchor).ToVector3().Length;
        }

        /// <summary>
        /// Rotating segments: the point keeps its distance from the anchor and turns about it.
        /// </summary>
        public override void ResetBeforeRotating(Point3 centerAnchor)
        {
            ResetBeforeShrinking(centerAnchor);
        }

        public override void RotateByAnchor(Point3 centerAnchor, float angle)
        {
            Center = Math2D.GetRelativePoint(centerAnchor, _imoveDistance, _imoveAngle + angle);
        }

        /// <summary>
        /// A point between the anchor and the grip: its distance from the anchor is scaled by
        /// <paramref name="shrinkRatio"/>.
        /// </summary>
        public void ResetBeforeShrinking(Point3 centerAnchor, float shrinkRatio)
        {
            ResetBeforeShrinking(centerAnchor);
            _imoveDistance *= shrinkRatio;
        }

        public override void ShrinkByAnchor(Point3 centerAnchor)
        {
            RotateByAnchor(centerAnchor, 0f);
        }

        /// <summary>
        /// Drops all relations of the point (a point taken out of its path).
        /// </summary>
        public void ClearPointRelation()
        {
            _ptRels.Clear();
        }

        /// <summary>
        /// The largest radius with which the paths can bend at this point: for a point between two
        /// neighbours, the radius of the arc that touches both segments at half the shorter one
        /// (straight on: no limit); 0 for an end point or a branching point.
        /// </summary>
        public float BendRadius
        {
            get
            {
                List<Point3> neighbours = GetNeighbourCenters();
                if (neighbours.Count != 2)
                    return 0f;
                float angle = Math2D.GetAngleFrom3Points(Center, neighbours[0], neighbours[1]);
                if (angle >= (float)Math.PI - 1e-4f)
                    return float.MaxValue;
                float half = Math.Min(Math3D.Distance(Center, neighbours[0]), Math3D.Distance(Center, neighbours[1])) / 2f;
                return half * (float)Math.Tan(angle / 2f);
            }
        }

        /// <summary>
        /// The bend radius the user set at this point (a length in the project's length unit);
        /// invalid while none is set.
        /// </summary>
        [Serialized("bendrui")]
        protected QUADATO.Harness.Core.Props.ValueHolder _bendRadiusUI = QUADATO.Harness.Core.Props.ValueHolder.Invalid;

        /// <summary>The user's bend radius at this point (invalid: not set, <see cref="BendRadius_VH"/> is then the original one).</summary>
        public QUADATO.Harness.Core.Props.ValueHolder BendRadius_UI
        {
            get { return _bendRadiusUI; }
            set { _bendRadiusUI = value ?? QUADATO.Harness.Core.Props.ValueHolder.Invalid; }
        }

        /// <summary>The bend radius in force at this point: the user's when set, else the original one.</summary>
        public QUADATO.Harness.Core.Props.ValueHolder BendRadius_VH
        {
            get { return _bendRadiusUI.IsValid ? _bendRadiusUI : BendRadiusW_VH; }
        }

        /// <summary>The original bend radius at this point: <see cref="BendRadius"/> as a length in the project's length unit.</summary>
        public QUADATO.Harness.Core.Props.ValueHolder BendRadiusW_VH
        {
            get { return ToValueHolder(BendRadius, (UNIT)QUADATO.Harness.Core.Settings.Settings.GetUnits().Length); }
        }

        /// <summary>
        /// Whether the paths can bend here with at least <paramref name="neededRadius"/>.
        /// </summary>
        public bool ValidateBendRadius(float neededRadius)
        {
            float radius = BendRadius;
            return radius == 0f || radius >= neededRadius;
        }

        /// <summary>
        /// The relations of this point apart from the one to <paramref name="otherPointId"/> (the
        /// other end of a segment).
        /// </summary>
        public PointRelationList GetSegPointRelations(string otherPointId)
        {
            var res = new PointRelationList();
            res.AddRange(_ptRels.Where(r => r.PointId != otherPointId));
            return res;
        }

        /// <summary>
        /// The width around the point: the thickest path through it.
        /// </summary>
        public float GetSurroundingWidth()
        {
            float width = _ptRels.Count > 0 ? _ptRels.Max(r => r.Obesity) : 0f;
            foreach (OccNControlPath path in GetControlPaths())
                width = Math.Max(width, path.Obesity);
            return width;
        }

        /// <summary>
        /// Directions (radians from the X axis) in the middle of the free gaps between the
        /// segments at this point, the widest gap first; all four axis directions when the point has
        /// no segments.
        /// </summary>
        public List<float> GetFreeSpacesBySize()
        {
            List<float> angles = GetNeighbourCenters().Where(c => Math3D.Distance(c, Center) > 0f)
                .Select(c => Math2D.GetAngleFromXAxis(Center, c)).OrderBy(a => a).ToList();
            if (angles.Count == 0)
                return new List<float> { 0f, (float)(Math.PI / 2), (float)Math.PI, (float)(3 * Math.PI / 2) };
            var gaps = new List<KeyValuePair<float, float>>();
            for (int i = 0; i < angles.Count; i++)
            {
                float from = angles[i];
                float to = i + 1 < angles.Count ? angles[i + 1] : angles[0] + (float)(2 * Math.PI);
                float mid = (from + to) / 2f;
                if (mid >= (float)(2 * Math.PI))
                    mid -= (float)(2 * Math.PI);
                gaps.Add(new KeyValuePair<float, float>(to - from, mid));
            }
            return gaps.OrderByDescending(g => g.Key).Select(g => g.Value).ToList();
        }

        /// <summary>
        /// Hides the point while a channel is shrunk over it.
        /// </summary>
        public void DisableDuringShrinking()
        {
            Disable = true;
        }

        public void EnableDuringShrinking()
        {
            Disable = false;
        }

        private List<Point3> GetNeighbourCenters()
        {
            return GetNeighbourhoodPointsIDs()
                .Select(id => SelfControler<BaseOccurrence>.FindInstance(id) as OccNBasePoint)
                .Where(p => p != null)
                .Select(p => p.Center)
                .ToList();
        }

        /// <summary>
        /// The first neighbour on the path <paramref name="pathId"/> (on any path when there is
        /// none there); null without neighbours.
        /// </summary>
        public string GetFirstRelatedPoint(string pathId)
        {
            GetNeighbourhoodPointInfos(out List<string> ids, out _, out List<string> pathIds);
            for (int i = 0; i < ids.Count; i++)
            {
                if (pathIds[i] == pathId)
                    return ids[i];
            }
            return ids.FirstOrDefault();
        }

        /// <summary>
        /// The point before this one when it ends a path (the point itself when it lies inside the
        /// path or on no path).
        /// </summary>
        public IDrawingPoint GetPrevPointFromEnd()
        {
            OccNControlPath path = GetControlPaths().FirstOrDefault();
            if (path == null)
                return this;
            return SelfControler<BaseOccurrence>.FindInstance(path.GetPrevControlPointFromEnd(_ID)) as IDrawingPoint ?? this;
        }

        /// <summary>
        /// After arranging: the paths through this point recheck their bend radius at it, as the
        /// angle between its segments is now known.
        /// </summary>
        public virtual void AdjustBendRadiusByHistory()
        {
            foreach (OccNControlPath path in GetControlPaths())
            {
                if (path.MyPoints.Contains(_ID))
                {
                    path.ForceBendRCheck = true;
                    // During derivation the path has no segment update flags yet (its graphics, made
                    // next, are built whole).
                    if (path.IMoveUpdates != null)
                        path.SetUpdate(_ID);
                }
            }
        }

        /// <summary>
        /// After arranging, when the paths bend at this point with a radius: every segment of the
        /// paths through the point is marked for update, so their segment infos and lengths are
        /// rebuilt with the bend radius now known here.
        /// </summary>
        public virtual void UpdateLengthAfterBendRadiusChange()
        {
            foreach (OccNControlPath path in GetControlPaths())
            {
                if (path.MyPoints.Contains(_ID))
                {
                    path.ForceBendRCheck = true;
                    path.SetUpdate();
                }
            }
        }

        /// <summary>
        /// The 3D length along the paths from this point to <paramref name="toPointId"/>, not going
        /// back through <paramref name="senderId"/>; -1 when it is not reached. With
        /// <paramref name="isNeighbour"/> only the direct neighbours count.
        /// </summary>
        public override float GetReal3DLength(string senderId, string toPointId, bool isNeighbour, bool sendByLeadPath)
        {
            return GetReal3DLength(senderId, toPointId, isNeighbour, new HashSet<string>());
        }

        private float GetReal3DLength(string senderId, string toPointId, bool isNeighbour, HashSet<string> passed)
        {
            passed.Add(_ID);
            GetNeighbourhoodPointInfos(out List<string> ids, out List<float> lengths, out _);
            for (int i = 0; i < ids.Count; i++)
            {
                if (ids[i] == senderId)
                    continue;
                if (ids[i] == toPointId)
                    return lengths[i];
            }
            if (isNeighbour)
                return -1;
            for (int i = 0; i < ids.Count; i++)
            {
                if (ids[i] == senderId || passed.Contains(ids[i]))
                    continue;
                if (SelfControler<BaseOccurrence>.FindInstance(ids[i]) is OccNControlPoint next)
                {
                    float rest = next.GetReal3DLength(_ID, toPointId, false, passed);
                    if (rest >= 0)
                        return rest + lengths[i];
                }
            }
            return -1;
        }

        /// <summary>
        /// Places this point at <paramref name="myPosition"/> and lays out its neighbours that are
        /// not placed yet, each at its 3D distance. The first neighbour continues the direction the
        /// point was reached with (<paramref name="senderAngle"/>, radians); further branches are
        /// spread around it, on the preferred side when a half plane is asked for.
        /// </summary>
        public virtual void ArrangeRelationPoints(string senderPointId, float senderAngle, PreferedPlane prefPlane, Point3 myPosition, string myCPathId, ArrangeType arrangeType)
        {
            Arrange(myPosition);
            _initDState = DerivationState.Arranged;
            GetNeighbourhoodPointInfos(out List<string> ids, out List<float> lengths, out List<string> pathIds);
            var next = new List<int>();
            for (int i = 0; i < ids.Count; i++)
            {
                if (ids[i] == senderPointId)
                    continue;
                if (SelfControler<BaseOccurrence>.FindInstance(ids[i]) is OccNControlPoint pt && pt._initDState == DerivationState.Derived)
                    next.Add(i);
            }
            // The branch on the same path as the one we came along goes straight on.
            next.Sort((a, b) => (pathIds[b] == myCPathId).CompareTo(pathIds[a] == myCPathId));
            for (int k = 0; k < next.Count; k++)
            {
                int i = next[k];
                var pt = (OccNControlPoint)SelfControler<BaseOccurrence>.FindInstance(ids[i]);
                if (pt._initDState != DerivationState.Derived)
                    continue; // placed meanwhile through another branch (a loop)
                float angle = senderAngle + GetBranchAngle(k, prefPlane);
                var pos = new Point3(_initCenter.X + (float)Math.Cos(angle) * lengths[i], _initCenter.Y + (float)Math.Sin(angle) * lengths[i], 0f);
                pt.ArrangeRelationPoints(_ID, angle, prefPlane, pos, pathIds[i], arrangeType);
            }
        }

        // 0 for the first branch, then +45, -45, +90, -90 ... degrees; only one side for a half
        // plane.
        private static float GetBranchAngle(int index, PreferedPlane prefPlane)
        {
            if (index == 0)
                return 0f;
            float step = (float)(Math.PI / 4) * ((index + 1) / 2);
            switch (prefPlane)
            {
                case PreferedPlane.OutHalfPlane:
                    return (float)(Math.PI / 4) * index;
                case PreferedPlane.InHalfPlane:
                    return -(float)(Math.PI / 4) * index;
                default:
                    return (index % 2 == 1) ? step : -step;
            }
        }

        /// <summary>
        /// Places a point that no path reached.
        /// </summary>
        public virtual void ArrangeSinglePoint(Point3 pos)
        {
            Arrange(pos);
            _initDState = DerivationState.Arranged;
        }

        /// <summary>
        /// Collects the loops in the path graph reachable from this point. Returns true when the
        /// walk came back to a point of <paramref name="loop"/>; <paramref name="mainLoop"/> tells
        /// whether that point is where the loop started.
        /// </summary>
        public virtual bool FindLoops(Dictionary<string, PointLoop> loops, PointLoop loop, out bool mainLoop)
        {
            mainLoop = false;
            if (loop.Contains(_ID) && loop.Ids.Count > 1)
            {
                // Back at a point of the walk: the loop closes here.
                mainLoop = loop.StartId == _ID;
                string key = string.Join(";", loop.Ids.OrderBy(s => s, StringComparer.Ordinal));
                if (!loops.ContainsKey(key))
                    loops.Add(key, loop.Clone());
                return true;
            }
            string sender = loop.Ids.Count > 1 ? loop.Ids[loop.Ids.Count - 1] : null;
            bool found = false;
            foreach (string id in GetNeighbourhoodPointsIDs())
            {
                if (id == sender)
                    continue;
                if (!(SelfControler<BaseOccurrence>.FindInstance(id) is OccNControlPoint next))
                    continue;
                var branch = new PointLoop(loop, _ID);
                if (loop.Ids.Count == 1 && loop.StartId == _ID)
                    branch = loop.Clone();
                if (next.FindLoops(loops, branch, out bool nextMain))
                {
                    found = true;
                    mainLoop |= nextMain;
                }
            }
            return found;
        }

        /// <summary>
        /// Collects the points of the bunch this point belongs to, walking the paths from here and
        /// stopping at <paramref name="stopId"/>.
        /// </summary>
        public virtual void FindAllBunchPoints(List<OccNControlPoint> occPoints, string senderId, string stopId)
        {
            if (occPoints.Contains(this))
                return;
            occPoints.Add(this);
            if (_ID == stopId)
                return;
            foreach (string id in GetNeighbourhoodPointsIDs())
            {
                if (id == senderId)
                    continue;
                if (SelfControler<BaseOccurrence>.FindInstance(id) is OccNControlPoint next)
                    next.FindAllBunchPoints(occPoints, _ID, stopId);
            }
        }

        /// <summary>
        /// Collects the paths and the parts (points) of the bunch skeleton, walking the paths from
        /// here and stopping before <paramref name="stopId"/> (the anchor stays, with its fan).
        /// Returns false for the stop point and when this point was already collected.
        /// </summary>
        public virtual bool FindAllBunchSkeletOccs(Dictionary<string, OccNControlPath> occPaths, Dictionary<string, OccBaseNailWorkBunch> occParts, string senderId = null, string stopId = null)
        {
            if (_ID == stopId || occParts.ContainsKey(_ID))
                return false;
            occParts.Add(_ID, this);
            foreach (OccNControlPath path in GetControlPaths())
            {
                if (!occPaths.ContainsKey(path.ID))
                {
                    // Reset once, when first collected, as FanSupport.FindAllBunchObjects does for its wires.
                    path.ResetUpdates();
                    path.ResetMovedSegment();
                    occPaths.Add(path.ID, path);
                }
            }
            foreach (string id in GetNeighbourhoodPointsIDs())
            {
                if (id == senderId)
                    continue;
                if (SelfControler<BaseOccurrence>.FindInstance(id) is OccNControlPoint next)
                    next.FindAllBunchSkeletOccs(occPaths, occParts, _ID, stopId);
            }
            return true;
        }

        /// <summary>
        /// After a new derivation: takes the position of the matching old point (same work ID) when
        /// there is one, and passes the update on to the neighbours.
        /// </summary>
        public virtual void UpdatePosition(string senderId, string anchorId, Dictionary<string, OccBaseNailWorkBunch> oldOccsW)
        {
            if (_passedUpd)
                return;
            _passedUpd = true;
            if (oldOccsW.TryGetValue(IDW, out OccBaseNailWorkBunch old) && old is OccNBasePoint oldPoint)
            {
                Arrange(oldPoint.Center);
                _initDState = oldPoint.DState;
            }
            foreach (string id in GetNeighbourhoodPointsIDs())
            {
                if (id == senderId || id == anchorId)
                    continue;
                if (SelfControler<BaseOccurrence>.FindInstance(id) is OccNControlPoint next && !next.IsPassedUpd)
                    next.UpdatePosition(_ID, anchorId, oldOccsW);
            }
        }
    }
}
