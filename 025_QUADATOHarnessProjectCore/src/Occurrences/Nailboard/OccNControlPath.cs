/*
 * Models an abstract nailboard path as an ordered chain of control point IDs. Each adjacent pair
 * of points forms one segment, with a stored length and an analysed flag per segment.
 * AnalyzeNailOccsBefore first remaps the point IDs through a vocabulary, then AnalyzeWiring
 * rebuilds the segment flags from the master paths and computes a rating. The SetUpdate and
 * ResetUpdates members fill the per-segment update flags, and derived types' Update2DRenderable
 * draws from them. Because those members size their lists from the segment flags, the analysis
 * must have run first. SendSignal reacts to a terminated point by pushing the neighbouring bunches
 * and paths outward and redrawing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Nailboard.Helpers;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// Fields tagged SerializedAttribute are persisted under the short keys given. NonSerialized
    /// fields are runtime state that is rebuilt by analysis or by the update methods.
    /// </summary>
    [Serializable]
    [ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames = new string[]
    {
        "ManufacturingColor"
    })]
    public abstract class OccNControlPath : OccNBasePath, IOccNControlPathTableItem
    {
        // Ordered control point IDs. Points i and i + 1 bound segment i, and most lookups below
        // resolve an ID through SelfControler at call time.
        [SerializedAttribute("cps")]
        protected List<string> _myPts;

        // Segment flags rebuilt by AnalyzeWiring. It adds one entry for each point except the last
        // whose instance resolves, so the list can be shorter than the segment count.
        [SerializedAttribute("seg")]
        protected List<bool> _mySegs;

        // Stored length of segment i, between points i and i + 1. The copy constructor makes it
        // one entry shorter than the point list, and GetLengthByIds relies on that.
        [SerializedAttribute("lens")]
        protected List<float> _myLngs;

        // Multiplied by Obesity in CheckMinBendRadius to get the radius each end point must
        // accept.
        [SerializedAttribute("bendr")]
        protected float _BendR;

        [NonSerialized]
        protected bool _forceBendRCheck;

        // Set by the copy constructor to twice the source radius, which is the diameter.
        [NonSerialized]
        protected float _initObesity;

        // Rating computed by RateControlPath during analysis; it stays 0 until then.
        [NonSerialized]
        protected int _initRate;

        // Per-segment redraw flags. They are null until ResetUpdates, SetUpdate() or
        // Update2DRenderable(List) assigns them, and the pair and end-point SetUpdate overloads
        // index into them without creating them.
        [NonSerialized]
        protected List<bool> _imoveUpdates;

        // Per-segment moved flags. ResetMovedSegment must run before SetMovedSegment can index
        // them.
        [NonSerialized]
        protected List<bool> _imovedSegments;

        [SerializedAttribute("orig3DColor")]
        protected FlexColor _orig3DColor;

        protected ValueHolder _Weight;

        // Only resets the length and the bend flag. The point, length and segment lists are not
        // created here.
        public OccNControlPath() : base()
        {
            this._length = 0.0f;
            this._forceBendRCheck = false;
        }

        // Starts with empty point and length lists. _mySegs stays unassigned until AnalyzeWiring
        // runs.
        protected OccNControlPath(FlexNailboard nailboard, string uidW, string nameW,
            PropertyList props, bool rapid) : base(nailboard, uidW, nameW, props, rapid)
        {
            this._length = 0.0f;
            this._myPts = new List<string>();
            this._myLngs = new List<float>();
            this._initObesity = 0.0f;
            this._imoveUpdates = null;
            this._forceBendRCheck = false;
        }

        // Copies a designer path: its total length, its control point IDs in order, its bend
        // coefficient, and the real length between each adjacent pair of points.
        public OccNControlPath(FlexNailboard nailboard, OccControlPath occCPath) : base(nailboard, occCPath.ID, occCPath.Name,
            occCPath.Properties, occCPath.RapidPrototype)
        {
            this._length = (float)occCPath.Length_VH.NumVal;
            this._myPts = occCPath.GetAllControlPoints().ToList<string>();
            this._myLngs = new List<float>();
            // Runs Count - 1 times, so 4 control points give 3 segment lengths, one for each
            // adjacent pair.
            for (int i = 0; i < this._myPts.Count - 1; i++)
                this._myLngs.Add((float)occCPath.GetLengthBetweenControlPointsReal(this._myPts[i], this._myPts[i + 1]));

            this._BendR = occCPath.MinBendCoeficient;
            this._initObesity = 2.0f * occCPath.Radius;
            this._imoveUpdates = null;
        }

        public FlexColor Orig3DColor
        {
            get
            {
                return this._orig3DColor;
            }
            set
            {
                this._orig3DColor = value;
            }
        }

        public virtual string ParentPathName
        {
            get
            {
                return string.Empty;
            }
        }


        // Setting visibility also pushes the value to every object from
        // GetAllGraphicalSuborderedObjects, which keeps the slaved control points in step with the
        // path.
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
                this.PropagateVisibility(this.GetAllGraphicalSuborderedObjects(), value);
            }
        }

        // Same propagation as Visible, but for the user-driven visibility flag.
        public override bool VisibleByUser
        {
            get
            {
                return base.VisibleByUser;
            }
            set
            {
                base.VisibleByUser = value;
                this.PropagateVisibleByUser(this.GetAllGraphicalSuborderedObjects(), value);
            }
        }

        public List<string> MyPoints
        {
            get
            {
                return _myPts;
            }
        }

        public List<bool> MySegments
        {
            get
            {
                return _mySegs;
            }
        }

        public List<float> MyLengths
        {
            get
            {
                return _myLngs;
            }
        }

        public float BendRadius
        {
            get
            {
                return this._BendR;
            }
            set
            {
                this._BendR = value;
            }
        }

        public int InitRate
        {
            get
            {
                return this._initRate;
            }
        }

        // Decides whether the HashSet overload of GetAllSubControlPaths adds this path. Its
        // children are visited either way.
        protected abstract bool ShouldBeInControlPathTable { get; }

        // Update2DRenderable(List) assigns the redraw flags before calling this, and SendSignal
        // calls it after SetUpdate has marked every segment.
        public abstract void Update2DRenderable();

        public virtual bool IsArranged
        {
            get
            {
                // pokud v jeho bodech stoji zarizeni, pak je vedeniny vedena strukturou
                foreach (string ptId in this._myPts)
                {
                    // IDs that do not resolve to an OccNControlPoint are skipped. An empty list,
                    // or one with only derived points, gives false.
                    OccNControlPoint inst = SelfControler<BaseOccurrence>.FindInstance(ptId) as OccNControlPoint;
                    if (inst != null)
                        if (inst.DState != DerivationState.Derived)
                            return true;
                }
                return false;
            }
        }

        public List<bool> IMoveUpdates
        {
            get
            {
                return this._imoveUpdates;
            }
        }

        public List<bool> IMovedSegments
        {
            get
            {
                return this._imovedSegments;
            }
        }

        public bool ForceBendRCheck
        {
            set
            {
                this._forceBendRCheck = value;
            }
        }

        // The IDs must be translated first, because AnalyzeWiring resolves each stored ID to find
        // the point's masters.
        public override void AnalyzeNailOccsBefore(Dictionary<string, OccBaseNailWork> vocab)
        {
            // nahrazeni identifikatoru bodu podle vokabulare
            this.TranslateOccPointsIDs(vocab);

            // analyza objektu uvnitr sebe
            this.AnalyzeWiring();
        }

        // Returns NotSpecified as soon as any slaved control point differs from the path. For
        // example, a visible path with one hidden point gives NotSpecified. Otherwise the path's
        // own flag decides.
        public override BaseOccurrence.VisibilityType CheckVisibilityComplex()
        {
            bool visible = this.Visible;
            foreach (BaseOccurrence occ in this.Nailboard.GetSlavedOccsIs<OccNControlPoint, BaseOccurrence>(this))
            {
                if (occ.Visible != visible)
                    return BaseOccurrence.VisibilityType.NotSpecified;
            }
            if (!visible)
                return BaseOccurrence.VisibilityType.NotVisible;
            return BaseOccurrence.VisibilityType.Visible;
        }

        // Builds a new list instead of editing in place. IDs missing from the map, and null
        // entries, are carried over unchanged.
        public override void AfterRenumber(Dictionary<string, string> oldNewIDs)
        {
            List<string> renumbered = new List<string>();
            foreach (string ptId in this._myPts)
            {
                string newId = ptId;
                if (ptId != null && oldNewIDs.ContainsKey(ptId))
                    newId = oldNewIDs[ptId];
                renumbered.Add(newId);
            }
            this._myPts = renumbered;
        }

        // Virtual so that derived paths can widen the set that visibility changes reach. Here it
        // is the slaved control points only.
        public virtual IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            return this.Nailboard.GetSlavedOccsIs<OccNControlPoint, BaseOccurrence>(this);
        }

        // Acts only on TerminateChanged from an OccNControlPoint, and only when the length is
        // non-zero. For each neighbour of the terminated point it collects the bunches and paths
        // reachable from that neighbour, excluding the terminated point. It shifts the bunches by
        // half the length, renders them, sends Translation to everything collected, and then fully
        // redraws the paths. The base handler always runs afterwards.
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            if (action == RelationAction.TerminateChanged)
            {
                // An unboxing cast, so data must hold a boxed float; any other type throws
                // InvalidCastException.
                float terminatorsLength = (float)data;
                OccNControlPoint terminatedPoint = origInvoker as OccNControlPoint;
                if (terminatedPoint != null)
                {
                    int ptIndex = this._myPts.IndexOf(terminatedPoint.ID);
                    // A zero length skips all movement, and the signal goes straight to the base
                    // handler.
                    if (terminatorsLength != 0.0f)
                    {
                        // data from invoking part
                        Dictionary<string, OccBaseNailWorkBunch> namesOtherOccBunches = new Dictionary<string, OccBaseNailWorkBunch>();
                        Dictionary<string, OccNControlPath> namesOtherOccPaths = new Dictionary<string, OccNControlPath>();

                        // other occs
                        Dictionary<string, OccBaseNailWorkBunch> leftOccBunches = new Dictionary<string, OccBaseNailWorkBunch>();
                        Dictionary<string, OccNControlPath> leftOccPaths = new Dictionary<string, OccNControlPath>();

                        // nearby points
                        OccNControlPoint rightPt = null;
                        OccNControlPoint leftPt = null;
                        // The first point has no left neighbour and the last has no right
                        // neighbour, so an end point moves objects on one side only.
                        if (ptIndex > 0)
                            leftPt = SelfControler<BaseOccurrence>.FindInstance(this._myPts[ptIndex - 1]) as OccNControlPoint;
                        if (ptIndex < this._myPts.Count - 1)
                            rightPt = SelfControler<BaseOccurrence>.FindInstance(this._myPts[ptIndex + 1]) as OccNControlPoint;

                        // restart
                        this.Nailboard.ResetOccPassed();

                        // right point move
                        if (rightPt != null)
                        {
                            // The vector is built from the two centres with size terminatorsLength
                            // / 2. A length of 10 gives 5, so each side takes half of the added
                            // length.
                            Vector3 vectorExpand = Math2D.GetVectorFromTwoPointsAndSize(terminatedPoint.Center, rightPt.Center, terminatorsLength / 2.0f);
                            // The right and left sides use separate dictionaries, so each side's
                            // objects receive only their own vector.
                            rightPt.FindAllBunchSkeletOccs(namesOtherOccPaths, namesOtherOccBunches, null, terminatedPoint.ID);
                            // bunches
                            foreach (OccBaseNailWorkBunch bunch in namesOtherOccBunches.Values)
                            {
                                bunch.TransformBy(vectorExpand);
                                this._organizer.InvokeRelatedObjectsOcc(bunch, bunch.ID, RelationAction.RenderItem, 0, true);
                            }
                            // paths
                            this.SendUpdateSignal(namesOtherOccPaths, namesOtherOccBunches, vectorExpand);
                            // render paths
                            foreach (OccNControlPath occPath in namesOtherOccPaths.Values)
                            {
                                // update so that points are updated
                                occPath.SetUpdate();
                                // SetUpdate() just before this call marks every segment, so the
                                // whole path is redrawn.
                                occPath.Update2DRenderable();
                            }
                        }

                        // left point move
                        if (leftPt != null)
                        {
                            Vector3 vectorExpand = Math2D.GetVectorFromTwoPointsAndSize(terminatedPoint.Center, leftPt.Center, terminatorsLength / 2.0f);
                            // Mirrors the right-hand case with the vector sized toward the left
                            // neighbour.
                            leftPt.FindAllBunchSkeletOccs(leftOccPaths, leftOccBunches, null, terminatedPoint.ID);
                            // bunches
                            foreach (OccBaseNailWorkBunch bunch in leftOccBunches.Values)
                            {
                                bunch.TransformBy(vectorExpand);
                                this._organizer.InvokeRelatedObjectsOcc(bunch, bunch.ID, RelationAction.RenderItem, 0, true);
                            }
                            // paths
                            this.SendUpdateSignal(leftOccPaths, leftOccBunches, vectorExpand);
                            // render paths
                            foreach (OccNControlPath occPath in leftOccPaths.Values)
                            {
                                occPath.SetUpdate();
                                occPath.Update2DRenderable();
                            }
                        }
                    }
                }
            }
            return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }

        // Sends a Translation relation action with the same vector to each collected bunch and
        // then to each collected path.
        protected void SendUpdateSignal(Dictionary<string, OccNControlPath> occPaths, Dictionary<string, OccBaseNailWorkBunch> occParts, Vector3 translation)
        {
            List<DynamicCommandItem> diffComs = new List<DynamicCommandItem>();
            foreach (OccBaseNailWorkBunch occ in occParts.Values)
                diffComs.AddRange(this.Nailboard.InvokeRelatedObjectsOcc(occ, occ.ID, RelationAction.Translation, translation, true));
            // cest
            foreach (OccBaseNailWorkBunch occ in occPaths.Values)
                diffComs.AddRange(this.Nailboard.InvokeRelatedObjectsOcc(occ, occ.ID, RelationAction.Translation, translation, true));
        }

        // Sums the stored segment lengths, not the _length field. An empty list gives 0.
        public virtual float GetLength()
        {
            float len = 0.0f;
            foreach (float plen in this._myLngs)
                len = len + plen;
            return len;
        }

        // Replaces matching IDs in place with the ID of the mapped occurrence. IDs not in the
        // vocabulary keep their value.
        protected virtual void TranslateOccPointsIDs(Dictionary<string, OccBaseNailWork> vocab)
        {
            for (int i = 0; i < this._myPts.Count; i++)
            {
                if (vocab.ContainsKey(this._myPts[i]))
                    this._myPts[i] = vocab[this._myPts[i]].ID;
            }
        }

        // The flags start at true and flip at each point that shares at least one master path with
        // this path. Example: for points A, B, C, D where only B shares a master, A gives true, B
        // flips to false, and C stays false, so the flags are [true, false, false]. The last point
        // never adds a flag.
        protected virtual void AnalyzeWiring()
        {
            bool prevSeg = true;
            this._mySegs = new List<bool>();
            Dictionary<string, OccNControlPath> masters = new Dictionary<string, OccNControlPath>();
            foreach (OccNControlPath occMaster in this.Nailboard.GetMasterOccsIs<OccNControlPath, OccNControlPath>(this))
            {
                // Dictionary.Add throws ArgumentException if two masters share an ID.
                masters.Add(occMaster.ID, occMaster);
            }
            for (int i = 0; i < this._myPts.Count - 1; i++)
            {
                int localRank = 0;
                // A direct cast, so an instance of another type throws InvalidCastException. A
                // missing instance adds no flag.
                OccBaseNailboard cpoint = (OccBaseNailboard)SelfControler<BaseOccurrence>.FindInstance(this._myPts[i]);
                if (cpoint != null)
                {
                    foreach (BaseOccurrence master in this.Nailboard.GetMasterOccs(cpoint))
                    {
                        if (masters.ContainsKey(master.ID))
                            localRank++;
                    }
                    if (localRank > 0)
                        prevSeg = !prevSeg;
                    this._mySegs.Add(prevSeg);
                }
            }
            // master channel weight
            this.RateControlPath(masters);
        }

        // Each slaved bundle adds 5 and each slaved cable adds 1. Each master bundle subtracts 5,
        // each master cable subtracts 1, and each change between adjacent segment flags subtracts
        // 1. Example: 1 slaved bundle, 2 slaved cables, 1 master bundle and flags [true, false,
        // false] give 5 + 2 - 5 - 1 = 1.
        protected virtual void RateControlPath(Dictionary<string, OccNControlPath> occMasters)
        {
            // rates setting
            this._initRate = 0;
            foreach (OccNChannel chldCh in this.Nailboard.GetSlavedOccsIs<OccNChannel, OccNChannel>(this))
            {
                if (chldCh is OccNBundle)
                    this._initRate = this._initRate + 5;
                if (chldCh is OccNCable)
                    this._initRate++;
            }
            foreach (OccNControlPath occPath in occMasters.Values)
            {
                if (occPath is OccNBundle)
                    this._initRate = this._initRate - 5;
                if (occPath is OccNCable)
                    this._initRate--;
            }
            for (int i = 0; i < this._mySegs.Count - 1; i++)
            {
                if (this._mySegs[i] != this._mySegs[i + 1]) // jde o ploskou cestu
                    this._initRate--;
            }
        }

        // Returns the stored length of segment index. An index outside the list throws
        // ArgumentOutOfRangeException.
        public virtual float GetMyAnalyzePtRelsSpace(int index)
        {
            return this._myLngs[index];
        }

        protected virtual void CheckBendRadius(int segStartIndex, int segEndIndex, HSegmentInfo segEndInfo)
        {
            // should be implemented in derived classes
        }

        // The required radius is Obesity times the bend coefficient; for example, an obesity of 4
        // and a coefficient of 2.5 give 10. The segment is valid only if both end points accept
        // it. If either point is missing, segInfo is left unchanged.
        protected void CheckMinBendRadius(int segStartIndex, int segEndIndex, HSegmentInfo segInfo)
        {
            float obs = this.Obesity * this._BendR;
            OccNControlPoint pt1 = SelfControler<BaseOccurrence>.FindInstance(this._myPts[segStartIndex]) as OccNControlPoint;
            OccNControlPoint pt2 = SelfControler<BaseOccurrence>.FindInstance(this._myPts[segEndIndex]) as OccNControlPoint;
            if ((pt1 != null) && (pt2 != null))
                segInfo.ValidBendR = pt1.ValidateBendRadius(obs) && pt2.ValidateBendRadius(obs);
        }

        // Stores the caller's list by reference before redrawing, so later changes the caller
        // makes to that list are seen here.
        public void Update2DRenderable(List<bool> imoveUpdates)
        {
            this._imoveUpdates = imoveUpdates;
            this.Update2DRenderable();
        }

        // Sizes the flags from _mySegs, so AnalyzeWiring, or loaded data, must have filled the
        // segment flags first.
        public void ResetUpdates()
        {
            this._imoveUpdates = new List<bool>();
            for (int i = 0; i < this._mySegs.Count; i++)
                this._imoveUpdates.Add(false);
        }

        public void ResetMovedSegment()
        {
            this._imovedSegments = new List<bool>();
            for (int i = 0; i < this._mySegs.Count; i++)
                this._imovedSegments.Add(false);
        }

        // Each flag is set to true, with one flag per segment flag, not per stored point pair.
        public void SetUpdate()
        {
            // nastavi update u vsech segmentu real. cesty, nevyuziva se prepoctu popisujicich segmenty
            this._imoveUpdates = new List<bool>();
            for (int i = 0; i < this._mySegs.Count; i++)
                this._imoveUpdates.Add(true);
        }

        // Marks the first segment whose two end points match the pair in either order. A pair that
        // is not adjacent changes nothing. _imoveUpdates must already be long enough for that
        // index.
        public void SetUpdate(string pointId1, string pointId2)
        {
            for (int i = 0; i < this._myPts.Count - 1; i++)
            {
                if ((this._myPts[i] == pointId1 && this._myPts[i + 1] == pointId2) ||
                    (this._myPts[i] == pointId2 && this._myPts[i + 1] == pointId1))
                {
                    this._imoveUpdates[i] = true;
                    return;
                }
            }
        }

        // Same pair search as SetUpdate, but it marks _imovedSegments, which must come from
        // ResetMovedSegment first.
        public void SetMovedSegment(string pointId1, string pointId2)
        {
            for (int i = 0; i < this._myPts.Count - 1; i++)
            {
                if ((this._myPts[i] == pointId1 && this._myPts[i + 1] == pointId2) ||
                    (this._myPts[i] == pointId2 && this._myPts[i + 1] == pointId1))
                {
                    this._imovedSegments[i] = true;
                    return;
                }
            }
        }

        // Only end points count. The first point marks the first flag, the last point marks the
        // last flag, and interior or unknown IDs change nothing. A one-point path matches the
        // first branch.
        public void SetUpdate(string pointId)
        {
            if (this._myPts.Count > 0)
            {
                if (this._myPts[0] == pointId)
                {
                    if (this._imoveUpdates.Count > 0)
                        this._imoveUpdates[0] = true;
                    return;
                }
                if (this._myPts[this._myPts.Count - 1] == pointId)
                {
                    this._imoveUpdates[this._imoveUpdates.Count - 1] = true;
                    return;
                }
            }
        }

        // Walks from the first occurrence of either ID to the next occurrence of either ID,
        // collecting points and lengths. Every point in between must be an OccNCustomPoint. If any
        // stored point before the walk ends fails to resolve, the result is false.
        public bool HasOneSegmentPoints(string ptId1, string ptId2, out List<OccNControlPoint> pts, out List<float> lens, out float len)
        {
            len = 0.0f;
            lens = new List<float>();
            pts = new List<OccNControlPoint>();
            bool found = false;
            bool reverse = false;
            for (int i = 0; i < this._myPts.Count; i++)
            {
                OccNControlPoint pt = SelfControler<BaseOccurrence>.FindInstance(this._myPts[i]) as OccNControlPoint;
                if (pt == null)
                    return false;
                if (found == false)
                {
                    if ((this._myPts[i] == ptId1) || (this._myPts[i] == ptId2))
                    {
                        pts.Add(pt);
                        // If ptId2 is hit first, the later items are inserted at the front, so the
                        // output still runs from ptId1 to ptId2. Example: for points P, A, c1, B
                        // with ptId1 = B and ptId2 = A, pts becomes [B, c1, A] and lens becomes
                        // [len(c1, B), len(A, c1)].
                        reverse = (this._myPts[i] == ptId2);
                        found = true;
                    }
                }
                else
                {
                    if (!reverse)
                    {
                        pts.Add(pt);
                        lens.Add(this._myLngs[i - 1]);
                    }
                    else
                    {
                        pts.Insert(0, pt);
                        lens.Insert(0, this._myLngs[i - 1]);
                    }
                    // The length of the step just taken is added before the end test, so the
                    // matching end point's segment is included in len.
                    len = len + this._myLngs[i - 1];
                    if ((this._myPts[i] == ptId1) || (this._myPts[i] == ptId2))
                        return true;
                    // Any non-custom point reached before the other ID ends the search with false.
                    if (!(pt is OccNCustomPoint))
                        return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Converts index from occurrence to rendererable domain. The difference is that 
        /// occurrence segment index includes number of children vias. But rendereables do not 
        /// know about children vias. Hence, their list of segments differs.
        /// </summary>
        /// <param name="occSegIndex"></param>
        /// <returns></returns>
        protected int OccIndexToRndrIndex(int occSegIndex)
        {
            // Out-of-range indexes are clamped to the last flag. Example: flags [true, false,
            // true] with index 2 give 2 - 1 = 1, since one false flag is at or before index 2. If
            // there are no flags, the result is -1.
            if (occSegIndex >= this._mySegs.Count)
                occSegIndex = this._mySegs.Count - 1;
            int i = occSegIndex;
            for (int j = 0; j <= occSegIndex; j++)
            {
                if (this._mySegs[j] == false)
                    i--;
            }
            return i;
        }

        // Returns NaN when the two IDs are not adjacent in either order. The loop is bounded by
        // the length list, which must be one entry shorter than the point list.
        public float GetLengthByIds(string ptId1, string ptId2)
        {
            for (int i = 0; i < this._myLngs.Count; i++)
            {
                if ((this._myPts[i] == ptId1 && this._myPts[i + 1] == ptId2) ||
                    (this._myPts[i] == ptId2 && this._myPts[i + 1] == ptId1))
                {
                    return this._myLngs[i];
                }
            }
            return float.NaN;
        }

        // Depth-first over slaved paths, with the children added before the path itself. A path
        // reachable through two parents appears twice.
        public List<OccNControlPath> GetAllSubControlPaths(bool addMe)
        {
            List<OccNControlPath> ret = new List<OccNControlPath>();
            foreach (OccNControlPath occPath in this.Nailboard.GetSlavedOccsIs<OccNControlPath, OccNControlPath>(this))
                ret.AddRange(occPath.GetAllSubControlPaths(true));
            if (addMe)
                ret.Add(this);
            return ret;
        }

        // The set removes duplicates, so a path reached through several parents is kept once.
        // Unlike the list overload, this path is added before its children.
        public virtual void GetAllSubControlPaths(HashSet<IOccNControlPathTableItem> controlPaths)
        {
            if(this.ShouldBeInControlPathTable)
                controlPaths.Add(this);

            foreach (OccNControlPath occPath in this.Nailboard.GetSlavedOccsIs<OccNControlPath, OccNControlPath>(this))
                occPath.GetAllSubControlPaths(controlPaths);
        }

        // The as cast yields null when there is no master path or the first one is not an
        // OccNControlPath.
        public OccNControlPath GetParentPath()
        {
            return this.Nailboard.GetMasterOccsFirstIs<OccNControlPath>(this) as OccNControlPath;
        }

        // Gives the unit direction from the previous neighbour to the next. At an end point the
        // point itself stands in for the missing neighbour, so the vector spans only one segment.
        // An unknown ID gives Vector3.Zero.
        public Vector3 GetPointSegmentVector(string id)
        {
            for (int i = 0; i < this._myPts.Count; i++)
            {
                if (this._myPts[i] == id)
                {
                    OccNBasePoint prev = SelfControler<BaseOccurrence>.FindInstance(this._myPts[Math.Max(i - 1, 0)]) as OccNBasePoint;
                    OccNBasePoint next = SelfControler<BaseOccurrence>.FindInstance(this._myPts[Math.Min(i + 1, this._myPts.Count - 1)]) as OccNBasePoint;
                    Vector3 tp = new Vector3(prev.Center, next.Center);
                    tp.Normalize();
                    return tp;
                }
            }
            return Vector3.Zero;
        }

        // These are straight-line distances between centres, not the stored segment lengths. Only
        // the first match is used, and an unknown ID leaves both distances at 0.
        public void GetPointSurroundingsSpace(string pointId, out float distLeft, out float distRight)
        {
            distLeft = 0.0f;
            distRight = 0.0f;
            for (int i = 0; i < this._myPts.Count; i++)
            {
                if (this._myPts[i] == pointId)
                {
                    OccNBasePoint npt = SelfControler<BaseOccurrence>.FindInstance(this._myPts[i]) as OccNBasePoint;
                    if (i > 0)
                    {
                        OccNBasePoint ppt = SelfControler<BaseOccurrence>.FindInstance(this._myPts[i - 1]) as OccNBasePoint;
                        distLeft = Math3D.Distance(npt.Center, ppt.Center);
                    }
                    if (i < this._myPts.Count - 1)
                    {
                        OccNBasePoint pt = SelfControler<BaseOccurrence>.FindInstance(this._myPts[i + 1]) as OccNBasePoint;
                        distRight = Math3D.Distance(npt.Center, pt.Center);
                    }
                    return;
                }
            }
        }

        // The loop does not stop at a match, so a repeated ID yields the neighbour of its last
        // occurrence. The first point, or an unknown ID, yields an empty string.
        public string GetPrevPoint(string id)
        {
            string ret = string.Empty;
            for (int i = 0; i < this._myPts.Count; i++)
            {
                if (id == this._myPts[i] && i > 0)
                {
                    ret = this._myPts[i - 1];
                }
            }
            return ret;
        }

        // Same scan as GetPrevPoint, looking forward. The last point, or an unknown ID, yields an
        // empty string.
        public string GetNextPoint(string id)
        {
            string ret = string.Empty;
            for (int i = 0; i < this._myPts.Count; i++)
            {
                if (id == this._myPts[i] && i < (this._myPts.Count - 1))
                {
                    ret = this._myPts[i + 1];
                }
            }
            return ret;
        }

        /// <summary>
        /// Checks whether are there two points beyond given pointID. 
        /// if so, return the first one, otherwise return pointID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetPrevControlPointFromEnd(string id)
        {
            string found = string.Empty;

            IDrawingPoint pointA = null;
            IDrawingPoint pointB = null;

            found = id;
            if (!string.IsNullOrEmpty(GetPrevPoint(id)))
            {
                id = found;
                found = GetPrevPoint(found);
                pointA = SelfControler<BaseOccurrence>.FindInstance(found) as IDrawingPoint;
                found = (pointA != null) ? pointA.ID : id;
            }
            if (!string.IsNullOrEmpty(GetNextPoint(id)))
            {
                id = found;
                found = GetNextPoint(found);
                pointB = SelfControler<BaseOccurrence>.FindInstance(found) as IDrawingPoint;
                found = (pointB != null) ? pointB.ID : id;
            }

            return found;
        }

        // IDs that do not resolve to an IDrawingPoint are skipped, so the result can be shorter
        // than the point list.
        public List<IDrawingPoint> GetPathControlPoints()
        {
            List<IDrawingPoint> ret = new List<IDrawingPoint>();
            for (int i = 0; i < this._myPts.Count; i++)
            {
                IDrawingPoint pt = SelfControler<BaseOccurrence>.FindInstance(this._myPts[i]) as IDrawingPoint;
                if (pt != null)
                    ret.Add(pt);
            }
            return ret;
        }

        // The start is checked first, so a one-point path reports Start. Indexing the first point
        // throws on an empty list.
        public HookUpOption GetItemPosition(string cpId)
        {
            if (this._myPts[0] == cpId)
                return HookUpOption.Start;
            if (this._myPts.Last() == cpId)
                return HookUpOption.End;
            return HookUpOption.Vertex;
        }

        /// <summary>
        /// Return distance between endpoint and next one.
        /// </summary>
        /// <param name="pointId"></param>
        /// <returns></returns>
        public float GetEndPointSegmentDistance(string pointId)
        {
            float dist = 0.0f;
            if (this.MyPoints[0] == pointId)
                dist = this._myLngs[0];
            else if (this.MyPoints.Last() == pointId)
                dist = this._myLngs.Last();
            return dist;
        }

        // Pairs a path with its structure level and its distinct parent paths keyed by ID.
        // AddParent ignores null and repeated IDs, so the constructor accepts a null parent.
        public class CPathStructure
        {
            public IOccNControlPathTableItem MyPath;
            public Dictionary<string, IOccNControlPathTableItem> ParentPaths;
            public int StructureLevel;

            public CPathStructure(IOccNControlPathTableItem occPath, IOccNControlPathTableItem occParentPath, int level)
            {
                this.MyPath = occPath;
                this.StructureLevel = level;
                this.ParentPaths = new Dictionary<string, IOccNControlPathTableItem>();
                this.AddParent(occParentPath);
            }

            public void AddParent(IOccNControlPathTableItem occParentPath)
            {
                if ((occParentPath != null) && (!this.ParentPaths.ContainsKey(occParentPath.ID)))
                    this.ParentPaths.Add(occParentPath.ID, occParentPath);
            }
        }
    }
}
