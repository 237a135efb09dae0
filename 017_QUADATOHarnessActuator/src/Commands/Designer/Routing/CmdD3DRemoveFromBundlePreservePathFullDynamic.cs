/*
 * Takes a wire or path out of one or more bundles while keeping its route continuous: the two
 * cylinders that run into the bundle ends are replaced by one new bend-checking cylinder that
 * joins their outer points. Execute works out the two end points, either from the stored IDs or
 * from the bundles, then builds the point lists and the new cylinder. DoIt then swaps cylinders
 * and control-point relations, drops the bundle relations, and an empty-loop clean-up command runs
 * last. Redo repeats DoIt, and Undo reverses it step by step. The cylinders and point lists
 * captured in Execute are shared state that Redo, Undo and Dispose rely on.
 */
using QUADATO.Harness.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    using QUADATO.Harness.Actuator.Commands.CommonOcc;
    using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
    using QUADATO.Harness.Core.Utils;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Organization.Designer;

    /// <summary>
    /// Command removing a path from its bundles while preserving its route
    /// </summary>
    public class CmdD3DRemoveFromBundlePreservePathFullDynamic : CmdD3DBase<OccControlPath>
    {
        /// <summary>
        /// End points where the route meets the bundles; each comes from its ID field or, if still
        /// null, from GetEndPoints.
        /// </summary>
        protected OccControlPoint _ep1;
        protected OccControlPoint _ep2;
        protected string _ep1id;
        protected string _ep2id;
        /// <summary>
        /// Bundles the path is removed from, held as occurrences; GetPointID also uses this list to
        /// skip them.
        /// </summary>
        readonly List<BaseOccurrence> _m;
        /// <summary>
        /// Cylinder of the route touching _ep1; DoIt removes it and Undo restores it.
        /// </summary>
        private Graphics.Renderables.Lib3D.R3DPolycylinderBendChecking _path1;
        private Graphics.Renderables.Lib3D.R3DPolycylinderBendChecking _path2;
        /// <summary>
        /// New cylinder joining the outer parts of _path1 and _path2, built in CreateRendreables.
        /// </summary>
        private Graphics.Renderables.Lib3D.R3DPolycylinderBendChecking _path3;
        /// <summary>
        /// Control points resolved from the ID lists CreateRendreables returns; IDs that don't
        /// resolve to an OccControlPoint are dropped.
        /// </summary>
        private List<OccControlPoint> _cp1;
        private List<OccControlPoint> _cp2;
        private List<OccControlPoint> _cp3;

        /// <summary>
        /// Created in Execute; Redo and Undo then work on that same instance.
        /// </summary>
        private CmdDeleteEmptyLoops _clearEmptyLoopsCmd = null;

        #region Constructors

        /// <summary>
        /// Delegates to the list constructor with whatever bundles GetBundlesForUnroute returns for
        /// this master and path.
        /// </summary>
        public CmdD3DRemoveFromBundlePreservePathFullDynamic(FlexDesigner wsp, OccControlPath slave, IOccBundle master)
            : this(wsp, slave, CmdD3DRemoveWireFromBundle.GetBundlesForUnroute(master, slave))
        {
            return;
        }

        public CmdD3DRemoveFromBundlePreservePathFullDynamic(FlexDesigner wsp, OccControlPath slave, IEnumerable<IOccBundle> masters)
            : base(wsp, slave)
        {
            _m = new List<BaseOccurrence>();
            foreach (IOccBundle b in masters)
            {
                // The cast through object throws InvalidCastException for a bundle that isn't a
                // BaseOccurrence.
                _m.Add((BaseOccurrence)(object)b);
            }
        }

        public CmdD3DRemoveFromBundlePreservePathFullDynamic(FlexDesigner wsp, OccControlPath slave, IEnumerable<IOccBundle> masters, string ep1, string ep2)
            : this(wsp, slave, masters)
        {
            // Only IDs are kept here; Execute looks the points up, and a null ID leaves that end
            // for GetEndPoints to fill.
            _ep1id = ep1;
            _ep2id = ep2;
        }

        #endregion

        #region Methods
        #region Public methods

        public override void Execute()
        {

            Log.WriteVerbose("CmdD3DRemoveFromBundlePreservePathFullDynamicEXECUTE wire({0})", Utils.ToString(Occurrence));
            base.Execute();

            // Its result decides the outcome: if it doesn't finish after DoIt, this command breaks
            // too.
            _clearEmptyLoopsCmd = new CmdDeleteEmptyLoops(Occurrence);
            GetActiveSession();
            // A path already scheduled for deletion breaks the command before any cylinder or
            // relation is touched.
            if (ActiveSession != null && Occurrence != null && ActiveSession.IsOccScheduledForDelete(Occurrence.ID))
            {
                Break();
                return;
            }

            if (_ep1id != null)
            {
                // The as cast leaves the field null when the ID doesn't resolve to a control
                // point, and GetEndPoints then treats that end as missing.
                _ep1 = OccControlPoint.FindInstance(_ep1id) as OccControlPoint;
            }

            if (_ep2id != null)
            {
                _ep2 = OccControlPoint.FindInstance(_ep2id) as OccControlPoint;
            }

            // Does nothing when both ends are set; otherwise it fills the missing ones from the
            // bundles' outer ends.
            GetEndPoints(ref _ep1, ref _ep2, _m);

            // Either cylinder may be null; CreateRendreables then uses the end point itself as
            // that end of the new route.
            _path1 = Occurrence.GetCylinderbyControlPoint(_ep1);
            _path2 = Occurrence.GetCylinderbyControlPoint(_ep2);

            // The new cylinder takes its radius, style and interpolation algorithm from the
            // routing cylinder holder of this path.
            CreateRendreables(_path1, _path2, ref _path3, Occurrence.Indexer, _ep1.ID, _ep2.ID, out var cps1, out var cps2, out var cps3,
                OccControlPath.GetForRouting_CylinderHolder(this.Occurrence).Radius,
                OccControlPath.GetForRouting_CylinderHolder(this.Occurrence).Style,
                OccControlPath.GetForRouting_CylinderHolder(this.Occurrence).Algorithm
            );

            // set announce
            if (ActiveSession != null && _path3 != null)
            {
                // Reports each old cylinder as changed into _path3; skipped when there is no
                // session or no new cylinder.
                if (_path1 != null)
                {
                    ActiveSession.AnnounceChange(_path1.ID, _path3.ID);
                }

                if (_path2 != null)
                {
                    ActiveSession.AnnounceChange(_path2.ID, _path3.ID);
                }
            }

            // OfType drops IDs that resolve to nothing or to a non-control-point, so these lists
            // can be shorter than the ID lists.
            _cp1 = cps1.Select(SelfControler<BaseOccurrence>.FindInstance).OfType<OccControlPoint>().ToList();
            _cp2 = cps2.Select(SelfControler<BaseOccurrence>.FindInstance).OfType<OccControlPoint>().ToList();
            _cp3 = cps3.Select(SelfControler<BaseOccurrence>.FindInstance).OfType<OccControlPoint>().ToList();

            DoIt();
            _clearEmptyLoopsCmd.Execute();
            if (_clearEmptyLoopsCmd.IsFinished)
            {
                Finish();
            }
            else
            {
                Break();
            }
        }

        public override void Redo()
        {
            Log.WriteVerbose("CmdD3DRemoveFromBundlePreservePathFullDynamicREDO wire({0})", Utils.ToString(Occurrence));
            // Uses the cylinders and points captured by Execute and keeps Execute's order: DoIt
            // first, then the clean-up.
            DoIt();
            _clearEmptyLoopsCmd.Redo();
            base.Redo();
        }

        public override void Undo()
        {
            Log.WriteVerbose("CmdD3DRemoveFromBundlePreservePathFullDynamicUNDO wire({0})", Utils.ToString(Occurrence));

            // The clean-up is undone first, the reverse of Execute where it ran last.
            _clearEmptyLoopsCmd.Undo();

            OccControlPath masterCp;

            // For a wire, any point of _cp3 that is the wire's own outer pin, compared by
            // reference, keeps its relation; every other point of _cp3 is detached.
            if (Occurrence.ObjectIs<OccWire>())
            {
                IOccPin wip1 = ((OccWire)Occurrence).OuterPoint1 as IOccPin;
                IOccPin wip2 = ((OccWire)Occurrence).OuterPoint2 as IOccPin;

                foreach (OccControlPoint ocp in _cp3)
                {
                    if ((object)ocp != (object)wip1 && (object)ocp != (object)wip2)
                        Designer.RemoveOccRelations(Occurrence, ocp);
                }
            }
            else
            {
                foreach (OccControlPoint ocp in _cp3)
                {
                    Designer.RemoveOccRelations(Occurrence, ocp);
                }
            }
            // Removing _path3 and re-adding _path1 and _path2 with their saved points reverses the
            // cylinder swap done in DoIt.
            Occurrence.RemovePolycylinder(_path3);

            CmdD3DAddToBundlePreservePathDynamic.AddPointsToPath(Occurrence, _path1, _cp1);

            CmdD3DAddToBundlePreservePathDynamic.AddPointsToPath(Occurrence, _path2, _cp2);

            if (HandleActiveDimensions)
            {
                ADimHolder.RestoreOld();
            }

            // Relations are restored on the routing relation path, the same object DoIt removed
            // them from, which may differ from this occurrence.
            masterCp = OccControlPath.GetForRouting_RelationPath(this.Occurrence);

            if (masterCp != this.Occurrence)
            {
                Log.WriteVerbose("Using {0} for routing", Utils.ToString(masterCp));
            }
            Log.WriteVerbose("Bundles:");
            Log.IncreaseIndentationLevel();
            foreach (BaseOccurrence o in _m)
            {
                Log.WriteVerbose(Utils.ToString(o));
                // put the wire back into the bundle
                _organizer.AddOccOccRelation(o, masterCp,
                            RelationType.OccRelation, 0, RelationActionDefaults.BundleWire, true);
                // Each bundle is refreshed right after its relation is restored.
                CmdD3DRouteBase.UpdateBundle(o as IOccBundle);
            }
            Log.DecreaseIndentationLevel();

            if (masterCp is OccWire)
            {
                masterCp.ReloadInTreeView(HandleTreeviewUpdate);
            }

            // update bundle sizes
            if (Occurrence is IOccBundle)
            {
                ((IOccBundle)Occurrence).UpdateSlavedVectors();
            }

            base.Undo();
        }

        public override void Dispose()
        {

            // When undone, _path3 is not part of the route, so only it is disposed; otherwise DoIt
            // removed _path1 and _path2 from the path, so those two are disposed.
            if (_unDone)
            {
                if (_path3 != null)
                {
                    _path3.Dispose();
                }
            }
            else
            {
                if (_path1 != null)
                {
                    _path1.Dispose();
                }

                if (_path2 != null)
                {
                    _path2.Dispose();
                }
            }

            base.Dispose();
        }


        #endregion

        #region Private methods

        /// <summary>
        /// Fills any null end point with a point that is the real end of exactly one bundle.
        /// Example: bundles A(P,Q) and B(Q,R) give counts P=1, Q=2, R=1, so oep1=P and oep2=R,
        /// while the shared junction Q is skipped.
        /// </summary>
        public static void GetEndPoints(ref OccControlPoint oep1, ref OccControlPoint oep2, List<BaseOccurrence> masters)
        {
            var counter = new Dictionary<OccOrientedControlPoint, int>();

            // no need for new points
            if (oep1 != null && oep2 != null)
                return;

            OccOrientedControlPoint ep1;
            OccOrientedControlPoint ep2;
            foreach (var o in masters)
            {
                ((IOccBundle)(object)o).GetRealEndPoints(out ep1, out ep2);

                if (!counter.ContainsKey(ep1))
                {
                    counter.Add(ep1, 1);
                }
                else
                {
                    counter[ep1]++;
                }

                if (!counter.ContainsKey(ep2))
                {
                    counter.Add(ep2, 1);
                }
                else
                {
                    counter[ep2]++;
                }
            }

            foreach (var k in counter.Keys)
            {
                // Keys equal to an end point already set are skipped, so the two ends always
                // differ.
                if (counter[k] <= 1 && (oep1 == null || k.ID != oep1.ID) && (oep2 == null || k.ID != oep2.ID))
                {
                    if (oep1 == null)
                    {
                        oep1 = k;
                    }
                    else if (oep2 == null)
                    {
                        oep2 = k;
                        // Returns once both ends are set; with fewer than two qualifying points
                        // one or both may stay null.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the change: records dimensions, removes the old cylinders and their point
        /// relations, adds _path3, re-attaches splice pins, removes the bundle relations and
        /// refreshes vectors. Execute and Redo both call it.
        /// </summary>
        private void DoIt()
        {
            Log.IncreaseIndentationLevel();
            Log.WriteVerbose("_path1 ({0})", Utils.ToString(_path1));
            Log.WriteVerbose("_path2 ({0})", Utils.ToString(_path2));
            Log.WriteVerbose("_path3 ({0})", Utils.ToString(_path3));
            Log.DecreaseIndentationLevel();
            var path = OccControlPath.GetForRouting_CylinderHolder(Occurrence);

            if (HandleActiveDimensions)
            {
                // Old dimensions are recorded only on the first run, so Redo doesn't add them a
                // second time.
                if (ADimHolder.OldCount == 0)
                {
                    ADimHolder.AddOldAD(ADimHolder.GetDimensionsOfPoints(_cp1, path), true);
                    ADimHolder.AddOldAD(ADimHolder.GetDimensionsOfPoints(_cp2, path), true);
                }
            }

            if (_path1 != null)
            {
                Occurrence.RemovePolycylinder(_path1);
            }

            if (_path2 != null)
            {
                Occurrence.RemovePolycylinder(_path2);
            }

            foreach (OccControlPoint ocp in _cp1)
            {
                // Removes the relation of every point of the old cylinders, including the bundle
                // end points; the points that remain get new relations through _path3 below.
                Designer.RemoveOccRelations(Occurrence, ocp);
            }

            foreach (OccControlPoint ocp in _cp2)
            {
                Designer.RemoveOccRelations(Occurrence, ocp);
            }

            // get all splice pins to add them behind the pins again
            var splices = this.RemoveSplicesVpins(Occurrence as OccWire);

            // The splice virtual pins were detached just above and are re-attached only after
            // _path3's points are added.
            CmdD3DAddToBundlePreservePathDynamic.AddPointsToPath(Occurrence, _path3, _cp3);

            foreach (var vp in splices)
            {
                OccWireBase.AddWirePinRelation(_organizer, Occurrence as IOccWire, vp, null);
            }

            if (HandleActiveDimensions)
            {
                // New dimensions are created only on the first run and only if enabled; in every
                // other case the ones already in the holder are restored.
                if (ADimHolder.NewCount == 0 && Designer.ActiveDimensionsEnabled(path))
                {
                    ADimHolder.AddNewAD(ADimHolder.CreateDimensionsForPoints(_cp3, path), false);
                }
                else
                {
                    ADimHolder.RestoreNew();
                }
            }

            var masterCp = OccControlPath.GetForRouting_RelationPath(this.Occurrence);

            if (masterCp != this.Occurrence)
            {
                Log.WriteVerbose("Using {0} for routing", Utils.ToString(masterCp));
            }
            Log.WriteVerbose("Bundles:");
            Log.IncreaseIndentationLevel();
            foreach (BaseOccurrence o in _m)
            {
                Log.WriteVerbose(Utils.ToString(o));
                // remove master bundle bundle relation
                _organizer.RemoveOccRelations(o, masterCp, RelationType.OccRelation);
                // Each bundle is refreshed right after its relation is removed.
                CmdD3DRouteBase.UpdateBundle(o as IOccBundle);
            }
            Log.DecreaseIndentationLevel();

            // Recomputes the path's start and end vectors now that its cylinders have changed.
            Occurrence.SetStartEndVectors(true);

            if (masterCp is OccWire)
            {
                masterCp.ReloadInTreeView(HandleTreeviewUpdate);
            }

            // update the master cps
            if (this.Occurrence is IOccBundle)
            {
                ((IOccBundle)this.Occurrence).UpdateSlavedVectors();
            }
        }


        /// <summary>
        /// Builds cps3 as the points of path1 leading toward the bundle, then the points of path2
        /// leading away from it, leaving out both bundle end points. Example: cps1=[E1,a,b] and
        /// cps2=[E2,c,d] give cps3=[b,a,c,d].
        /// </summary>
        private void CreateRendreables(Graphics.Renderables.Lib3D.R3DPolycylinderBendChecking path1, Graphics.Renderables.Lib3D.R3DPolycylinderBendChecking path2, ref Graphics.Renderables.Lib3D.R3DPolycylinderBendChecking path3, ICPIndexer indexer, string ep1ID, string ep2ID, out List<string> cps1, out List<string> cps2, out List<string> cps3, float rad, Graphics.Geometrics.Style color, PathInterpolationAlg alg)
        {
            cps3 = new List<string>();
            int delta;
            int start;
            int end;
            int DTat;

            if (path1 != null)
            {
                cps1 = indexer.GetPointsOfCyl(path1.ID, false);
                DTat = 0;
                end = cps1.Count - 1;

                // If the list starts with an end point, it walks back from the last index down to
                // 1 (DTat=1). Otherwise it walks forward from 0 to Count-2. In both cases the end
                // point is left out and the result runs toward the bundle.
                if (cps1[0] == ep1ID || cps1[0] == ep2ID)
                {
                    delta = -1;
                    start = cps1.Count - 1;
                    DTat++;
                }
                else
                {
                    delta = 1;
                    start = 0;
                    end--;
                }

                for (int i = start; i >= DTat && i <= end; i += delta)
                {
                    cps3.Add(cps1[i]);
                }
            }
            else
            {
                // With no cylinder at this end, the end point, or its substitute from GetPointID,
                // starts the new route instead.
                var p = this.GetPointID(ep1ID);

                // for special component
                cps1 = new List<string>();
                // Only a special-component point goes into cps1, so DoIt detaches it and Undo
                // restores it; any other end point stays out of cps1.
                if (SelfControler<BaseOccurrence>.FindInstance(p) is OccSpecialComponentBase)
                {
                    cps1.Add(p);
                }

                cps3.Add(p);
            }

            if (path2 != null)
            {
                cps2 = indexer.GetPointsOfCyl(path2.ID, false);
                DTat = 0;
                end = cps2.Count - 1;

                // Mirror of the path1 case: it walks from index 1 upward, or from Count-2 down to
                // 0, so the end point is left out and the points run away from the bundle.
                if (cps2[0] == ep1ID || cps2[0] == ep2ID)
                {
                    delta = 1;
                    start = 1;
                    DTat++;
                }
                else
                {
                    delta = -1;
                    start = cps2.Count - 2;
                    end--;
                }

                for (int i = start; i >= DTat && i <= end; i += delta)
                {
                    cps3.Add(cps2[i]);
                }
            }
            else
            {
                var p = this.GetPointID(ep2ID);

                // for special component
                cps2 = new List<string>();
                if (SelfControler<BaseOccurrence>.FindInstance(p) is OccSpecialComponentBase)
                {
                    cps2.Add(p);
                }

                // Closes the new route with the end point when this end has no cylinder.
                cps3.Add(p);
            }

            // The new cylinder gets the points of cps3 and the path's bend-radius and highlighting
            // settings.
            path3 = new Graphics.Renderables.Lib3D.R3DPolycylinderBendChecking(rad, alg, this._graphicsControl);
            path3.Style = color;
            path3.CheckCPLines();
            CmdD3DAddToBundlePreservePathDynamic.AddPointsToCyl(path3, cps3);
            path3.MinBendRadiusRequired = this.Occurrence.MinBendCoeficient;
            path3.BendHighlighting = this.Occurrence.BendHighlighting;
        }

        private bool IsDeleted(string id)
        {
            // Always false when there is no active session.
            return ActiveSession != null && ActiveSession.OccsToDelete.Contains(id);
        }

        /// <summary>
        /// Returns the ID unchanged unless that point is scheduled for deletion. In that case it
        /// substitutes an end point of the cylinder that holds it in another parent OccBundle;
        /// cable subparts and the bundles in _m are skipped.
        /// </summary>
        private string GetPointID(string initialID)
        {
            if (!this.IsDeleted(initialID))
            {
                return initialID;
            }

            var ocp = OccControlPoint.FindInstance(initialID) as OccControlPoint;

            var bundles = Occurrence.GetParentIBundles<IOccBundle>()
                         .Where(ib => !ib.ObjectIs<IOccCablesSubpart>())
                         .Where(b => !_m.Contains(b as BaseOccurrence));

            OccBundle sB = null;

            foreach (var i in bundles)
            {
                if (i is OccBundle && ((OccBundle)i).Indexer.ContainsPoint(initialID))
                {
                    sB = i as OccBundle;
                    break;
                }
            }

            if (sB == null)
            {
                // If no other bundle holds the point, the original ID is kept even though it is
                // being deleted.
                return initialID;
            }

            var points = sB.GetControlPointIDs(sB.GetCylinderbyControlPoint(initialID).ID);

            // A point at order 0 in that bundle maps to the first point of its cylinder; any other
            // order maps to the last one.
            if (sB.GetControlPointOrder(ocp.ID) == 0)
            {
                return points[0];
            }

            return points[points.Count - 1];
        }

        /// <summary>
        /// Detaches from a non-free wire every virtual pin whose holder is a special component and
        /// returns them. This lets DoIt re-attach them after the new points.
        /// </summary>
        private List<OccVirtualPin> RemoveSplicesVpins(OccWire w)
        {
            var r = new List<OccVirtualPin>();

            if (w != null && !w.IsFreeWire && w.ObjectIs<OccWire>())
            {

                foreach (var p in w.GetNodes())
                {
                    var vp = p.GetConnectedPin(false) as OccVirtualPin;

                    if (vp != null && vp.PinHolder.ObjectIs<OccSpecialComponentBase>())
                    {
                        r.Add(vp);
                        _organizer.RemoveOccRelations(w, vp);
                    }
                }
            }

            return r;
        }

        #endregion
        #endregion
    }

}
