/*
 * Lets the user put a routed wire or path into a bundle, twist, leading path or cable, or join it
 * to a clip. The user picks it in two clicks. The first click, through the highlight operator,
 * picks a source path, a cylinder segment and possibly a control point. The command then swaps in
 * a select-entity operator for the target. Each target pick raises Stage and goes to
 * SelectTargetObjectAndRunCommand. That method resolves a chain of bundles, checks them with the
 * static CanSelect rules and runs a dynamic sub-command. The sub-command is stored in _cmds, which
 * Undo and Redo replay before the base class. CanSelectOcc filters what can be highlighted in both
 * phases, keyed on whether _wireOcc is set yet.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Operators;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    /// <summary>
    /// Stage counts the clicks. The left-click handler sets it to 1 and each target selection
    /// increments it. A rejected target decrements it again, so the user can pick another target
    /// without restarting.
    /// </summary>
    public class CmdD3DAddWireToBundle : CmdD3DBaseWithOp
    {
        /// <summary>
        /// Source path picked in the first step. While it is null, CanSelectOcc runs its
        /// source-picking rules; once set, it runs the target rules.
        /// </summary>
        protected OccControlPath _wireOcc;
        /// <summary>
        /// Cylinder segment of the source path that was clicked. It is used to read the segment's
        /// control points and to skip that segment when counting point usage in CanSelectOcc.
        /// </summary>
        protected R3DPolycylinderBendChecking _wireRnd;
        /// <summary>
        /// Collects every sub-command this command executes, so Undo and Redo can replay them as
        /// one unit.
        /// </summary>
        protected CmdOccMultiCmdHandler _cmds;
        /// <summary>
        /// Leading-part endpoint picked at stage 2. A third pick (stage 3) is resolved against it
        /// by GetBundleFromLeadingEndpoint.
        /// </summary>
        protected OccEndPointLeadingPart _firstVLPPoint;

        /// <summary>
        /// Value of ShowWholePath saved in Execute and written back in Finish and Break.
        /// </summary>
        private bool _showFP = false;

        // filtry vyberu occ pro prikaz, bez designeru: "OccCable", "OccCablesInsulatorGraph", "OccCablesTwistGraph", "OccCableAH", "OccNonOrientedControlPoint"
        protected List<Type> _filter;

        /// <summary>
        /// Segment index reported by the highlight operator. Above zero it makes the wire points
        /// sent to the sub-command the pair cps[_cpidx - 1] and cps[_cpidx].
        /// </summary>
        private int _cpidx;
        /// <summary>
        /// Control point clicked as the source. It is null when a path segment was clicked. When
        /// set, the bundle command receives only this point's ID instead of two wire points.
        /// </summary>
        private OccControlPoint _point;
        /// <summary>
        /// Clicked position on the segment, used as the location of a new control point when the
        /// target is a clip.
        /// </summary>
        private Point3 _loc;
        /// <summary>
        /// Clip resolved from a leading-part target. A non-null clip switches
        /// CreateAndExecDynamicCommand to the point-to-point branch.
        /// </summary>
        private OccPointLeadingPart _clip;

        public CmdD3DAddWireToBundle(FlexBaseOrganizer workspace)
            : base(workspace, null)
        {
            // Occurrence types accepted as a source in the first step. The check compares exact
            // runtime types, so derived types outside this list are refused.
            this._filter = new List<Type>();

            _filter.Add(typeof(OccBundle));
            _filter.Add(typeof(OccTwist));
            _filter.Add(typeof(OccWire));
            _filter.Add(typeof(OccShieldWire));
            _filter.Add(typeof(OccCable));
            _filter.Add(typeof(OccCablesInsulatorGraph));
            _filter.Add(typeof(OccCablesTwistGraph));
            _filter.Add(typeof(OccCableAH));
            _filter.Add(typeof(OccNonOrientedControlPoint));

            _cmds = new CmdOccMultiCmdHandler(this.Designer, false, true, false);
        }

        /// <summary>
        /// Valid only while the first-step highlight operator is active. After op_MouseClick_L
        /// replaces _oper with the select operator, this cast yields null.
        /// </summary>
        private OpD3DHighlightPathSegmentSleeve innerOper
        {
            get { return this._oper as OpD3DHighlightPathSegmentSleeve; }
        }

        public override void Execute()
        {
            // Whole-path display is switched off for the whole interaction. The previous value is
            // kept so that both Finish and Break can put it back.
            _showFP = Designer.Settings.ShowWholePath;
            base.Designer.Settings.ShowWholePath = false;
            base.Execute();
            RegisterSelectHighlight(this.CanSelectOcc, this.CanSelectOcc);
        }
        public override void Undo()
        {
            // Sub-commands are undone before the base command, the reverse of the order in which
            // they were executed on top of it.
            _cmds.Undo();
            base.Undo();
            RenderControl();
        }
        public override void Redo()
        {
            _cmds.Redo();
            base.Redo();
            RenderControl();
        }

        protected override Base3DOper CreateOperator()
        {
            // ShowHLPoint lets the operator highlight only occurrences accepted by CanSelectOcc,
            // with cable cores mapped to their shield wire.
            OpD3DHighlightPathSegmentSleeve op = new OpD3DHighlightPathSegmentSleeve(base.Designer, ShowHLPoint, false);
            op.MouseClick_L += op_MouseClick_L;
            return op;
        }

        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return new CmdD3DAddWireToBundle(base._organizer);
        }

        public override void Dispose()
        {
            // The sub-commands are disposed together with the command. The path references are
            // dropped so a disposed command holds no occurrences.
            if (_cmds != null)
            {
                _cmds.Dispose();
            }
            _wireOcc = null;
            _wireRnd = null;
            base.Dispose();
        }

        protected override string LrsKeyBase => "csdAddW2B";

        public override void Finish()
        {
            // Leaves the source wire selected after the command completes.
            UnregisterSelectHighlight();
            this.Designer.Settings.ShowWholePath = _showFP;
            SelectOccurrences(_wireOcc.ToOneItemArray());
            base.Finish();
        }

        public override void Break()
        {
            // Cancelling restores the display setting but, unlike Finish, leaves the selection as
            // it is.
            UnregisterSelectHighlight();
            this.Designer.Settings.ShowWholePath = _showFP;

            base.Break();
        }

        // select wire!!!
        // selecting ghost path wire
        private void op_MouseClick_L(object sender, FMouseEventArgs e)
        {
            // Ignores clicks when nothing is highlighted or when the highlighted item, after
            // mapping a cable core to its shield wire, has a type outside the source filter.
            if (base.Designer.HighlightSet.Count == 0 || !this._filter.Contains(GetHighlightedItem().GetType()))
            {
                return;
            }

            // A highlighted path gives the segment data directly from the highlight operator. A
            // highlighted control point has to be resolved to its owning path first.
            this._wireOcc = GetHighlightedItem() as OccControlPath;
            if (_wireOcc == null)
            {
                _point = GetHighlightedItem() as OccControlPoint;
                if (_point == null)
                {
                    return;
                }

                // Takes the first control-path master of the clicked point as the source wire. The
                // cylinder is then the one through that point.
                this._wireOcc = this.Designer.GetMasterOccsFirstIs<OccControlPath>(_point) as OccControlPath;
                if (_wireOcc == null)
                {
                    return;
                }

                _wireRnd = _wireOcc.GetCylinderbyControlPoint(_point);
            }
            else
            {
                _point = null;
                // These values describe the segment under the cursor at the moment of the click.
                // The operator is disposed below, so they must be copied now.
                this._wireRnd = this.innerOper.Cylinder;
                _cpidx = this.innerOper.PointIndex;
                _loc = this.innerOper.PointPosition;
            }

            // Without a cylinder the segment cannot be split or compared, so the pick is discarded
            // and the first step stays active.
            if (_wireRnd == null)
            {
                _wireOcc = null;
                return;
            }

            // The highlight operator is replaced by a target-selection operator. From here on,
            // innerOper returns null.
            _oper.Dispose();

            // done select wire occ
            // select target bundle
            List<Type> filter = new List<Type> { typeof(OccBundle), typeof(OccTwist), typeof(OccEndPointLeadingPart) };
            // Only plain wires may also be attached to a cable harness (OccCableAH). Bundles and
            // other paths may not.
            if (Utils.IsTypeof<OccWire>(_wireOcc))
            {
                filter.Add(typeof(OccCableAH));
            }
            OpD3DSelectEntity op = new OpD3DSelectEntity(this.Designer, filter, true);
            op.ObjectSelected += op_ObjectSelected;
            this._oper = op;
            // Stage 1 marks the source as chosen. The next ObjectSelected increments it to 2 and
            // goes to target handling.
            Stage = 1;
            RegisterSelectHighlight(this.CanSelectOcc, this.CanSelectOcc);
        }
        /// <summary>
        /// Alternative entry that sets the source directly, for example from an API caller or a
        /// subclass, without a click. Stage is not changed here. The segment index is updated only
        /// when one is given.
        /// </summary>
        public void SelectSourceObjects(OccControlPath pathOcc, R3DPolycylinderBendChecking pathRenderable, int? index = null)
        {
            _wireOcc = pathOcc;
            _wireRnd = pathRenderable;

            // The current operator may be absent when this is called before any interaction, hence
            // the null-conditional dispose.
            _oper?.Dispose();

            if (index != null)
            {
                _cpidx = index.Value;
            }

            // done select wire occ
            // select target bundle
            List<Type> filter = new List<Type> { typeof(OccBundle), typeof(OccTwist), typeof(OccEndPointLeadingPart) };
            if (this._wireOcc.GetType() == typeof(OccWire))
            {
                filter.Add(typeof(OccCableAH));
            }
            OpD3DSelectEntity op = new OpD3DSelectEntity(this.Designer, filter, true);
            op.ObjectSelected += op_ObjectSelected;
            this._oper = op;
            RegisterSelectHighlight(this.CanSelectOcc, this.CanSelectOcc);
        }
        /// <summary>
        /// Finds the leading path that joins the endpoint picked first (_firstVLPPoint) with the
        /// given endpoint. It scans the first endpoint's paths in order and returns the first one
        /// the given endpoint shares, or null if they share none. It needs _firstVLPPoint to be set
        /// first.
        /// </summary>
        public IOccBundle GetBundleFromLeadingEndpoint(OccEndPointLeadingPart selectedEndpoint)
        {
            IEnumerable<OccVirtualLeadingPath> cpvlpsFirst = selectedEndpoint.GetLeadingPaths();
            foreach (OccVirtualLeadingPath vlp in _firstVLPPoint.GetLeadingPaths())
            {
                if (cpvlpsFirst.Contains(vlp))
                {
                    return vlp;
                }
            }

            return null;
        }
        /// <summary>
        /// Resolves the picked target into a bundle or a clip and validates every bundle in the
        /// resolved chain. On success it runs the sub-command and finishes; on rejection it steps
        /// Stage back so the user can pick again. An endpoint with several opposite points needs a
        /// second pick: the first pick narrows the selection filter, and the second arrives as
        /// stage 3.
        /// </summary>
        public void SelectTargetObjectAndRunCommand(BaseOccurrence selectedOcc, bool isCalledByApi = false, OccEndPointLeadingPart secondLpEndpoint = null) // INFO: vola OP
        {
            IOccBundle targetBundleOcc = null;

            if (selectedOcc is OccEndPointLeadingPart)
            {
                // At stage 2, or from the API, the endpoint is the first of a possible pair. At
                // stage 3 it is the opposite endpoint, handled in the else branch.
                if (Stage == 2 || isCalledByApi)
                {
                    this._firstVLPPoint = selectedOcc as OccEndPointLeadingPart;
                    List<OccEndPointLeadingPart> oppositeCP = _firstVLPPoint.GetOpositePoints();

                    // In the remove subclass the target is the leading path that already masters
                    // the wire's routing path and touches the picked endpoint. An endpoint off the
                    // route is rejected.
                    if(this is CmdD3DRemoveWireFromBundle)
                    {
                        if(!IsPartOfroute(_wireOcc, selectedOcc as OccControlPoint, false))
                        {
                            Stage--;
                            return;
                        }

                        IEnumerable<BaseOccurrence> wireCr = _organizer.GetMasterOccs(OccControlPath.GetForRouting_RelationPath(_wireOcc), RelationType.OccRelation);

                        foreach(OccVirtualLeadingPath cp in _firstVLPPoint.GetLeadingPaths())
                        {
                            if(wireCr.Contains(cp))
                            {
                                targetBundleOcc = cp;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // INFO: show occVLPs
                        if (oppositeCP.Count > 1 && isCalledByApi && secondLpEndpoint != null)
                        {
                            // The API passes both endpoints at once, so the shared leading path is
                            // resolved without a second pick.
                            targetBundleOcc = GetBundleFromLeadingEndpoint(secondLpEndpoint);
                        }
                        else if (oppositeCP.Count > 1)
                        {
                            // Restricts both the select set and the highlight set to opposite
                            // endpoints that CanSelectOcc accepts. Returning without a Stage
                            // change makes the next pick arrive as stage 3.
                            Operator.SelectSet.FilterType = Operator.HighlightSet.FilterType = SelectionFilterType.Instance;
                            Operator.SelectSet.FilterInstanceList.Clear();

                            foreach (BaseOccurrence occ in oppositeCP)
                            {
                                if (CanSelectOcc(occ))
                                {
                                    Operator.SelectSet.FilterInstanceList.Add(occ);
                                }
                            }
                            Operator.HighlightSet.FilterInstanceList = Operator.SelectSet.FilterInstanceList;

                            return;
                        }
                        else
                        {
                            if (CanSelectOcc(_firstVLPPoint))
                            {
                                // With a single opposite point the first leading path of the
                                // endpoint is taken as the target. If CanSelectOcc refuses the
                                // endpoint, the target stays null and the pick is rejected below.
                                targetBundleOcc = _firstVLPPoint.GetLeadingPaths().FirstOrDefault();
                            }
                        }
                    }
                }
                else
                {
                    // Stage 3: the pick is the opposite endpoint, so the target is the leading
                    // path it shares with the stage-2 endpoint.
                    targetBundleOcc = GetBundleFromLeadingEndpoint(selectedOcc as OccEndPointLeadingPart);
                }
            }
            else if (selectedOcc is OccLeadingPart || selectedOcc is OccPointLeadingPart)
            {
                // A leading part, or the point of a leading part, is a clip target. It is handled
                // by joining points instead of bundling.
                _clip = GetClip(selectedOcc);
            }
            else
            {
                targetBundleOcc = selectedOcc as IOccBundle;
            }

            // Neither a bundle nor a clip was found, so the pick is rejected. Stepping Stage back
            // keeps the command waiting for a target.
            if (targetBundleOcc == null && _clip == null)
            {
                Stage--;
                return;
            }

            List<OccControlPoint> cps = null;
            OccControlPoint sccp1 = null, sccp2 = null;
            OccControlPoint ccp1 = null, ccp2 = null;
            if (_wireRnd != null)
            {
                // The first and last control points of the clicked segment are its ends.
                // GetBundles uses them as the special components where a bundle chain must stop.
                cps = _wireOcc.GetControlPoints(_wireRnd.ID);
                sccp1 = cps[0];
                sccp2 = cps[cps.Count - 1];
            }

            List<IOccBundle> newBundles;
            if (targetBundleOcc != null)
            {
                // Extends the target across special components that split it into several bundles.
                // It also returns the chain's outer end points, used to pair bundle ends with wire
                // ends.
                newBundles = GetBundles(
                this._organizer,
                targetBundleOcc,
                out ccp1,
                out ccp2,
                // INFO: these are from rotated incoming wire
                sccp1 as OccSpecialComponentBase,
                sccp2 as OccSpecialComponentBase);
            }
            else
            {
                newBundles = new List<IOccBundle>();
            }

            // INFO: extend for inner LPs
            newBundles = ExtendBundleListForLPs(
                newBundles, 
                OccControlPath.GetForRouting_RelationPath(this._wireOcc), 
                sccp1 as OccSpecialComponentBase, 
                sccp2 as OccSpecialComponentBase);

            // Every bundle in the chain must pass CanSelect. One failing bundle rejects the whole
            // pick.
            foreach (IOccBundle targetBundle in newBundles)
            {
                targetBundle.GetRealEndPoints(out OccOrientedControlPoint ocp1, out OccOrientedControlPoint ocp2);
                if (!this.CanSelect(_wireOcc, _wireRnd, targetBundle))
                {
                    // The failed bundle is dropped from the highlight and selection sets unless it
                    // is the wire itself, which has to stay selected.
                    Stage--;

                    // INFO: jedna se o nějaký bundle, které byl vybrán postupnýma spojkama a nesplňuje podmínky - s tímto bundlem se nepracuje, takže není potřeba jej označovat jako vybraný
                    // nesmí se odstranit Wire pokud je targetBundle zároveň Wire
                    if (!targetBundle.Equals(_wireOcc))
                    {
                        this.removeOccFrom_SS_HS(targetBundle as BaseOccurrence);
                    }

                    // Tree-view updates were disabled in op_ObjectSelected. This early return
                    // comes back to op_ObjectSelected, which re-enables them.
                    this.EnableTreeViewUpdate();
                    return;
                }
            }

            // With a clicked segment index, the wire points become the two points bounding that
            // segment instead of the cylinder's outer ends. For example, with five points and
            // _cpidx 2 they are cps[1] and cps[2].
            if (cps != null && _cpidx > 0)
            {
                sccp1 = cps[_cpidx - 1];
                sccp2 = cps[_cpidx];
            }
            CreateAndExecDynamicCommand(_wireOcc, newBundles, sccp1, ccp1, sccp2, ccp2, _clip);

            // The select set is cleared before Finish, so Finish leaves only the wire selected.
            _organizer.SelectSet.Clear();
            Finish();
        }

        /// <summary>
        /// Each selection advances Stage first. Stage 0 becomes 1 and sets the source; stages 2 and
        /// 3 handle the target. Any other value is ignored. Tree-view updates are held off during
        /// the change.
        /// </summary>
        protected virtual void op_ObjectSelected(object sender, SelectedEventArgs e)
        {
            DisableTreeViewUpdate();

            switch (++Stage)
            {
                case 1:
                    SelectSourceObjects(e.Selected as OccControlPath, e.SelectedRenderable as R3DPolycylinderBendChecking);
                    break;
                case 2:
                case 3:
                    SelectTargetObjectAndRunCommand(e.Selected);
                    break;
            }

            // The description is refreshed only while the command still runs. After Finish there
            // is nothing to describe.
            if (IsWorking)
            {
                UpdateDescription();
            }
            EnableTreeViewUpdate();
        }

        /// <summary>
        /// Starts from the picked bundle and walks outward from both of its real ends. Whenever an
        /// end is a special component that is not one of the wire's own ends (sp1, sp2), it takes
        /// the next bundle through that component and continues to that bundle's far end. The
        /// returned list holds the picked bundle followed by every bundle crossed. The out points
        /// are the final ends of the chain.
        /// </summary>
        protected static List<IOccBundle> GetBundles(FlexBaseOrganizer org, IOccBundle bundleOcc, out OccControlPoint ocp1, out OccControlPoint ocp2,
                            OccSpecialComponentBase sp1 ,OccSpecialComponentBase sp2)
        {
            OccOrientedControlPoint ocp1_temp;
            OccOrientedControlPoint ocp2_temp;
            List<IOccBundle> bundles = new List<IOccBundle>();
            bundles.Add(bundleOcc);

            // list of special components where bundle should end 
            List<OccSpecialComponentBase> spComps = new List<OccSpecialComponentBase>() { sp1, sp2 };
            // Wire ends that are not special components give no stop point, so nulls are removed.
            // With no stop points left, a walk continues until it reaches a non-special end.
            spComps.RemoveAll(s => s == null);

            OccBundle b = bundleOcc as OccBundle;
            (bundleOcc).GetRealEndPoints(out ocp1_temp, out ocp2_temp);

            // The end that a walk moves to is the far point of the next bundle. That point is
            // found by removing the current point from that bundle's slaved oriented points and
            // taking the first point left.
            while (ocp1_temp is OccSpecialComponentBase && !spComps.Contains(ocp1_temp as OccSpecialComponentBase)) // when bundle goes through control point, it splits - pour water on user's head as soon as possible
            {
                // get next bundle
                b = (from bb in org.GetMasterOccsIs<OccBundle>(ocp1_temp).Except(b) select bb).FirstOrDefault();
                bundles.Add(b);

                // get second end
                List<OccOrientedControlPoint> tmp = org.GetSlavedOccsIs<OccOrientedControlPoint>(b).ToList();
                tmp.Remove(ocp1_temp);
                ocp1_temp = tmp[0];
            }

            // A special component that stopped the first walk is removed, so the second walk
            // cannot stop at the same component. For example, with sp1 = S and sp2 = null, side
            // one stops at S and side two then runs past every special component.
            if (ocp1_temp is OccSpecialComponentBase)
            {
                spComps.Remove(ocp1_temp as OccSpecialComponentBase);
            }

            // The second walk starts again from the picked bundle, not from where the first walk
            // ended.
            b = bundleOcc as OccBundle;
            while (ocp2_temp is OccSpecialComponentBase && !spComps.Contains(ocp2_temp as OccSpecialComponentBase)) // when bundle goes through control point, it splits - pour water on user's head as soon as possible
            {
                // get next bundle
                b =  (from bb in org.GetMasterOccsIs<OccBundle>(ocp2_temp).Except(b) select bb).FirstOrDefault();
                bundles.Add(b);

                // get second end
                List<OccOrientedControlPoint> tmp = org.GetSlavedOccsIs<OccOrientedControlPoint>(b).ToList();
                tmp.Remove(ocp2_temp);
                ocp2_temp = tmp[0];
            }

            ocp1 = ocp1_temp;
            ocp2 = ocp2_temp;
            return bundles;
        }

        /// <summary>
        /// Hook for subclasses to add inner leading-path bundles to the chain. Here the list is
        /// returned unchanged.
        /// </summary>
        protected virtual List<IOccBundle> ExtendBundleListForLPs(List<IOccBundle> bundles, OccControlPath wire, OccSpecialComponentBase spCompOnWire1, OccSpecialComponentBase spCompOnWire2)
        {
            return bundles;
        }

        /// <summary>
        /// Highlight filter for the first-step operator: refused occurrences return null and so are
        /// not highlighted.
        /// </summary>
        private BaseOccurrence ShowHLPoint(OpD3DHighlightPathBase.HighlightOccEventArgs occ)
        {
            if (CanSelectOcc(occ))
            {
                return GetCorrectOcc(occ);
            }
            return null;
        }

        private BaseOccurrence GetHighlightedItem()
        {
            return GetCorrectOcc(this.Designer.HighlightSet.SelectedItem);
        }

        /// <summary>
        /// A cable core that is an OccCablesShieldGraphCond stands for its shield wire.
        /// Highlighting and clicking therefore act on the shield wire instead of the core.
        /// </summary>
        private BaseOccurrence GetCorrectOcc(BaseOccurrence occ)
        {
            if(occ is OccCablesShieldGraphCond cableCore)
            {
                return cableCore.ShieldWire;
            }

            return occ;
        }

        /// <summary>
        /// Virtual so subclasses can change the rule applied to each bundle of the resolved chain.
        /// Here the strong rule is used.
        /// </summary>
        protected virtual bool CanSelect(OccControlPath wire, R3DPolycylinderBendChecking cylinder, IOccBundle bundle)
        {
            return CanSelectStrong(wire, cylinder, bundle, _organizer);
        }

        /// <summary>
        /// Adds two conditions to CanSelect. The wire must not already sit inside the bundle at any
        /// depth. For a bundle that is not a leading path, each end that is a leading-part endpoint
        /// must be mastered by a leading path that already masters the wire's routing path.
        /// </summary>
        public static bool CanSelectStrong(OccControlPath wire, R3DPolycylinderBendChecking cylinder, IOccBundle bundle, FlexBaseOrganizer org)
        {
            if(!CanSelect(wire, cylinder, bundle, org))
            {
                return false;
            }

            if (wire.IsInBundleRecursive(bundle.ID))
            {
                return false;
            }

            var bundlesMasters = org.GetMasterOccsIs<IOccBundle>(OccControlPath.GetForRouting_RelationPath(wire));
            bundle.GetRealEndPoints(out OccOrientedControlPoint bundle1, out OccOrientedControlPoint bundle2);
            var cables = bundlesMasters.Where(p => Utils.ObjectIs<OccVirtualLeadingPath>(p)).Cast<BaseOccurrence>();

            // A leading-path bundle skips the end checks. An end that is not a leading-part
            // endpoint passes on its own.
            return Utils.ObjectIs<OccVirtualLeadingPath>(bundle) || (
                (!Utils.ObjectIs<OccEndPointLeadingPart>(bundle1) || org.GetMasterOccsIs<OccVirtualLeadingPath>(bundle1).Intersect(cables).Any()) &&
                (!Utils.ObjectIs<OccEndPointLeadingPart>(bundle2) || org.GetMasterOccsIs<OccVirtualLeadingPath>(bundle2).Intersect(cables).Any()));
        }

        /// <summary>
        /// Rejects a bundle that already masters the wire's routing path, and a bundle path that
        /// shares a crossing bundle with the wire. A bundle touching the wire's route is allowed
        /// only for bundles, twists and leading paths, and only when one of its ends lies on the
        /// clicked cylinder. A bundle that is itself a wire must not share end points with the
        /// target or already master it.
        /// </summary>
        public static bool CanSelect(OccControlPath wire, R3DPolycylinderBendChecking cylinder, IOccBundle bundle, FlexBaseOrganizer org)
        {
            bool canSelect = !org.GetMasterOccsIs<IOccBundle>(OccControlPath.GetForRouting_RelationPath(wire)).Contains(bundle);
            if (!canSelect)
            {
                return false;
            }

            // Two paths that cross a common bundle would form a loop if one were put into the
            // other.
            if (bundle is OccControlPath bpath && bpath.GetAllCrossingBundles().Intersect(wire.GetAllCrossingBundles()).Any())
            {
                return false;
            }

            bundle.GetRealEndPoints(out OccOrientedControlPoint bundle1, out OccOrientedControlPoint bundle2);

            bool left, right;
            if (IsPartOfroute(wire, bundle1, true) || IsPartOfroute(wire, bundle2, true))
            {
                // With no cylinder, or with any other bundle type, a bundle whose end lies on the
                // wire's route is refused outright.
                if (cylinder != null && (Utils.IsTypeof<OccBundle>(bundle) || Utils.IsTypeof<OccTwist>(bundle) || Utils.IsTypeof<OccVirtualLeadingPath>(bundle)))
                {
                    left = HasCylinderControlPoint(cylinder, bundle1);
                    right = HasCylinderControlPoint(cylinder, bundle2);

                    canSelect &= left || right;
                }
                else
                {
                    canSelect &= false;
                }
            }

            // Leading paths skip the ID and end-point checks below, which apply only to bundles
            // and bundle wires.
            if (bundle is OccVirtualLeadingPath)
            {
                return canSelect;
            }

            if (bundle is OccBundle)
            {
                canSelect &= wire.ID != (bundle as OccBundle).ID;
            }

            if (wire is OccBundle)
            {
                OccOrientedControlPoint wire1, wire2;
                (wire as OccBundle).GetRealEndPoints(out wire1, out wire2);
                // Bundling a bundle into a bundle that ends at the same control point is refused,
                // whichever pair of ends matches.
                canSelect &= (wire1.ID != bundle1.ID) && (wire1.ID != bundle2.ID) && (wire2.ID != bundle1.ID) && (wire2.ID != bundle2.ID);

                OccEndPointLeadingPart left2 = bundle1 as OccEndPointLeadingPart;
                OccEndPointLeadingPart right2 = bundle2 as OccEndPointLeadingPart;

                // A bundle end that is a leading-part endpoint is also checked against leading
                // paths the wire already uses.
                canSelect &= TestBundle_EndOnLP(left2, wire);
                canSelect &= TestBundle_EndOnLP(right2, wire);

                canSelect &= !wire1.GetMasterPaths().Contains(bundle) && !wire2.GetMasterPaths().Contains(bundle);
            }

            return canSelect;
        }

        /// <summary>
        /// A null endpoint passes. For each opposite point of the endpoint that lies on the wire, a
        /// leading path joining the two points is looked for. If the wire does not already have
        /// that leading path as a master, the result is false.
        /// </summary>
        private static bool TestBundle_EndOnLP(OccEndPointLeadingPart elp, OccControlPath wire)
        {
            if (elp == null)
                return true;

            OccOrientedControlPoint first, second;
            foreach (OccEndPointLeadingPart cp in elp.GetOpositePoints())
            {
                if (wire.HasControlPoint(cp.ID))
                {
                    foreach (OccVirtualLeadingPath vlp in cp.GetLeadingPaths())
                    {
                        vlp.GetRealEndPoints(out first, out second);
                        if (first == cp || second == cp)
                        {
                            if (first == elp || second == elp)
                            {
                                // A leading path already mastering the wire settles this opposite
                                // point. The scan moves on to the next opposite point.
                                if (wire.HasMaster(vlp))
                                {
                                    break;
                                }
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Runs the sub-command that does the actual change and records it in _cmds. A clip target
        /// inserts a control point if needed and joins it to the clip. Any other target bundles the
        /// wire and pairs wire points with bundle ends. Only wireOcc, bundles and the four points
        /// come from the arguments; the clip branch and the point choice use the fields.
        /// </summary>
        protected virtual void CreateAndExecDynamicCommand(OccControlPath wireOcc, IEnumerable<IOccBundle> bundles,
            OccControlPoint wp1, OccControlPoint bp1, OccControlPoint wp2, OccControlPoint bp2, OccPointLeadingPart clip)
        {
            IUndoable c;
            if(clip != null)
            {
                // No clicked control point means the segment was clicked. A new non-oriented point
                // is inserted at the click position and segment index. It is recorded separately,
                // so undo also removes it.
                if(_point == null)
                {
                    c = new CmdD3DAddControlPointDynamic<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>(
                        this.Designer, 
                        _wireOcc, 
                        _wireRnd, 
                        _loc, 
                        _cpidx);

                    c.Execute();

                    _cmds.AddCommand(c, true);

                    _point = (c as CmdD3DAddControlPointDynamic<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>).CreatedPoint;
                }
                
                // The point, clicked or just created, is joined to the clip.
                c = new CmdD3DPoint2PointDynamic(
                    this.Designer,
                    _point,
                    _clip);
            }
            else
            {
                // Crossed pairings are compared so each wire point goes to the nearer bundle end.
                // For example, with wp1 at x=0, wp2 at x=10, bp1 at x=9 and bp2 at x=1, distance1
                // is 18 and distance2 is 2, so bp2 is passed first and bp1 second.
                float distance1 = Math3D.Distance(wp1.Center, bp1.Center) + Math3D.Distance(wp2.Center, bp2.Center);
                float distance2 = Math3D.Distance(wp1.Center, bp2.Center) + Math3D.Distance(wp2.Center, bp1.Center);
                // A clicked control point replaces the two wire points: only its ID is passed
                // before the two bundle ends.
                if (_point != null)
                {
                    c = new CmdD3DAddToBundlePreservePathFullDynamic(
                        this.Designer,
                        _wireOcc,
                        _wireRnd,
                        bundles,
                        _point.ID,
                        distance1 < distance2 ? bp1.ID : bp2.ID,
                        distance1 < distance2 ? bp2.ID : bp1.ID);
                }
                else
                {
                    c = new CmdD3DAddToBundlePreservePathFullDynamic(
                        this.Designer,
                        _wireOcc,
                        _wireRnd,
                        bundles,
                        wp1.ID,
                        wp2.ID,
                        distance1 < distance2 ? bp1.ID : bp2.ID,
                        distance1 < distance2 ? bp2.ID : bp1.ID);
                }
            }

            c.Execute();

            _cmds.AddCommand(c, true);
        }

        /// <summary>
        /// Drops an occurrence from both highlight and selection and re-renders the view, so the
        /// user sees it is no longer picked.
        /// </summary>
        private void removeOccFrom_SS_HS(BaseOccurrence occ)
        {
            if(occ == null)
            {
                return;
            }

            _organizer.HighlightSet.Remove(occ);
            _organizer.SelectSet.Remove(occ);
            _organizer.CurrentView.Render();
        }

        /// <summary>
        /// Public wrapper that exposes the protected selection filter to callers outside the
        /// command.
        /// </summary>
        public bool CanSelect(BaseOccurrence occ)
        {
            return CanSelectOcc(occ);
        }

        /// <summary>
        /// Decides what may be highlighted or selected. With no wire yet it judges source
        /// candidates. With a wire it judges target candidates, and accepts a candidate if at least
        /// one of its possible bundles passes every check. Null is refused.
        /// </summary>
        protected override bool CanSelectOcc(BaseOccurrence occ)
        {
            if (occ == null)
            {
                return false;
            }

            ///////////////////
            // PHASE 1: asi neni potreba, ale tohle tu nechat
            if (this._wireOcc == null)
            {
                // INFO: pokud je to jadro a plášť, kde je plášť propojovaný, pak se vrátí true
                if (occ is OccCablesShieldGraphCond cableCore && cableCore.ShieldWire != null)
                {
                    // A cable core is accepted when the highlighted items include a cylinder of
                    // its shield wire and that shield wire is not already held by a cable harness.
                    return this.Designer.CurrentView.HighLightSet.RawSelection
                        .Select(p => p.ID)
                        .Intersect(cableCore.ShieldWire.Indexer.GetCylinders())
                        .Any()
                        && !_organizer.GetMasterOccsIs<OccCableAH>(cableCore.ShieldWire).Any();
                }
                
                if (occ is OccWire) // nesmi se spojovat plast kabelu
                {
                    return !_organizer.GetMasterOccsIs<OccCableAH>(occ).Any();
                }
                // INFO:otestuje se, zda se nejedná o top entitu jakéhokoli typu
                if (Utils.ObjectIs<IOccCablesSubpart>(occ))
                {
                    // Any other cable subpart is accepted only as the top entity of its cable.
                    return ((IOccCablesSubpart)occ).IsTopEntity();
                }

                if (!_filter.Contains(occ.GetType()))
                    return false;

                // A free control point is accepted when it has no cable master, or its cable
                // master is a top entity or a plain wire.
                if (Utils.IsTypeof<OccNonOrientedControlPoint>(occ))
                {
                    BaseOccurrence master = Designer.GetMasterOccsFirstIs<IOccCablesSubpart>(occ);
                    return master == null || ((IOccCablesSubpart)master).IsTopEntity() || Utils.ObjectIs<OccWire>(master);
                }
                else
                {
                    return true;
                }
            }
            ///////////////////

            // PHASE 2: INFO: vsubcase - pokud existuje clip
            OccPointLeadingPart clip = GetClip(occ);
            // Clip targets are accepted only when the clip is not already in the same bundle tree
            // as the wire.
            if(clip != null)
            {
                return !CmdD3DPoint2Point.IsCPinSameBundleTree(clip, _wireOcc, this.Designer);
            }

            // A cable harness accepts only a plain wire that has no occurrence masters yet.
            if (Utils.IsTypeof<OccCableAH>(occ))
            {
                // INFO: her není možnost připojení pláště kabelu ani zkrutky 26.8.2019
                return (this._wireOcc.GetType() == typeof(OccWire)) && (_organizer.GetMasterOccs(_wireOcc, RelationType.OccRelation).Count() == 0);
            }

            // vrstva 5
            List<IOccBundle> bundleTest = new List<IOccBundle>();
            if (Utils.IsTypeof<OccBundle>(occ) || Utils.IsTypeof<OccTwist>(occ))
            {
                bundleTest.Add(occ as IOccBundle);
            }
            else if (Utils.IsTypeof<OccEndPointLeadingPart>(occ))
            {
                // INFO: jen bundle spojene s tímto LPs
                if(!RouteManager.CanRouteToLeadingPart(_wireOcc, occ as OccEndPointLeadingPart))
                {
                    return false;
                }
                // An endpoint contributes every leading path it touches as a candidate bundle,
                // after the route manager confirms the wire can be routed to it.
                bundleTest.AddRange((occ as OccEndPointLeadingPart).GetLeadingPaths().Cast<IOccBundle>());
            }

            // vrstva 6

            Dictionary<string, int> occPoints = new Dictionary<string, int>();
            // Counts how often each point is used. Each end of every bundle crossed by the wire's
            // routing path counts once, and each point of the wire's other cylinders counts once.
            // The clicked segment is skipped, because that is the part being moved.
            foreach (BaseOccurrence subOcc in OccControlPath.GetForRouting_RelationPath(_wireOcc).GetAllCrossingBundles())
            {
                (subOcc as IOccBundle).GetRealEndPoints(out OccOrientedControlPoint ccp1, out OccOrientedControlPoint ccp2);
                if(ccp1!= null && ccp2 != null)
                {
                    if (!occPoints.ContainsKey(ccp1.ID))
                    {
                        occPoints.Add(ccp1.ID, 0);
                    }
                    if (!occPoints.ContainsKey(ccp2.ID))
                    {
                        occPoints.Add(ccp2.ID, 0);
                    }

                    occPoints[ccp1.ID]++;
                    occPoints[ccp2.ID]++;
                }          
            }
            foreach (string cylID in _wireOcc.Indexer.GetCylinders())
            {
                if (cylID == _wireRnd.ID)
                {
                    continue;
                }

                foreach (string pointID in _wireOcc.Indexer.GetPointsOfCyl(cylID, false))
                {
                    if (occPoints.ContainsKey(pointID))
                    {
                        occPoints[pointID]++;
                    }
                    else
                    {
                        occPoints.Add(pointID, 1);
                    }
                }
            }

            bool canSelect = false;
            _wireOcc.GetRealEndPoints(out OccOrientedControlPoint wireEnd1, out OccOrientedControlPoint wireEnd2);
            // The end comparisons below need real wire ends. A shield wire alone may have just one
            // end.
            if (wireEnd1 == null && wireEnd2 == null)
            {
                RedPillMod.Fail("dev.user", "Wire with none end point. Weird!");
                return false;
            }
            else if(wireEnd1 == null || wireEnd2 == null)
            {
                if(!(_wireOcc is OccShieldWire))
                {
                    RedPillMod.Fail("dev.user", "Wire with only one end point. Weird!");
                    return false;
                }
            }

            foreach (IOccBundle bundle in bundleTest)
            {
                bundle.GetRealEndPoints(out OccOrientedControlPoint bundlePos1, out OccOrientedControlPoint bundlePos2);

                // INFO: vlozeno 7.2.2020
                bool opr = CanSelect(_wireOcc, _wireRnd, bundle);

                // A bundle ending at a wire end is refused, unless the wire is a plain wire and
                // that end is a special component. A missing end of a shield wire gives a null ID
                // here, so it never matches.
                opr &= (wireEnd1?.ID != bundlePos1.ID && wireEnd1?.ID != bundlePos2.ID) || (_wireOcc is OccWire && wireEnd1 is OccSpecialComponentBase);
                opr &= (wireEnd2?.ID != bundlePos1.ID && wireEnd2?.ID != bundlePos2.ID) || (_wireOcc is OccWire && wireEnd2 is OccSpecialComponentBase);
                // A bundle end already used twice or more by the wire is refused. For example, a
                // point that ends two crossed bundles has count 2 and fails; a point on one other
                // cylinder only has count 1 and passes.
                opr &= !occPoints.ContainsKey(bundlePos1.ID) || occPoints[bundlePos1.ID] < 2;
                opr &= !occPoints.ContainsKey(bundlePos2.ID) || occPoints[bundlePos2.ID] < 2;
                // The wire must not already be inside the bundle at any depth.
                opr &= !_wireOcc.IsInBundleRecursive(((BaseOccurrence)bundle).ID);
                // When the wire is itself a bundle, nesting in the other direction is refused too:
                // the target must not be inside the wire, and no path the wire contains may
                // already be in the target.
                if(_wireOcc is IOccBundle)
                {
                    opr &= !(bundle is OccBundle) || !(bundle as OccBundle).IsInBundleRecursive(_wireOcc.ID);

                    foreach (OccControlPath p in _wireOcc.GetBundleContent())
                    {
                        opr &= !p.IsInBundleRecursive(((BaseOccurrence)bundle).ID);
                    }
                }

                // Results per candidate bundle are combined by MergeCanSelect, starting from
                // false. With the default OR, one passing bundle is enough and an empty candidate
                // list gives false.
                canSelect = MergeCanSelect(canSelect, opr);
            }

            // every check passed
            return canSelect;
        }
        /// <summary>
        /// Subclasses can override this to require every candidate bundle to pass instead of any
        /// one.
        /// </summary>
        protected virtual bool MergeCanSelect(bool canSelect, bool canSelectBundle)
        {
            return canSelect || canSelectBundle;
        }

        /// <summary>
        /// A leading part gives its first slaved point as the clip; a point of a leading part is
        /// the clip itself. Anything else gives null.
        /// </summary>
        private OccPointLeadingPart GetClip(BaseOccurrence occ)
        {
            if (occ is OccLeadingPart)
            {
                return this.Designer.GetSlavedOccsFirstIs<OccPointLeadingPart>(occ) as OccPointLeadingPart;
            }
            else if (occ is OccPointLeadingPart)
            {
                return occ as OccPointLeadingPart;
            }

            return null;
        }

        /// <summary>
        /// Finds the path that owns the cylinder and checks whether the point is among the keys of
        /// that cylinder's path. A point without an organizer, or a cylinder not owned by a control
        /// path, gives false.
        /// </summary>
        public static bool HasCylinderControlPoint(R3DPolycylinderBendChecking cyl, OccControlPoint cp)
        {
            if (cp == null || cp.ParentOrganizer == null)
                return false;

            OccControlPath oPath = cp.ParentOrganizer.GetOccurrenceByRndr(cyl) as OccControlPath;
            if (oPath != null)
            {
                return oPath.GetCylinderPath(cyl.ID, true).ContainsKey(cp.ID);
            }

            return false;
        }

        /// <summary>
        /// A point counts as part of the path's route in four cases. It lies on the path itself.
        /// With wholeCable set, it lies on a non-wire segment of the same cable. It shares at least
        /// two bundle masters with the path. Or it is a real end of a bundle that masters the path.
        /// </summary>
        public static bool IsPartOfroute(OccControlPath path, OccControlPoint point, bool wholeCable)
        {
            if(path == null || path.ParentOrganizer == null || point == null)
            {
                return false;
            }

            if(path.HasControlPoint(point.ID))
            {
                return true;
            }

            // Wire subparts of the cable are skipped, so only the cable's other segments can place
            // the point on the route.
            if(wholeCable && path.IsPartofCable)
            {
                // INFO: kontrola ostatních segmentů

                // INFO: řízeno tak, že kontroluji jen jeden segment od každé větve
                foreach (OccControlPath ccp in ((OccCableForked)((IOccCablesSubpart)path).GetTopCable()).GetAllCableSubparts().OfType<OccControlPath>())
                {
                    if(ccp.HasControlPoint(point.ID) && !(Utils.ObjectIs<OccWire>(ccp)))
                    {
                        return true;
                    }
                }
            }

            // A shared bundle master alone is not enough. The point and the path must share at
            // least two, such as a bundle and an enclosing bundle.
            if(path.ParentOrganizer.GetMasterOccsIs<IOccBundle>(path).Intersect(path.ParentOrganizer.GetMasterOccsIs<IOccBundle>(point)).CountAtLeast(2))
            {
                return true;
            }

            foreach (IOccBundle occ in path.ParentOrganizer.GetMasterOccsIs<IOccBundle>(path))
            {
                occ.GetRealEndPoints(out OccOrientedControlPoint ocp1, out OccOrientedControlPoint ocp2);
                if(ocp1 != null && ocp1 == point || ocp2 != null && ocp2 == point)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks whether the point lies on the given cylinder through the owning path's indexer.
        /// When no organizer is given, the point's own organizer is used, and a missing one gives
        /// false.
        /// </summary>
        public static bool IsPointOnCylinder(R3DPolycylinderBendChecking cylinder, OccControlPoint point, FlexBaseOrganizer org)
        {
            if(cylinder == null || point == null)
            {
                return false;
            }

            if(org == null)
            {
                org = point.ParentOrganizer;

                if(org == null)
                {
                    return false;
                }
            }

            OccControlPath path = org.GetOccurrenceByRndr(cylinder) as OccControlPath;

            if (path == null)
                return false;

            return path.Indexer.GetPointsOfCyl(cylinder.ID, true).Contains(point.ID);
        }
    }
}
