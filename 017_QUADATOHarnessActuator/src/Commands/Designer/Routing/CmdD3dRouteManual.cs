/*
 * Runs a manual routing command. The selected control paths are filtered down to the topmost wires
 * and given to an OpD3DRouteMan operator. Each bundle the user then picks is turned into one
 * add-to-bundle sub-command per wire. Operator events move the command from its "next" stage to
 * its "finish" stage and switch the toolbar actions on or off. _occurrences holds the current wire
 * list for every step. _mcmd collects the executed sub-commands so Undo can reverse them, and
 * ADimHolder keeps each wire's active dimensions from before and after routing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using QUADATO.Harness.Actuator.Operators.Designer;
using Action = QUADATO.Harness.Common.Actions.Action;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Actuator.Properties;
using System.Linq;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public class CmdD3dRouteManual : CmdD3DRouteBase
    {
        /// <summary>
        /// Toolbar button that fits the view to the wires the operator is routing; registered in
        /// SetUpActions and handled by acZoomWires_Execute.
        /// </summary>
        private Action acZoomWires;
        /// <summary>
        /// Label-only action; it has no Execute handler, and CreateExposedActionList rewrites its
        /// text with the current wire count.
        /// </summary>
        private Action acNumofWires;

        public CmdD3dRouteManual(FlexBaseOrganizer org)
            : base(org)
        {
            msg_first = LRS.Instance["Commands", "rt_select_1_entity", "rt_select_1_entity"];
            msg_next = LRS.Instance["Commands", "rt_select_next_ent", "rt_select_next_ent"];
            // The "next" prompt also carries the right-mouse-button hint from msg_RMB, so the user
            // sees how to end that stage.
            msg_next += " " + msg_RMB;
        }

        protected override void SetUpActions()
        {
            acZoomWires = new Action();
            acZoomWires.Name = "acZoomWires";
            acZoomWires.Text = "..";
            acZoomWires.Image = Resources._16_ScaleUp;
            acZoomWires.ToolTipText = "Zoom to wires";
            acZoomWires.Execute += acZoomWires_Execute;
            _actionListProvider.AddAction(acZoomWires);

            acNumofWires = new Action();
            acNumofWires.Name = "acNumofWires";
            acNumofWires.Text = "kolik dratu";
            acNumofWires.LRSable = false;
            _actionListProvider.AddAction(acNumofWires);


            // The two local actions are added to the provider before the base class sets up its
            // own actions.
            base.SetUpActions();
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            var lrs = LRS.Instance;
            var acs = base.CreateExposedActionList();
            // The label and the zoom button appear only once the operator has reached step 1 or
            // later, which is when its _wires list is in use.
            if (RouteOperator != null && RouteOperator.Step >= 1)
            {
                // The count is read when the list is rebuilt, so ReloadActions must run after
                // _wires changes for the label to stay current; for example, three wires give
                // "Routing 3 wire(s)" with the fallback text.
                acNumofWires.Text = lrs["Commands", "acNumofWires", "Routing {0} wire(s)"].FormatMe(RouteOperator._wires.Count);
                acs.Add(new ActionControlLabel(acNumofWires, null, @"routesa_info"));

                // The button shows only its image, because the text set in SetUpActions is cleared
                // here.
                acZoomWires.Text = "";
                acs.Add(new ActionControlButton(acZoomWires, null, @"routesa_zoomwires"));
            }
            return acs;
        }

        /// <summary>
        /// Narrows a candidate list in place and stores it as _occurrences, so the caller's list
        /// object and _occurrences are the same list afterwards. It first drops entries the
        /// operator's FilterWires rejects. It then drops any path that has a control-path ancestor,
        /// at any depth, whose ID is also in the list. If A contains B and B contains C, and all
        /// three are selected, only A is kept.
        /// </summary>
        private void FilterPresSS(List<BaseOccurrence> lst)
        {
            var dicIds = new Dictionary<string, BaseOccurrence>();
            _occurrences = lst;
            OpD3DRouteMan xop = RouteOperator as OpD3DRouteMan;
            // With no live operator yet (the first Execute), a temporary operator is built just to
            // call FilterWires.
            if (xop == null)
                xop = new OpD3DRouteMan(this.Designer);
            _occurrences.RemoveAll(oc => !xop.FilterWires(oc));
            // Only the temporary operator is disposed; the live RouteOperator stays alive because
            // the command still uses it.
            if (RouteOperator == null)
            {
                xop.Dispose();
            }

            // The ID map is built before any removal and is not updated afterwards, so a removed
            // middle path still counts as an ancestor of the paths under it.
            foreach (var item in _occurrences)
            {
                dicIds[item.ID] = item;
            }

            var top = new List<BaseOccurrence>();
            // A snapshot array is iterated so items can be removed from _occurrences during the
            // loop.
            foreach (var item in _occurrences.ToArray())
            {
                GetTopCPParent(item, top);
                if (top.Exists(x => dicIds.ContainsKey(x.ID)))
                {
                    _occurrences.Remove(item);
                }

                // The ancestor list is reused for each item, so it must be cleared before the next
                // GetTopCPParent call.
                top.Clear();
            }
        }

        /// <summary>
        /// Appends every OccControlPath master above x to l, nearest first, by asking the designer
        /// for the master of each result in turn until it returns null.
        /// </summary>
        private void GetTopCPParent(BaseOccurrence x, List<BaseOccurrence> l)
        {
            for (BaseOccurrence res = this.Designer.GetMasterOccsFirstIs<OccControlPath>(x); res != null; res = this.Designer.GetMasterOccsFirstIs<OccControlPath>(res))
            {
                l.Add(res);
            }
        }

        public override void Execute()
        {
            base.Execute();
            
            // The selection is replaced with the filtered wires, so nested paths that were dropped
            // are also deselected.
            FilterPresSS(GetSelectedOccs<OccControlPath>());
            Designer.SelectSet.Clear();
            Designer.SelectSet.Add(_occurrences);

            // If any wire survives, the command starts at the finish stage; otherwise it waits for
            // the user to pick wires and press next.
            _ShowFinish = _occurrences.Any();
            _ShowNext = !_ShowFinish;
            
            // The operator receives both the count and the same list, so the step it starts from
            // depends on whether wires were preselected.
            RouteOperator.SetInitialStep(_occurrences.Count, _occurrences);

            if (_occurrences.Any())
            {
                // The wires' current active dimensions are recorded before any routing, so Undo
                // can restore them through ADimHolder.RestoreOld.
                RemoveOldDimensions();
                RenderControl();
            }
        }

        public override void Finish()
        {
            // Each entry is cast to OccControlPath, which FilterPresSS ensures because it starts
            // from control-path selections or operator wires.
            foreach (OccControlPath wire in _occurrences)
            {
                if (Designer.ActiveDimensionsEnabled(wire))
                {
                    
                    // New active dimensions are built from each wire's routed geometry; the
                    // add-to-bundle sub-commands were told not to handle dimensions themselves.
                    ADimHolder.AddNewAD(wire.CreateActiveDimensions(), false);
                }
            }
            RenderControl();
            base.Finish();
        }

        protected override Base3DOper CreateOperator()
        {
            // The operator's events drive the command's stages: wires chosen, bundle picked,
            // selection change, finish permission and the end of the operator.
            var bop = new OpD3DRouteMan(this.Designer);
            bop.OperatorFinished += _op_OperatorFinished;
            bop.WiresChosen += _op_WiresChosen;
            bop.SelectionChanged += _op_SelectionChanged;
            bop.BundleSelected += _op_BundleSelected;
            bop.StageFinished += _op_StageFinished;
            bop.AllowFinishChanged += CmdD3dRouteManual_AllowFinishChanged;

            return bop;
        }

        protected override void DestroyOperator()
        {
            // Handlers are detached before the base class disposes the operator, so its later
            // events cannot reach this command.
            if (RouteOperator != null)
            {
                RouteOperator.OperatorFinished -= _op_OperatorFinished;
                RouteOperator.WiresChosen -= _op_WiresChosen;
                RouteOperator.SelectionChanged -= _op_SelectionChanged;
                GetOperator<OpD3DRouteMan>().BundleSelected -= _op_BundleSelected;
                GetOperator<OpD3DRouteMan>().AllowFinishChanged -= CmdD3dRouteManual_AllowFinishChanged;
            }
            base.DestroyOperator();
        }

        private void CmdD3dRouteManual_AllowFinishChanged(object sender, EventArgs e)
        {
            // The Finish action follows the operator's own AllowFinish flag each time that flag
            // changes.
            actFinish.Enabled = (RouteOperator as OpD3DRouteMan).AllowFinish;
        }

        public override void Undo()
        {
            BaseUndo();
            Begin();

            // Sub-commands are undone newest first, because later add-to-bundle steps work on
            // paths already changed by earlier ones.
            foreach (var cmd in _mcmd.ReverseEnumerator)
                cmd.Undo();

            // Bundles are refreshed after all reversals and before the old active dimensions come
            // back, so the dimensions attach to the restored geometry.
            UpdateBundles();

            this.ADimHolder.RestoreOld();
            End(true, true);
            RenderControl();
        }

        public override void Break()
        {
            // The selection made in Execute holds the wires being routed; it is cleared before the
            // base class cancels the command.
            Designer.SelectSet.Clear();
            base.Break();
        }

        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return new CmdD3dRouteManual(this.Designer);
        }

        private void acZoomWires_Execute(object sender, EventArgs e)
        {
            var rend = new List<IRenderable>();
            Designer.HighlightSet.RaiseSelChanged = false;
            foreach (var w in (RouteOperator as OpD3DRouteMan)._wires)
            {
                rend.AddRange(w.GetSpecialRenderables());
                Designer.HighlightSet.Add(w);
            }
            Designer.HighlightSet.RaiseSelChanged = true;
            Designer.HighlightSet.OnSelectionChanged();
            _graphicsControl.Fit(rend);
        }

        private void _op_SelectionChanged(object sender, EventArgs e)
        {
            actNextStep.Enabled = Designer.SelectSet.Count > 0;
        }

        protected override void actFinish_Execute(object sender, EventArgs e)
        {
            // Pressing Finish follows the same path as the operator ending on its own.
            _op_OperatorFinished(sender, e);
        }

        protected override void actNextStep_Execute(object sender, EventArgs e)
        {
            // The next step is handed to the operator; the command moves on when the operator
            // raises WiresChosen.
            RouteOperator.ApplySelectedWires();
        }

        private void _op_WiresChosen(object sender, EventArgs e)
        {
            // FilterPresSS overwrites _occurrences anyway, so this guard only matters if that call
            // throws first.
            if (_occurrences == null)
                _occurrences = new List<BaseOccurrence>();

            FilterPresSS(RouteOperator._wires.OfType<BaseOccurrence>().ToList());
            // The operator's wire list is replaced with the filtered one, so it routes the same
            // wires this command iterates.
            RouteOperator._wires = _occurrences.OfType<OccControlPath>().ToList();
            // The handler detaches itself so that choosing wires switches the stage only once per
            // run.
            RouteOperator.WiresChosen -= _op_WiresChosen;
            RemoveOldDimensions();
            _ShowNext = false;
            _ShowFinish = true;
            ReloadActions();
            RenderControl();
        }

        /// <summary>
        /// Each wire's active dimensions are passed to ADimHolder as old ones, giving Undo and
        /// Finish the state from before routing; nothing is recorded when active dimensions are
        /// off.
        /// </summary>
        private void RemoveOldDimensions()
        {
            if (Designer != null && Designer.ActiveDimensionEnabled)
            {
                foreach (OccControlPath item in _occurrences)
                {
                    ADimHolder.AddOldAD(item.GetActiveDimensions(), true);
                }
            }
        }

        private void _op_OperatorFinished(object sender, EventArgs e)
        {
            // The Begin/End pair brackets the handler removal before the operator is disposed and
            // Finish runs.
            Begin();
            RouteOperator.OperatorFinished -= _op_OperatorFinished;
            RouteOperator.SelectionChanged -= _op_SelectionChanged;
            End(true, true);
            RouteOperator.Dispose();
            Finish();
        }

        /// <summary>
        /// With no per-wire bundle history, every wire follows the picked bundle's chain. Otherwise
        /// a wire that has history gets the picked bundle added to its own set, and the set is
        /// reordered into a chain before routing. Wires without history use the picked bundle
        /// alone.
        /// </summary>
        private void _op_BundleSelected(object sender, EventArgs e)
        {
            var rop = RouteOperator as OpD3DRouteMan;
            if (rop.OtherBndls.Count == 0)
            {
                Route(rop.Bundle);
            }
            else
            {
                foreach (OccControlPath w in _occurrences)
                {
                    if (!rop.OtherBndls.ContainsKey(w))
                    {
                        RouteWire(w, rop.Bundle.Enumerate());
                    }
                    else
                    {
                        // The picked bundle is added only once, so picking the same bundle again
                        // reroutes through the existing set without growing it.
                        if (!rop.OtherBndls[w].Contains(rop.Bundle))
                        {
                            rop.OtherBndls[w].Add(rop.Bundle);
                        }

                        var sortedBndls = SortOtherBundles(rop.OtherBndls[w], w);

                        RouteWire(w, sortedBndls);
                    }
                }
            }

            

            UpdateBundles();
            Designer.CurrentView.Render();
            // Finish becomes available only after the operator has moved past step 1.
            actFinish.Enabled = RouteOperator.Step > 1;
        }

        /// <summary>
        /// Puts a wire's bundles into chain order. The first bundle found with an end on one of the
        /// wire's ending points comes first. When no bundle touches a wire end, the chain starts
        /// from a point used by only one bundle. Each following bundle is chosen by the shared
        /// point. For example, with wire ends A and Z and bundles [B2(Q,R), B1(A,Q)], B1 matches A,
        /// nextPt becomes Q, and B2 follows, giving [B1, B2].
        /// </summary>
        private IEnumerable<IOccBundle> SortOtherBundles(List<IOccBundle> bundles, OccControlPath w)
        {
            OccOrientedControlPoint currentWireEnd1, currentWireEnd2;
            w.GetEndingPoints<OccOrientedControlPoint>(out currentWireEnd1, out currentWireEnd2);
            OccOrientedControlPoint nextPt = null;

            OccOrientedControlPoint cpStart, cpEnd;
            var bundlesTemp = new List<IOccBundle>(bundles);
            var sortedBndls = new List<IOccBundle>();
            var dicFreePt = new Dictionary<OccOrientedControlPoint, int>();

            // Endpoint use counts are collected in the same loop, but the loop stops at the first
            // bundle that touches the wire, so the counts are complete only when no bundle touches
            // it.
            foreach (var b in bundlesTemp)
            {
                b.GetEndingPoints(out cpStart, out cpEnd);
                if (dicFreePt.ContainsKey(cpStart))
                    dicFreePt[cpStart]++;
                else dicFreePt[cpStart] = 1;

                if (dicFreePt.ContainsKey(cpEnd))
                    dicFreePt[cpEnd]++;
                else dicFreePt[cpEnd] = 1;


                if (cpStart == currentWireEnd1 || cpStart == currentWireEnd2)
                {
                    sortedBndls.Add(b);
                    nextPt = cpEnd;
                    break;
                }
                else if (cpEnd == currentWireEnd1 || cpEnd == currentWireEnd2)
                {
                    sortedBndls.Add(b);
                    nextPt = cpStart;
                    break;
                }


            }

            if (nextPt == null)
            {
                // A point counted once is a free end of the chain: for B1(P,Q) and B2(Q,R), P and
                // R count 1 and Q counts 2. First needs at least one such point and throws when
                // every point is shared.
                nextPt = dicFreePt.Where(x => x.Value.Equals(1)).First().Key;
                // The starting bundle is the parent of that point that belongs to the given set.
                var bndl = (IOccBundle)nextPt.Parents.First(x => bundles.Contains(x as IOccBundle));

                sortedBndls.Add(bndl);
                nextPt = OccControlPath.GetOppositeEP(bndl, nextPt);
                
            }

            if (nextPt != null)
            {
                bundlesTemp.Remove(sortedBndls[sortedBndls.Count -1]);
                while (bundlesTemp.Count > 0)
                {
                    IOccBundle bndl = null;
                    // The next bundle is the one StartsWithCP reports as starting at the current
                    // point; if none does, the first remaining bundle is taken, so the loop always
                    // ends after one pass per bundle.
                    bndl = bundlesTemp.FirstOrDefault(x => OccControlPath.StartsWithCP(x, nextPt));
                    
                    if (bndl == null)
                    {
                        bndl = bundlesTemp.First();
                    }

                    sortedBndls.Add(bndl);
                    bundlesTemp.Remove(bndl);
                    try
                    {
                        // An ArgumentException is ignored and nextPt keeps its value, so the next
                        // bundle is again chosen from the same point.
                        nextPt = OccControlPath.GetOppositeEP(bndl, nextPt);
                    }
                    catch (ArgumentException)
                    {
                    }
                }
            }
            
                

            return sortedBndls;
        }

        /// <summary>
        /// Routes every current wire through the same chain of bundles enumerated from b.
        /// </summary>
        protected void Route(IOccBundle b)
        {
            foreach (OccControlPath w in _occurrences)
            {
                RouteWire(w, b.Enumerate());
            }
        }

        private void RouteWire(OccControlPath wire, IEnumerable<IOccBundle> bundles)
        {
            var sortedPoints = new List<OccOrientedControlPoint>(4);
            // The bundles are materialized once, because getBestPCyl, the sub-command and the
            // final loop each enumerate them.
            var bndlslst = bundles as IList<IOccBundle> ?? bundles.ToList();
            var newPCyl = getBestPCyl(OccControlPath.GetForRouting_CylinderHolder(wire), bndlslst, sortedPoints);
            if (newPCyl != null)
            {
                // The IDs at positions 1 and 2 of the list filled by getBestPCyl are passed to the
                // sub-command; the list is created with room for four points.
                var addCmd = new CmdD3DAddToBundlePreservePathDynamic(Designer,
                                                                      wire,
                                                                      newPCyl,
                                                                      bndlslst,
                                                                      sortedPoints[1].ID,
                                                                      sortedPoints[2].ID);
                // Active dimensions are handled by this command through RemoveOldDimensions and
                // Finish, so the sub-command leaves them alone.
                addCmd.HandleActiveDimensions = false;
                addCmd.Execute();
                // The executed sub-command is stored in _mcmd, which Undo walks in reverse.
                _mcmd.AddCommand(addCmd, true);
            }

            bndlslst.ForEach(AddBundleToUsed);
        }

        private bool IsSpecialComponent(OccOrientedControlPoint x)
        {
            return x is OccSpecialComponentBase;
        }

        /// <summary>
        /// Finds which polycylinder of wire w to replace with the bundle chain and fills lst with
        /// oriented points sorted against the chain's two free ends. A wire with one polycylinder
        /// uses that one. Otherwise it uses the cylinder holding a chain end the wire already owns.
        /// Failing that, it uses the cylinder whose end points lie nearest the chain ends.
        /// </summary>
        private R3DPolycylinderBendChecking getBestPCyl(OccControlPath w, IEnumerable<IOccBundle> newbndls, List<OccOrientedControlPoint> lst)
        {
            lst.Clear();
            // Real end points that occur exactly once across all bundles are the chain's outer
            // ends: B1(A,Q) and B2(Q,R) give A, Q, Q, R, which leaves A and R.
            var realep = newbndls.SelectMany(b => b.GetRealEndPoints()).OfType<OccOrientedControlPoint>().ToLookup(ep => ep, ep => ep).Where(g => g.CountIs(1)).SelectMany(g => g).OfType<OccOrientedControlPoint>().ToArray();
            RedPillMod.Assert(realep.Length == 2, "dev.owner", "Manual Route: Suspisious bundle count!", true, false, false);

            var pcyls = w.GetSpecialRenderables();

            var were = Designer.GetSlavedOccsIs<OccOrientedControlPoint, OccOrientedControlPoint>(w);

            if (pcyls.Count == 1)
            {
                // Exactly two oriented points owned by the wire fix its orientation directly.
                if (were.Count == 2)
                {
                    lst.AddRange(CmdD3DRouteBase.GetSortedOrientedOcp(were[0], were[1], realep[0], realep[1]));
                }
                else
                {
                    var eps = new OccOrientedControlPoint[2];
                    w.GetEndingPoints(out eps[0], out eps[1]);
                    if (!were.Exists(this.IsSpecialComponent))
                    {
                        // With no special component, the wire's own ending points orient it, so
                        // lst is filled for RouteWire whatever the count of oriented points.
                        if (eps[0] != null && eps[1] != null)
                        {
                            lst.AddRange(CmdD3DRouteBase.GetSortedOrientedOcp(eps[0], eps[1], realep[0], realep[1]));
                        }
                    }
                    else
                    {
                        int i = 0;
                        // With a special component on the wire, its first two oriented control
                        // points on the first polycylinder are used instead of the wire's ending
                        // points.
                        foreach (var fp in w.GetControlPoints(w.GetPolycylinders().FirstOrDefault().ID))
                        {
                            if (fp is OccOrientedControlPoint)
                            {
                                eps[i++] = fp as OccOrientedControlPoint;
                                if (i >= 2)
                                    break;
                            }
                        }

                        lst.AddRange(CmdD3DRouteBase.GetSortedOrientedOcp(eps[0], eps[1], realep[0], realep[1]));
                    }
                }
                return w.GetPolycylinders().FirstOrDefault();
            }
            OccOrientedControlPoint fep = null, nep = null, ecp = null;

            // fep becomes a chain end that the wire already owns; if both ends qualify, the later
            // one in realep wins.
            foreach (var r in realep)
            {
                foreach (var s in were)
                {
                    if (r == s)
                        fep = r;
                }
            }
            if (fep != null)
            {
                var cy = w.GetCylinderbyControlPoint(fep);
                if (cy != null)
                {
                    foreach (var p in w.GetControlPoints(cy.ID))
                    {
                        // nep is the last control point in that cylinder whose exact type is not
                        // OccNonOrientedControlPoint and which is not fep.
                        if (!(p.GetType() == typeof(OccNonOrientedControlPoint)) && p != fep)
                            nep = p as OccOrientedControlPoint;
                    }

                    if (nep != null)
                    {
                        lst.AddRange(CmdD3DRouteBase.GetSortedOrientedOcp(fep, nep, realep[0], realep[1]));
                        return cy;
                    }
                }
            }

            float minlen = float.MaxValue;
            R3DPolycylinderBendChecking pcyl = null;


            foreach (R3DPolycylinderBendChecking cyl in pcyls)
            {
                var cyleps = w.GetControlPoints(cyl.ID);
                var e0 = cyleps.Find(findOCP) as OccOrientedControlPoint;
                var e1 = cyleps.FindLast(findOCP) as OccOrientedControlPoint;
                // Both pairings of cylinder ends to chain ends are scored, so a reversed cylinder
                // is not penalized. With e0=(0,0,0), e1=(10,0,0), r0=(10,0,1) and r1=(0,0,1): nn
                // is about 20.1, nx is 2, so t is 2.
                Vector3 v1 = e0.Center - realep[0].Center; Vector3 v2 = e1.Center - realep[1].Center;
                Vector3 v3 = e0.Center - realep[1].Center; Vector3 v4 = e1.Center - realep[0].Center;
                var nn = v1.Length + v2.Length;
                var nx = v3.Length + v4.Length;
                var t = nn < nx ? nn : nx;
                // The strict comparison keeps the earlier cylinder when two cylinders score the
                // same.
                if (t < minlen)
                {
                    minlen = t;
                    pcyl = cyl;
                    nep = e0;
                    ecp = e1;
                }
            }

            lst.AddRange(CmdD3DRouteBase.GetSortedOrientedOcp(nep, ecp, realep[0], realep[1]));

            return pcyl;
        }

        /// <summary>
        /// Predicate for List.Find and FindLast that picks the first and last oriented control
        /// points of a cylinder.
        /// </summary>
        private bool findOCP(OccControlPoint p)
        {
            return p is OccOrientedControlPoint;
        }
    }
}
