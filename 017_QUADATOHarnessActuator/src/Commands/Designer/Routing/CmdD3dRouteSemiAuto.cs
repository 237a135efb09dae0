/*
 * Semi-automatic routing: the user chooses wires, then a start and an end point, and the command
 * adds those wires to the bundles of the best route found between the points. Execute collects the
 * selected control paths, lets the base start, drops those the operator's wire filter rejects and
 * sets the operator's first step. The operator reports back through three events wired in
 * CreateOperator. Selection changes toggle the next-step action, WiresChosen rebuilds
 * _occurrences, and OperatorFinished validates the route and queues a bundling command per
 * unbundled wire.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Properties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection; 
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common.Interfaces;
using System.ComponentModel;
using QUADATO.Harness.ProjectCore.Reports;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    /// <summary>
    /// Semiauto routing
    /// </summary>
    public class CmdD3dRouteSemiAuto : CmdD3DRouteBase
    {
        /// <summary>
        /// Side-panel actions built in SetUpActions; the two labels get their real text in
        /// CreateExposedActionList, and the two buttons zoom to the operator's start point and
        /// wires.
        /// </summary>
        private Action acZoomFirst, acZoomWires, acNumofWires, acCP1;
        public CmdD3dRouteSemiAuto(FlexBaseOrganizer org)
            : base(org)
        {
            // Prompts for the first and second end point, taken from the LRS table under Commands.
            msg_first = Singleton<LRS>.Instance["Commands", "rt_firstEP", "rt_firstEP"];
            msg_next = Singleton<LRS>.Instance["Commands", "rt_secondEP", "rt_secondEP"];
        }

        protected override void actNextStep_Execute(object sender, EventArgs e)
        {
            var op = GetOperator<OpD3DRouteSA>();
            // The next-step action ends the operator's current selection instead of waiting for
            // more picks.
            op.EndSelection();
        }

        private void CmdD3dRouteSemiAuto_SSChanged(object sender, EventArgs e)
        {

            // Next step is enabled as soon as one selected occurrence passes the wire filter; if
            // none does, it is disabled.
            foreach (BaseOccurrence occ in Designer.SelectSet)
            {
                if (RouteOperator.FilterWires(occ))
                {
                    actNextStep.Enabled = true;
                    return;
                }

            }
            if(actNextStep.Enabled)
            actNextStep.Enabled = false;
        }

        private void _op_WiresChosen(object sender, EventArgs e)
        {
            // The list is reused across repeated wire choices, so it is cleared rather than
            // replaced once it exists.
            if (_occurrences == null)
            {
                _occurrences = new List<BaseOccurrence>();
            }
            else
            {
                _occurrences.Clear();
            }

            // Ignore means no dialog was shown, so with at least one wire the Cancel branch below
            // is skipped.
            DialogResult dr = DialogResult.Ignore;

            foreach (BaseOccurrence occ in RouteOperator._wires)
            {
                if (RouteOperator.FilterWires(occ))
                {
                    _occurrences.Add(occ);
                }
            }
            if (_occurrences.Count == 0)
            {
                dr =FlexMessageBox.Warning(FlexMessageBox.Buttons.OK_CANCEL, "Designer", "no_wires_selected", false);
                // OK sends the operator back to step 0 to pick wires again; Cancel is handled
                // below.
                if (dr == System.Windows.Forms.DialogResult.OK) { RouteOperator.Step = 0; }                
            }
            else
                if (_ShowNext)
                    _ShowNext = false;

            if (dr == System.Windows.Forms.DialogResult.Cancel)
            {
                // The finish handler is detached before the operator is disposed and the command
                // broken, so OperatorFinished can no longer reach _op_OperatorFinished.
                RouteOperator.OperatorFinished -= _op_OperatorFinished;
                RouteOperator.Dispose();
                Break();
                return;
            }

        }

        /// <summary>
        /// Test validity of the route
        /// </summary>
        /// <param name="r">route to test</param>
        /// <returns>true when r is valid</returns>
        protected bool TestRoute(Route r)
        {
            // A route without bundles is invalid.
            if (r == null || r.Bundles == null || r.Bundles.Count == 0)
            {
                return false;
            }
            // Used only as a set of bundle IDs; the value is ignored. A route with bundles B1, B2,
            // B1 fails at the third entry because B1's ID is already present.
            Dictionary<string, int> containsBundle = new Dictionary<string, int>();
            foreach (IOccBundle occB in r.Bundles)
            {
                if (containsBundle.ContainsKey(occB.ID))
                {
                    return false;
                }
                containsBundle[occB.ID] = 0;
                IOccBundle occC = occB;
                OccOrientedControlPoint a, b, theSpecialComponent = null;
                occC.GetEndingPoints(out a, out b);
                bool atLeastOneIsSpecial = a is OccSpecialComponentBase || b is OccSpecialComponentBase;
                if (atLeastOneIsSpecial)
                {
                    theSpecialComponent = a is OccSpecialComponentBase ? a : b;
                }


                // A leading-part end point requires the route to contain at least one of its
                // leading paths, otherwise the route is rejected.
                if (a.ObjectIs<OccEndPointLeadingPart>())
                {
                    bool found = r.Bundles.Intersect(((OccEndPointLeadingPart)a).GetLeadingPaths()).Any();
                    if (!found)
                    {
                        return false;
                    }
                }

                if (b.ObjectIs<OccEndPointLeadingPart>())
                {
                    bool found = r.Bundles.Intersect(((OccEndPointLeadingPart)b).GetLeadingPaths()).Any();
                    if (!found)
                    {
                        return false;
                    }
                }

                // Paths related to the selected wires; the bundle must not already belong to any
                // of them in the ways checked below.
                var relPaths = OpD3DRouteBase.GetRelatedPathsForRouteCheck(_occurrences.OfType<OccControlPath>());
                foreach (OccControlPath path in relPaths)
                {
                    if (atLeastOneIsSpecial)
                    {
                        // A related path starting at the special component this bundle ends in
                        // rejects the route.
                        if (path.StartsWithCP(theSpecialComponent))
                        {
                            return false;
                        }
                    }

                    // The bundle is also rejected if it is the path itself, crosses it, or is part
                    // of its bundle content.
                    if (occB == path)
                    {
                        return false;
                    }

                    foreach (BaseOccurrence cb in path.GetAllCrossingBundles())
                    {
                        if (occB == cb)
                        {
                            return false;
                        }
                    }
                    foreach (BaseOccurrence oc in path.GetBundleContent())
                    {
                        if (occB == oc)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }


        private void _op_OperatorFinished(object sender, EventArgs e)
        {

            var op = RouteOperator as OpD3DRouteSA;
            DialogResult dr = DialogResult.Ignore;
            // Begin is paired with the End call below, which runs whether or not the route was
            // valid.
            Begin();
            // c is the path whose bundling is checked and which gets added; individualCP is the
            // path whose ending points orient it along the route.
            OccControlPath c, individualCP = null;

            Route r = InnerGetBestRoute1(op.start, op.end);

            if (TestRoute(r))
            {
                AddBundlesToUsed(r.Bundles);
                foreach (BaseOccurrence occ in _occurrences)
                {
                    c = occ as OccControlPath;
                    individualCP = c;
                    // For a cable subpart, c becomes its top cable and individualCP that cable's
                    // top entity; when the top cable is an OccCableForked, the next check sets
                    // individualCP the same way.
                    if (c is OccCablesSubpartGraph)
                    { //selected occ is a cable or wire => check if the cable is bundled                        
                        individualCP = ((c as OccCablesSubpartGraph).GetTopCable() as OccCableForked).GetTopCableEntity() as OccControlPath;
                        c = (c as OccCablesSubpartGraph).GetTopCable() as OccControlPath;
                    }
                    if (c is OccCableForked)
                    {
                        //portal is selected => bundle its cable
                        individualCP = (c as OccCable).GetTopCableEntity() as OccControlPath;
                    }
                    // Wires already bundled anywhere are skipped; each other wire queues one
                    // command adding it to every route bundle, with its ending points and the
                    // route's start and end passed through GetSortedOrientedOcp.
                    if (c != null && !c.IsBundledAnywhere)
                    {
                        individualCP.GetEndingPoints(out OccOrientedControlPoint a, out OccOrientedControlPoint b);
                        _mcmd.AddCommand(new CmdD3DAddWireToMultipleBundles(Designer, c, r.Bundles, GetSortedOrientedOcp(a, b, op.start, op.end), false), true);
                    }
                }
                // The queued commands run together after the loop, then the bundles are refreshed.
                _mcmd.Execute();
                UpdateBundles();

            }
            else
            {
                dr = FlexMessageBox.Warning(FlexMessageBox.Buttons.OK_CANCEL, "Designer", "cannot_route_no_connection", false);
                // OK sets the operator back to step 2 and keeps the command running; Cancel breaks
                // it.
                if (dr == System.Windows.Forms.DialogResult.OK) { RouteOperator.Step = 2; }
            }
            End(true, false);

            // dr stays Ignore after a successful route, which finishes the command.
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            else if (dr == System.Windows.Forms.DialogResult.Ignore)
            {
                Finish();
                return;
            }
            else if (dr == System.Windows.Forms.DialogResult.Cancel)
            {
                Break();
                return;
            }
        }

        public override void Execute()
        {
            _occurrences = GetSelectedOccs<OccControlPath>();
            base.Execute();
            _occurrences.RemoveAll(oc => { return !RouteOperator.FilterWires(oc); });
            // With no usable wire preselected, _ShowNext is set; WiresChosen clears it once at
            // least one wire is chosen.
            if (_occurrences.Count == 0)
                _ShowNext = true;
            RouteOperator.SetInitialStep(_occurrences.Count, _occurrences);
        }

        protected override Base3DOper CreateOperator()
        {
            // Each handler subscribed here is removed again in DestroyOperator.
            OpD3DRouteSA rt = new OpD3DRouteSA(Designer);
            rt.SSChanged += CmdD3dRouteSemiAuto_SSChanged;
            rt.OperatorFinished += _op_OperatorFinished;
            rt.WiresChosen += _op_WiresChosen;
            return rt;
        }

        protected override void DestroyOperator()
        {
            if (RouteOperator != null)
            {
                GetOperator<OpD3DRouteSA>().SSChanged -= CmdD3dRouteSemiAuto_SSChanged;
                RouteOperator.OperatorFinished -= _op_OperatorFinished;
                RouteOperator.WiresChosen -= _op_WiresChosen;
            }
            base.DestroyOperator();
        }

        protected override CmdD3DBaseWithOp CloneCommand()
        {
            // The clone starts fresh with the same designer; no wires, points or stage are copied.
            return new CmdD3dRouteSemiAuto(Designer);
        }


        protected override void SetUpActions()
        {
            acZoomFirst = new Action { Name = "acZoomFirst", Text = "..", Image = Resources._16_ScaleUp, ToolTipText="Zoom to first point" };
            acZoomFirst.Execute += acZoomFirst_Execute;
            _actionListProvider.AddAction(acZoomFirst);

            acZoomWires = new Action { Name = "acZoomWires", Text = "..", Image = Resources._16_ScaleUp, ToolTipText = "Zoom to wires" };
            acZoomWires.Execute += acZoomWires_Execute;
            _actionListProvider.AddAction(acZoomWires);

            // Label texts set here are replaced in CreateExposedActionList before either label is
            // added to the list.
            acNumofWires = new Action { Name = "acNumofWires", Text = "kolik dratu", LRSable=false};
            _actionListProvider.AddAction(acNumofWires);

            acCP1 = new Action { Name = "acCP1", Text = "bod 1", LRSable=false };
            _actionListProvider.AddAction(acCP1);



            base.SetUpActions();
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            LRS lrs = Singleton<LRS>.Instance;

            var list = base.CreateExposedActionList();
            // Stage 1 and later show the wire count and a zoom-to-wires button; stage 2 adds a
            // separator, the start point's name and a zoom button for it, so at stage 2 the list
            // gains five controls.
            if (Stage >= 1)
            {
                acNumofWires.Text =lrs["Commands", "acNumofWires", "Routing {0} wire(s)"].FormatMe(RouteOperator._wires.Count);
                list.Add(new ActionControlLabel(acNumofWires, null, "routesa_info"));
                acZoomWires.Text = "";
                list.Add(new ActionControlButton(acZoomWires, null, "routesa_zoomwires"));
            }
            if (Stage == 2)
            {
                acZoomFirst.Text = "";
                acCP1.Text =lrs["Commands", "start", "Start"]+": "+ (RouteOperator as OpD3DRouteSA).start.Name;
                list.Add(new ActionControlSeparator());
                list.Add(new ActionControlLabel(acCP1, null,  "routesa_CP1"));
                list.Add(new ActionControlButton(acZoomFirst, null, "routesa_zoom"));
            }
            return list;
        }

        void acZoomFirst_Execute(object sender, EventArgs e)
        {
            var op = RouteOperator as OpD3DRouteSA;
            var pt = op.start;
            _graphicsControl.Fit(pt.GetSpecialRenderable());
        }

        void acZoomWires_Execute(object sender, EventArgs e)
        {
            var op = RouteOperator as OpD3DRouteSA;
            List<IRenderable> rends = new List<IRenderable>();
            // Selection events are off while the wires are added to the highlight set, then one
            // change notification is raised explicitly for the whole batch.
            Designer.HighlightSet.RaiseSelChanged = false;
            foreach (OccControlPath path in op._wires)
            {
                rends.AddRange(path.GetSpecialRenderables());
                Designer.HighlightSet.Add(path);
            }
            Designer.HighlightSet.RaiseSelChanged = true;
            Designer.HighlightSet.OnSelectionChanged(null);
            // The view is fitted to the renderables of all chosen wires together.
            _graphicsControl.Fit(rends);
        }

        protected override void _op_StageFinished(object sender, OpStageEventArgs e)
        {
            base._op_StageFinished(sender, e);
            // Reloading lets the side panel reflect the new Stage.
            ReloadActions();
        }

        protected override bool CanHighlightOcc(BaseOccurrence occ)
        {
            // Only occurrences passing the wire filter can be highlighted; false while no operator
            // exists.
            return RouteOperator != null && RouteOperator.FilterWires(occ);
        }
    }
}
