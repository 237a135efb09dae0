/*
 * An interactive routing operator that collects the bundles a set of selected wires (the base's
 * _wires) will be routed through. Each selection change drives AddCOP, which appends the picked
 * bundle, plus any bundles chained through special components into OtherBndls, to _ocp and _dict.
 * It then rebuilds the per-wire control point counts in _wcpdict, recomputes AllowFinish, and
 * refreshes _firstLP, the endpoint leading parts from which a loop may be opened. FilterNextStep
 * decides which object may be picked next by running FilterNextStepX for every wire and its
 * relation path, and as a side effect refills OtherBndls. AfterSetStep seeds the dictionaries on
 * each step change, and a right mouse release in step 2 finishes the operator when AllowFinish
 * holds.
 */
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using QUADATO.Harness.Graphics.Renderables;
using System.Linq;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Graphics.Selection;
using ProjectCore = QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class OpD3DRouteMan : OpD3DRouteBase
    {


        #region Fields & Properties

        /// <summary>
        /// Ordered list of bundles picked so far, also exposed through Ocp; _dict below mirrors it
        /// so membership checks are constant time and a bundle is never listed twice.
        /// </summary>
        List<IOccBundle> _ocp;
        Dictionary<IOccBundle, bool> _dict;
        /// <summary>
        /// The bundle added by the latest AddCOP, or the leading path that closed a loop; null when
        /// the selection was neither a bundle nor a loop-closing endpoint leading part.
        /// </summary>
        public IOccBundle Bundle;

        /// <summary>
        /// Other bundles that are on the crossing coop point
        /// </summary>
        public Dictionary<OccControlPath, List<IOccBundle>> OtherBndls;

        /// <summary>
        /// Backing field for AllowFinish; read on right mouse release to decide whether the
        /// operator may finish.
        /// </summary>
        bool _allowFinish;
        /// <summary>
        /// A dummy property hat helps to forbid the operator to finish if the route does not reach the first control point
        /// </summary>
        public bool AllowFinish
        {
            get
            {
                return _allowFinish;
            }
            set
            {
                // The event is raised on every assignment, even when the value does not change, so
                // AddCOP can notify listeners twice in one pick.
                _allowFinish = value;
                if(AllowFinishChanged!=null)
                {
                    AllowFinishChanged(this, EventArgs.Empty);
                }
            }
        }



        /// <summary>
        /// Endpoint leading parts where a loop may start or has been started. While the list is
        /// non-empty, FilterNextStepX rejects bundles and only accepts an endpoint leading part
        /// that SelectNextLP pairs with one of these.
        /// </summary>
        List<OccEndPointLeadingPart> _firstLP = new List<OccEndPointLeadingPart>(); // for loops only.
        /// <summary>
        /// Keyed by wire ID; each inner map counts, per control point of the wire's own or crossing
        /// bundles, one for each listing where the wire has a cylinder, plus one for each listing
        /// where the point is a wire ending point. Example: an ending point listed by two bundles,
        /// with a cylinder, gives 1+1 then +1+1, so 4.
        /// </summary>
        Dictionary<string, Dictionary<OccControlPoint, byte>> _wcpdict = new Dictionary<string, Dictionary<OccControlPoint, byte>>();
        /// <summary>
        /// Per wire ID, true when either ending point of the wire is an endpoint leading part;
        /// filled at step 1 and looked up in TestCanFinish by the cylinder holder's ID, so that ID
        /// must have an entry.
        /// </summary>
        Dictionary<string, bool> _wiresCanEndOnELP = new Dictionary<string, bool>();

        /// <summary>
        /// Holds the bundle under test while TestSplicePath runs, so nested calls made through
        /// FilterNextStepX for a different bundle return at once.
        /// </summary>
        OccBundle _test_splice2_b;
        /// <summary>
        /// Set per wire at the start of FilterNextStep and cleared once a special component chain
        /// is followed, so the chain for a wire is filled at most once in one filter pass.
        /// </summary>
        bool _newWire;

        #endregion

        #region Events
        /// <summary>
        /// Raised from AddCOP with the newly added bundle as sender.
        /// </summary>
        public event EventHandler BundleSelected;

        /// <summary>
        /// Occurs when the AllowFinish value is set.
        /// </summary>
        public event EventHandler AllowFinishChanged;
        #endregion

        #region Methods & MethodLike members

        public OpD3DRouteMan(FlexBaseOrganizer org)
            : base(org)
        {
            _ocp = new List<IOccBundle>();
            _dict = new Dictionary<IOccBundle, bool>();
            OtherBndls = new Dictionary<OccControlPath, List<IOccBundle>>();
            // The operator starts by selecting OccBundle occurrences.
            _selType = typeof(ProjectCore.Occurrences.Designer.OccBundle);
        }

        /// <summary>
        /// Returns the live list, so callers see bundles added by later picks.
        /// </summary>
        public List<IOccBundle> Ocp
        {
            get
            {
                return _ocp;
            }
        }

        /// <summary>
        /// Step machine: an empty selection is ignored, step 0 does nothing, the first pick at step
        /// 1 moves to step 2 and reports stage 2, and every pick at step 2 adds another bundle.
        /// </summary>
        protected override void OnSSChanged()
        {
            base.OnSSChanged();
            if (_organizer.SelectSet.Count == 0)
                return;
            switch (_step)
            {
                case 0:
                    return;
                case 1:
                    _step++;
                    AddCOP();
                    RaiseStageFinished(new OpStageEventArgs(2));
                    break;
                case 2:
                    AddCOP();
                    break;

            }
        }

        /// <summary>
        /// When the selection is not a bundle but an endpoint leading part, and a loop start
        /// exists, a leading path whose opposite point is a recorded start becomes Bundle and
        /// closes the loop; with no loop start recorded, the picked part becomes the start instead.
        /// </summary>
        private void AddCOP()
        {
            bool loop = false;
            Bundle = _organizer.SelectSet.SelectedItem as IOccBundle;
            // When the picked bundle is already in _dict, nothing below reassigns this value, so
            // finishing stays allowed.
            AllowFinish = true;
            bool loopCompleted = false;
            if (Bundle == null)
            {
                OccEndPointLeadingPart elp = _organizer.SelectSet.SelectedItem as OccEndPointLeadingPart;
                if (elp != null && _firstLP.Count != 0)
                {
                    foreach (var vp in elp.GetLeadingPaths())
                    {
                        foreach (OccEndPointLeadingPart item in _firstLP)
                        {
                            if (elp.GetOpositePoint(vp) == item)
                            {
                                Bundle = vp;
                                loopCompleted = true;
                                loop = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Reached when the selection is neither a bundle nor a usable endpoint leading
                    // part, or when it opens a new loop; either way finishing is blocked until a
                    // bundle is added.
                    if (elp != null && _firstLP.Count == 0)
                    {
                        _firstLP.Add(elp);
                    }
                    AllowFinish = false;
                }
            }

            // The _dict check makes re-picking an already routed bundle a no-op.
            if (Bundle != null)
                if (!_dict.ContainsKey(Bundle))
                {
                    _ocp.Add(Bundle);
                    _dict.Add(Bundle, true);
                    // Bundles gathered by FilterNextStep for special component chains are added
                    // together with the picked bundle, skipping ones already present.
                    foreach (List<IOccBundle> l in OtherBndls.Values)
                    {
                        foreach (IOccBundle b in l)
                        {
                            if (!_dict.ContainsKey(b))
                            {
                                _ocp.Add(b);
                                _dict.Add(b, true);
                            }
                        }
                    }


                    if (BundleSelected != null)
                    {
                        BundleSelected(Bundle, EventArgs.Empty);
                    }

                    // Counts are rebuilt before CreateFirstLPList, which reads them through
                    // IsPointInWire.
                    FillCPDict();

                    AllowFinish = TestCanFinish();
                    // After a loop-closing pick the candidate list is not rebuilt; it is cleared
                    // below so the next pick starts without an open loop.
                    if (!loop)
                    {
                        CreateFirstLPList();
                    }
                }

            if (loopCompleted)
            {
                _firstLP.Clear();
            }
        }

        /// <summary>
        /// Only wires whose cylinder holder cannot end on an endpoint leading part are checked. For
        /// each, the control point IDs of the holder and the ending points of its parent bundles
        /// (cable subparts excluded) are gathered, and every endpoint leading part among them must
        /// have a qualifying leading path; one failure returns false. With no wires, the result is
        /// true.
        /// </summary>
        private bool TestCanFinish()
        {

            foreach (OccControlPath wire in _wires)
            {
                var relwire = OccControlPath.GetForRouting_RelationPath(wire);
                var top = IControlPathExtension.GetForRouting_CylinderHolder<OccControlPath>(wire);
                bool allowFin = _wiresCanEndOnELP[top.ID];
                if (!allowFin)
                {
                    // Used as a set of control point IDs; the values are ignored.
                    Dictionary<string, bool> pointsdict = new Dictionary<string, bool>();
                    IEnumerable<string> cpids = top.GetAllControlPoints();
                    foreach (string id in cpids)
                    {
                        pointsdict[id] = true;
                    }
                    //now scan other bundles(maybe slaved to bundle complex) if they intersect this one.
                    foreach (IOccBundle ib in wire.GetParentIBundles<IOccBundle>().Where(ib => !ib.ObjectIs<IOccCablesSubpart>()))
                    {
                        OccOrientedControlPoint ep1, ep2;
                        ib.GetEndingPoints(out ep1, out ep2);
                        pointsdict[ep1.ID] = true;
                        pointsdict[ep2.ID] = true;
                    }

                    OccEndPointLeadingPart item;
                    OccOrientedControlPoint p1, p2;
                    wire.GetEndingPoints(out p1, out p2);
                    bool twoVPAllowed;
                    foreach (string cpid in pointsdict.Keys)
                    {
                        item = SelfControler<BaseOccurrence>.FindInstance(cpid) as OccEndPointLeadingPart;
                        if (item != null)
                        {
                            twoVPAllowed = false;
                            // Whether this endpoint leading part is a recorded loop start, which
                            // lets any of its opposite points qualify.
                            bool start = _firstLP.Contains(item);
                            foreach (OccVirtualLeadingPath vp in item.GetLeadingPaths())
                            {
                                OccEndPointLeadingPart opt = item.GetOpositePoint(vp);
                                // A leading path qualifies when its opposite point is also among
                                // the gathered points and either end is a loop start, or when the
                                // path already has the wire's relation path as a slave.
                                if (start || _firstLP.Contains(opt))
                                {
                                    if (pointsdict.ContainsKey(opt.ID))
                                    {
                                        twoVPAllowed = true;
                                        break;
                                    }
                                }
                                if (vp.HasSlave(relwire))
                                {
                                    twoVPAllowed = true;
                                    break;
                                }
                                if (pointsdict.ContainsKey(opt.ID) && vp.HasSlave(relwire))
                                {
                                    twoVPAllowed = true;
                                    break;
                                }
                            }
                            if (!twoVPAllowed)
                            {
                                return false;
                            }
                        }
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Rebuilds the loop candidates from every OccBundle in _ocp; other IOccBundle kinds are
        /// skipped. An endpoint leading part on such a bundle is kept only if none of its leading
        /// paths already slaves a wire or its top cable, no wire slaves the opposite point, and the
        /// opposite point is absent from _wcpdict.
        /// </summary>
        private void CreateFirstLPList()
        {
            _firstLP.Clear();
            OccBundle bundle;
            //exploring in depth all bundles from first selected or second one
            foreach (IOccBundle b in _ocp)
            {
                bundle = b as OccBundle;
                if (bundle != null)
                {
                    OccEndPointLeadingPart elp;

                    foreach (string cpid in bundle.GetAllControlPoints())
                    {
                        elp = SelfControler<BaseOccurrence>.FindInstance(cpid) as OccEndPointLeadingPart;
                        if (elp != null)
                        {
                            bool canAdd = true;

                            foreach (OccVirtualLeadingPath vp in elp.GetLeadingPaths())
                            {
                                var opt = elp.GetOpositePoint(vp);

                                foreach (OccControlPath wire in _wires)
                                {
                                    // && binds tighter than ||, so the top cable test applies only
                                    // when the wire is a cable subpart graph.
                                    if (vp.HasSlave(wire) || wire is OccCablesSubpartGraph && vp.HasSlave((wire as OccCablesSubpartGraph).GetTopCable() as BaseOccurrence))
                                    {
                                        canAdd = false;
                                        break;
                                    }
                                    if (wire.HasSlave(opt))
                                    {
                                        canAdd = false;
                                        break;
                                    }
                                }
                                if (canAdd == false)
                                    break;
                                // cross the points of bundles to determine crossings in crossing.

                                if (IsPointInWire(opt, false))
                                {
                                    canAdd = false;
                                    break;
                                }
                            }
                            if (canAdd)
                            {
                                _firstLP.Add(elp);
                            }
                        }


                    }
                }
            }

        }

        /// <summary>
        /// Finishing needs step 2 and AllowFinish; the event is always reported as not handled, so
        /// other handlers still receive it.
        /// </summary>
        public override EventResult OnRMouseUp(object sender, FMouseEventArgs E)
        {
            base.OnRMouseUp(sender, E);
            if (_step == 2 && AllowFinish)
            {
                OnOperatorFinished();
            }
            return EventResult.NOT_HANDLED;
        }

        public override bool FilterWires(BaseOccurrence bo)
        {
            // Filter 3 replaces the base result for cable subparts: only the top entity passes.
            // All other objects keep the base result.
            bool baseResult = base.FilterWires(bo);
            //filter 3: attached cabels should be presented at only one extremity
            var o = bo as OccCablesSubpartGraph;
            if (o != null)
            {
                return o.IsTopEntity();
            }
            return baseResult;
        }

        /// <summary>
        /// Clears each inner map before dropping it, then for each wire counts its own control
        /// points when the wire is itself a bundle, followed by those of every IOccBundle among its
        /// crossing bundles.
        /// </summary>
        private void FillCPDict()
        {
            foreach (var item in _wcpdict.Values)
            {
                item.Clear();
            }
            _wcpdict.Clear();
            foreach (OccControlPath wire in _wires)
            {
                if (wire is OccBundle)
                {
                    fillWCPForCurrentOCP(GetOCPs(wire.GetAllControlPoints()), wire);
                }
                var ib = new List<IOccBundle>();
                foreach (var mo in wire.GetAllCrossingBundles())
                {
                    if (mo is IOccBundle)
                    {
                        ib.Add(mo as IOccBundle);
                    }

                }
                fillWCP(ib, wire);
            }
        }

        /// <summary>
        /// Lazy: each ID is resolved through FindInstance only when the sequence is enumerated, and
        /// IDs that are not control points yield null.
        /// </summary>
        private IEnumerable<OccControlPoint> GetOCPs(IEnumerable<string> pointIDs)
        {
            foreach (string cpid in pointIDs)
            {
                yield return SelfControler<BaseOccurrence>.FindInstance(cpid) as OccControlPoint;
            }
        }

        /// <summary>
        /// Adds to the wire's map, creating it on first use. Each point gains 1 when the wire has a
        /// cylinder at it, and another 1 when it is one of the wire's ending points. Example: a
        /// non-ending point with a cylinder listed twice ends at 2; an ending point without a
        /// cylinder listed once ends at 1.
        /// </summary>
        private void fillWCPForCurrentOCP(IEnumerable<OccControlPoint> cp_points, OccControlPath wire)
        {
            Dictionary<OccControlPoint, byte> dict_wire;

            if (_wcpdict.ContainsKey(wire.ID))
            {
                dict_wire = _wcpdict[wire.ID];
            }
            else
            {
                dict_wire = new Dictionary<OccControlPoint, byte>();
                _wcpdict[wire.ID] = dict_wire;
            }
            byte hasCylinder;
            OccOrientedControlPoint p1, p2;
            wire.GetEndingPoints(out p1, out p2);
            foreach (OccControlPoint cp_point in cp_points)
            {

                //we need to determine two things: if cp_point has cylinder at wire, 
                hasCylinder = (byte)(wire.GetCylinderbyControlPoint(cp_point.ID) != null ? 1 : 0);

                //second: if the wire itslef crosses the cp_point. If crossing has nooccurrence - we don't need to tell to buildup something.

                if (dict_wire.ContainsKey(cp_point))
                {
                    // A point already counted from another bundle accumulates instead of being
                    // reset.
                    dict_wire[cp_point] = (byte)(dict_wire[cp_point] + hasCylinder);
                }
                else
                {
                    dict_wire[cp_point] = hasCylinder;
                }
                if (cp_point == p1 || cp_point == p2)
                {
                    // The ending point bonus is added per listing, so an ending point shared by
                    // several bundles is counted once per bundle.
                    dict_wire[cp_point] = (byte)(dict_wire[cp_point] + 1);
                }
            }
        }

        /// <summary>
        /// Plain OccBundle instances supply their control point IDs; other bundle kinds supply the
        /// control points the organizer reports as slaved to them.
        /// </summary>
        private void fillWCP(List<IOccBundle> bs, OccControlPath wire)
        {
            foreach (IOccBundle b in bs)
            {
                BaseOccurrence obc = (BaseOccurrence)b;
                if (obc is OccBundle)
                {
                    fillWCPForCurrentOCP(GetOCPs((obc as OccBundle).GetAllControlPoints()), wire);
                }
                else
                {
                    fillWCPForCurrentOCP(_organizer.GetSlavedOccsIs<OccControlPoint, OccControlPoint>(obc), wire);
                }
            }
        }

        /// <summary>
        /// Counts are rebuilt on every step change; entering step 1 also builds the loop candidates
        /// and records for each wire whether it may end on an endpoint leading part.
        /// </summary>
        protected override void AfterSetStep()
        {
            base.AfterSetStep();

            FillCPDict();
            if (_step == 1)
            {
                CreateFirstLPList();

                OccOrientedControlPoint p1, p2;
                foreach (OccControlPath item in _wires)
                {
                    item.GetEndingPoints(out p1, out p2);
                    _wiresCanEndOnELP[item.ID] = p1 is OccEndPointLeadingPart || p2 is OccEndPointLeadingPart;

                }
            }
        }
        #endregion

        /// <summary>
        /// Returns false as soon as any control point of the bundle is counted for a wire in the
        /// strict sense used by IsPointInWire with end set to true.
        /// </summary>
        private bool TestBundleCps(IOccBundle b)
        {
            if (b is OccBundle)
            {
                // The IDs are copied into a list before the loop, so the loop does not enumerate
                // the bundle's own sequence directly.
                foreach (string cpid in new List<string>((b as OccBundle).GetAllControlPoints()))
                {
                    if (IsPointInWire(cpid, true))
                    {
                        return false;
                    }
                }
            }
            else
            {
                foreach (OccControlPoint cp in _organizer.GetSlavedOccsIs<OccControlPoint>(b as BaseOccurrence))
                {
                    if (IsPointInWire(cp.ID, true))
                    {
                        return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Clears OtherBndls, then requires FilterNextStepX to accept bo for every wire and, when
        /// it differs, the wire's relation path. If special component chains were collected, the
        /// last OccBundle in a wire's chain may share points with that wire only where the wire
        /// starts, and must not share points with bundles crossing the relation path.
        /// </summary>
        protected override bool FilterNextStep(BaseOccurrence bo)
        {
            OtherBndls.Clear();
            foreach (OccControlPath w in _wires)
            {
                // The wire and its relation path share this flag, so only one of them fills the
                // special component chain.
                _newWire = true;
                if (!FilterNextStepX(bo, w)) return false;
                OccControlPath rel = OccControlPath.GetForRouting_RelationPath(w);
                if (rel != w && !FilterNextStepX(bo, rel))
                    return false;
            }
            //now check the interconnection of OtherB
            if (OtherBndls.Count == 0)
            {
                // No chain was collected, so there is nothing further to check.
                return true;
            }

            foreach (OccControlPath w in _wires)
            {
                if (OtherBndls.ContainsKey(w))
                {
                    // The last OccBundle added while walking the chain; when a chain holds no
                    // OccBundle, the method returns true without checking the remaining wires.
                    OccBundle b = OtherBndls[w].OfType<OccBundle>().LastOrDefault();
                    if (b == null)
                    {
                        return true;
                    }
                    foreach (string id in w.GetAllControlPoints())
                    {
                        if (b.HasControlPoint(id))
                        {
                            if (!w.StartsWithCP(SelfControler<BaseOccurrence>.FindInstance(id) as OccOrientedControlPoint))
                            {
                                return false;
                            }
                        }
                    }
                    //test if it crosses the another wire

                    //find all bundles connected to bo
                    var rel = OccControlPath.GetForRouting_RelationPath(w);
                    var bundles = rel.GetAllCrossingBundles().OfType<OccBundle>();
                    foreach (OccBundle bi in bundles)
                    {
                        foreach (string id in bi.GetAllControlPoints())
                        {
                            if (b.HasControlPoint(id))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Collects master bundles transitively; IDs already seen are skipped, so shared or cyclic
        /// masters are visited once and the recursion terminates.
        /// </summary>
        public List<IOccBundle> GetAllMasters(BaseOccurrence b)
        {
            Dictionary<string, IOccBundle> dict = new Dictionary<string, IOccBundle>();
            FillAllBundleMasters(b, dict);
            return new List<IOccBundle>(dict.Values);
        }

        private void FillAllBundleMasters(BaseOccurrence b, Dictionary<string, IOccBundle> d)
        {
            foreach (IOccBundle m in _organizer.GetMasterOccsIs<IOccBundle, IOccBundle>(b))
            {
                BaseOccurrence bm = (BaseOccurrence)m;
                if (!d.ContainsKey(bm.ID))
                {
                    d[bm.ID] = (IOccBundle)bm;
                    FillAllBundleMasters(bm, d);
                }
            }
        }

        /// <summary>
        /// Same walk as GetAllMasters, but over control paths slaved to the occurrence,
        /// deduplicated by ID.
        /// </summary>
        public List<OccControlPath> GetAllSlaves(BaseOccurrence b)
        {
            Dictionary<string, OccControlPath> dict = new Dictionary<string, OccControlPath>();
            FillAllBundleSlaves(b, dict);
            return new List<OccControlPath>(dict.Values);
        }

        private void FillAllBundleSlaves(BaseOccurrence b, Dictionary<string, OccControlPath> d)
        {
            foreach (BaseOccurrence bm in _organizer.GetSlavedOccsIs<OccControlPath, OccControlPath>(b))
            {
                if (!d.ContainsKey(bm.ID))
                {
                    d[bm.ID] = (OccControlPath)bm;
                    FillAllBundleSlaves(bm, d);
                }
            }
        }

        /// <summary>
        /// Per-wire gate, tried in order: cable subpart graphs are refused; OccCableAH needs an
        /// independent wire that is not a subpart or forked cable; endpoint leading parts go to
        /// SelectNextLP while a loop is open, else to CanSelectLP; virtual leading paths are
        /// refused; bundles run the numbered filters; anything else is refused.
        /// </summary>
        private bool FilterNextStepX(BaseOccurrence bo, OccControlPath w)
        {
            if (bo is OccCablesSubpartGraph)
            {
                return false;
            }

            if (bo is OccCableAH)
            {
                //self-independent items with 
                if (!w.Independent || w is OccCablesSubpartGraph || w is OccCableForked)
                {
                    return false;
                }
            }


            //check the mode...
            if (bo is OccEndPointLeadingPart)
            {

                // An open loop means the next endpoint leading part must be the partner of a
                // recorded start.
                if (_firstLP != null && _firstLP.Count > 0)
                {
                    return SelectNextLP(bo);
                }
                return CanSelectLP(bo as OccEndPointLeadingPart);
            }

            if (bo is OccVirtualLeadingPath)
            {
                return false;
            }

            //other objects
            // a little bit recursive check:
            if (bo is IOccBundle)
            {
                //find the endings of bundle. if we have a special component, the continuation on the OP
                //is restricted by this endings
                OccOrientedControlPoint e1, e2;
                (bo as IOccBundle).GetEndingPoints(out e1, out e2);


                // While a loop is open, bundles cannot be picked.
                if (_firstLP.Count != 0)
                {
                    return false;
                }

                //filter 1: same bundle again. This filter is used to prevent selection in dead loop while routing
                if (_dict.ContainsKey(bo as IOccBundle))
                {
                    return false;
                }

                if (_wires.Contains(bo as OccControlPath))
                {
                    return false;
                }

                if (bo.HasSlave(w) || bo.HasMaster(w))
                {
                    return false;
                }

                // Transitive masters of the wire itself; filter 3 below blocks routing a cable
                // into a bundle it already lies on.
                List<IOccBundle> masters = GetAllMasters(w);
                //filter 3: do not allow the caable to go into the the bundle on wich it is routed.
                if (masters.Contains((IOccBundle)bo))
                {
                    return false;
                }

                if (w is OccCablesSubpartGraph)
                {
                    // For a cable subpart, the test is repeated with the masters of its top cable,
                    // so a subpart cannot enter a bundle that carries its parent cable.
                    masters = GetAllMasters((w as OccCablesSubpartGraph).GetTopCable() as BaseOccurrence);
                }
                if (masters.Contains((IOccBundle)bo))
                {
                    return false;
                }

                //filter 6: do not allow for selection bundle that contains current wires
                foreach (OccControlPath ocp in GetAllSlaves(w))
                {
                    if (bo.HasSlave(ocp))
                    {
                        return false;
                    }
                }
                //filter 8: allow bundles only to be connected by the corner points 
                var top = IControlPathExtension.GetForRouting_CylinderHolder<OccControlPath>(w);
                OccOrientedControlPoint w1, w2;
                top.GetEndingPoints(out w1, out w2);
                // Example: if the holder ends at point A and bo starts or ends at A, bo is
                // refused; this applies only when both bo and the wire are OccBundle.
                if (bo is OccBundle && w is OccBundle)
                {
                    if (w1 == e1 || w2 == e1 || w1 == e2 || w2 == e2)
                    {
                        return false;
                    }
                }

                //filter 9: allow only forked inside forked:
                if (!w.Independent)
                {
                    OccWire ow = w as OccWire;
                    if (ow != null)
                    {
                        OccCableForked owf = ow.GetTopCable() as OccCableForked;
                        if (owf != null)
                        {
                            if (owf.IsInBundleRecursive(bo.ID))
                                return false;
                        }
                    }
                }

                //filter 10: if bo has no cylinders at the end points crossed by wire - return false
                var polys = OccControlPath.GetForRouting_CylinderHolder(w).GetPolycylinders();
                // The bundle is accepted when at least one polycylinder of the wire's cylinder
                // holder lets CmdD3DAddWireToBundle.CanSelect take it; with no polycylinders it is
                // refused.
                bool okToSelect = false;
                foreach (R3DPolycylinderBendChecking poly in polys)
                {
                    okToSelect = CmdD3DAddWireToBundle.CanSelect(w, poly, bo as IOccBundle, _organizer);
                    if (okToSelect)
                    {
                        break;
                    }
                }
                if (!okToSelect)
                {
                    return false;
                }

                // OccCableAH only takes wires that are not bundled, not bundles and not cables, on
                // top of the independence check at the start.
                if (bo is OccCableAH)
                {
                    if (w.IsBundled || w is OccBundle || w is OccCable)
                    {
                        return false;
                    }
                }

                // Exact type comparison, so subclasses of OccBundle skip the special component
                // filters and are accepted here.
                if (bo.GetType() == typeof(OccBundle))
                {
                    //this filter is actual only for bendable wires
                    OccBundle b = bo as OccBundle;

                    //filter 11: if one of the endpoints of the wire is independent from another point - the same is for bundle.
                    //the cable should be connected to specialcomponent "opto"
                    if (e1 is OccSpecialComponentBase || e2 is OccSpecialComponentBase)
                    {
                        //for the special component we need to find the shortest contour for adding wires

                        //filter 12: allow only one spl comp per bundle, or wire could if .1) last segment is playing else found spl comp is blue, sec) it is connected to the first one.

                        bool w1s = true;
                        // w1s and w2s record whether the wire starts at the bundle's first or
                        // second ending point.
                        bool w2s = true;


                        //filter 11 part 2: not allowed to form cycles!
                        if (!(w.StartsWithCP(e1)))
                        {
                            w1s = false;
                        }
                        if (!(w.StartsWithCP(e2)))
                        {
                            w2s = false;
                        }
                        // The wire starts at neither ending point of the bundle, so the whole
                        // chain through the special components on both sides is tested instead.
                        if (!(w1s || w2s))
                        {
                            _newWire = false;
                            return TestSplicePath(b, e1, e2, w);
                        }

                        //if said wire can connect the only one end of spl comp, we gotta perform another check for routed wires 
                        //in deeps of working bundle.
                        foreach (var masterWire in _organizer.GetMasterOccs<OccBundle, OccControlPath>(w))
                        {
                            // Refused when a master bundle of the wire already starts at a special
                            // component end of this bundle.
                            if (masterWire.StartsWithCP(e1) && e1 is OccSpecialComponentBase || masterWire.StartsWithCP(e2) && e2 is OccSpecialComponentBase)
                            {
                                return false;
                            }
                        }

                        //else - if one end of wire starts from spl comp, do the operation.
                        //the bundle of the wire and the points of the bundle we're talking about
                        //should be exactly the same - otherwise use the convential alghorithm.
                        OccOrientedControlPoint sc_end = null;
                        // When the wire starts at exactly one end, the other end is kept if it is
                        // a special component. Example: the wire starts at e1 and e2 is a special
                        // component, so sc_end is e2; when both ends are starts, sc_end stays
                        // null.
                        if (!(w.StartsWithCP(e1) && w.StartsWithCP(e2)))
                        {
                            sc_end = (w.StartsWithCP(e1) ? e2 : e1) as OccSpecialComponentBase;
                        }

                        // Only the first qualifying bundle for a wire in this pass fills the
                        // chain.
                        if (sc_end != null && _newWire)
                        {
                            _newWire = false;
                            FillOtherBundlesfromSpecialComponent(sc_end, b, w);
                        }


                        return true;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Walks outward from a special component end: takes the first neighbour bundle at the
        /// current point, moves to that bundle's other end and records it. The walk continues while
        /// the new point is a special component, and stops when there is no neighbour or the
        /// neighbour is already recorded.
        /// </summary>
        private void FillOtherBundlesfromSpecialComponent(OccOrientedControlPoint end, OccBundle b, OccControlPath wire)
        {
            if (!(end is OccSpecialComponentBase))
            {
                return;
            }
            if (!OtherBndls.ContainsKey(wire))
            {
                OtherBndls[wire] = new List<IOccBundle>();
            }

            List<BaseOccurrence> neighb;
            OccOrientedControlPoint opt = end;

            do
            {
                neighb = b.GetNeighbourBundles(opt);
                if (neighb.Count == 0)
                {
                    return;
                }

                if (OtherBndls[wire].Contains((IOccBundle)neighb[0]))
                {
                    return;
                }
                //goto another end.
                OccOrientedControlPoint e11, e12;
                (neighb[0] as IOccBundle).GetEndingPoints(out e11, out e12);
                // Whichever ending point is not the one arrived at becomes the next point to walk
                // from.
                if (e11 == opt)
                {
                    opt = e12;
                }
                else
                {
                    opt = e11;
                }

                b = neighb[0] as OccBundle;
                OtherBndls[wire].Add(neighb[0] as IOccBundle);
            } while (opt is OccSpecialComponentBase);
        }

        /// <summary>
        /// Both ends must pass innerTestSpecCompPath, the second only when the first passes; the
        /// marker is reset on each exit so later calls are not short-circuited.
        /// </summary>
        private bool TestSplicePath(OccBundle b, OccOrientedControlPoint e1, OccOrientedControlPoint e2, OccControlPath wire)
        {
            if (_test_splice2_b != null && b != _test_splice2_b)
            {
                return true; //testing only one
            }
            _test_splice2_b = b;
            if (!innerTestSpecCompPath(e1, b, wire))
            {
                _test_splice2_b = null;
                return false;
            }
            bool res = innerTestSpecCompPath(e2, b, wire);
            _test_splice2_b = null;
            return res;
        }

        /// <summary>
        /// Like FillOtherBundlesfromSpecialComponent, but each neighbour must also pass
        /// FilterNextStepX for the wire. It returns true when the end is not a special component,
        /// when the walk reaches a bundle already recorded, or when it reaches a point where the
        /// wire starts. A dead end returns true only if the last point is not a special component.
        /// </summary>
        private bool innerTestSpecCompPath(OccOrientedControlPoint end, OccBundle b, OccControlPath wire)
        {
            if (!(end is OccSpecialComponentBase))
            {
                return true;
            }
            if (!OtherBndls.ContainsKey(wire))
            {
                OtherBndls[wire] = new List<IOccBundle>();
            }
            bool result = false;
            List<BaseOccurrence> neighb;
            OccOrientedControlPoint opt = end;

            do
            {
                neighb = b.GetNeighbourBundles(opt);
                if (neighb.Count == 0)
                {
                    // A chain ending at a special component with no further bundle cannot be
                    // completed.
                    return !(opt is OccSpecialComponentBase);
                }

                if (OtherBndls[wire].Contains((IOccBundle)neighb[0]))
                {
                    return true;
                }
                //goto another end.

                OccOrientedControlPoint e11, e12;
                (neighb[0] as IOccBundle).GetEndingPoints(out e11, out e12);
                if (e11 == opt)
                {
                    opt = e12;
                }
                else
                {
                    opt = e11;
                }


                // A recursive filter call; it may reach TestSplicePath again, where the marker
                // stops nested tests of other bundles, and it may add more entries to OtherBndls.
                if (!FilterNextStepX(neighb[0], wire)) return result;

                b = neighb[0] as OccBundle;
                OtherBndls[wire].Add(neighb[0] as IOccBundle);
                if (wire.StartsWithCP(opt))
                {
                    // The wire starts at this point, so the chain is complete even if the point is
                    // a special component.
                    break;
                }
            } while (opt is OccSpecialComponentBase);

            result = true;
            return result;
        }

        /// <summary>
        /// With end false, any appearance of the point in any wire's counts is enough. With end
        /// true, shared points and endpoint leading parts need a count above 1, other points above
        /// 0. Example: an endpoint leading part that is a wire ending point without a cylinder
        /// counts 1 and is not in the wire; with a cylinder it counts 2 and is.
        /// </summary>
        private bool IsPointInWire(OccControlPoint elp, bool end)
        {
            foreach (Dictionary<OccControlPoint, byte> item in _wcpdict.Values)
            {
                if (end)
                {
                    if (item.ContainsKey(elp))
                    {
                        bool sp = elp is OccSharedPoint || elp is OccEndPointLeadingPart;
                        if (item[elp] > 0 && !sp)
                        {
                            return true;
                        }
                        if (item[elp] > 1 & sp)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    if (item.ContainsKey(elp))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Resolves the ID through FindInstance; an ID that is not a control point reaches the
        /// overload as null.
        /// </summary>
        private bool IsPointInWire(string elpid, bool end)
        {
            var item = SelfControler<BaseOccurrence>.FindInstance(elpid) as OccControlPoint;
            return IsPointInWire(item, end);
        }

        /// <summary>
        /// Refuses endpoint leading parts whose leading part is a loop, or that are counted for a
        /// wire in the strict sense. Otherwise a part is accepted when at least one leading path,
        /// its own or one of its opposite points', can take every wire.
        /// </summary>
        private bool CanSelectLP(OccEndPointLeadingPart elp)
        {
            //filter : VirtualLoops can't exist near the coop points
            if (elp.LeadingPart is OccLoop)
            {
                return false;
            }
            if (IsPointInWire(elp, true))
            {
                return false;
            }

            return elp.GetLeadingPaths().Union(elp.GetOpositePoints().SelectMany(ep => ep.GetLeadingPaths())).Where(vp =>
                {
                    foreach (var wire in _wires)
                    {
                        if (!CanRouteToVLP(wire, vp))
                        {
                            return false;
                        }
                    }
                    return true;
                }).Any();
        }

        /// <summary>
        /// bo must be the opposite point, via some leading path, of a recorded loop start other
        /// than itself, and one wire accepting that path is enough.
        /// </summary>
        private bool SelectNextLP(BaseOccurrence bo)
        {
            //select the first matching of pair
            foreach (OccEndPointLeadingPart elp in _firstLP)
            {
                if (elp != bo)
                {
                    foreach (OccVirtualLeadingPath vp in elp.GetLeadingPaths())
                    {
                        if (elp.GetOpositePoint(vp) == bo)
                        {
                            foreach (OccControlPath wire in _wires)
                            {
                                if (CanRouteToVLP(wire, vp))
                                {
                                    return true;
                                }
                            }
                        }

                    }

                }
            }
            return false;
        }

        /// <summary>
        /// Works on the relation path. The path is refused when the leading path already slaves it,
        /// contains it recursively, or holds any of its bundle contents. Finally, the wire must not
        /// already lie in another virtual leading path attached to either end of this one.
        /// </summary>
        private bool CanRouteToVLP(OccControlPath wire, OccVirtualLeadingPath vlp)
        {
            //for bendable wires we can make loop in only one case - to the LP. Even this is not sure. 
            //for independent wires the situation is a bit different. Since it can be either bundled or bent, 
            //the checks are a bit more comlex.

            wire = OccControlPath.GetForRouting_RelationPath(wire);

            if (vlp.HasSlave(wire))
            {
                return false;
            }
            if (wire.IsInBundleRecursive(vlp.ID))
            {
                return false;
            }
            foreach (OccControlPath wi in wire.GetBundleContent())
            {
                if (wi.IsInBundle(vlp.ID))
                {
                    return false;
                }
            }

            OccOrientedControlPoint l1, l2;
            vlp.GetEndingPoints(out l1, out l2);

            // Both ending points are cast to endpoint leading parts; their leading paths, minus
            // this one, are intersected with the wire's parent virtual leading paths, and any
            // overlap refuses the route.
            return wire.GetParentIBundles<IOccBundle>().Where(b => b.ObjectIs<OccVirtualLeadingPath>()).Intersect(((OccEndPointLeadingPart)l1).GetLeadingPaths().Cast<IOccBundle>().Concat(((OccEndPointLeadingPart)l2).GetLeadingPaths().Cast<IOccBundle>()).Distinct().Except(new OccVirtualLeadingPath[] { vlp })).IsEmpty();
        }

    }
}
