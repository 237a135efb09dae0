/*
 * Two-step operator that first picks a bundle carrying surface protection, then lets the user add
 * neighboring bundles without it. A custom filter on the organizer's select and highlight sets
 * decides what can be picked based on _step. In step 0 that is any non-twist bundle with
 * protection; in step 1 it is an unprotected neighbor of the selected bundle. Each left click
 * updates the chosen bundles and raises SfpSelected or BundleSelected. The operator finishes when
 * the current bundle has no eligible neighbors, or on a right click in step 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;


namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class OpD3DSurface : OpD3DSelectBase
    {
        #region Members
        /// <summary>
        /// 0 while waiting for a protected bundle and 1 while picking neighbors; Filter reads it,
        /// so the allowed picks change with it.
        /// </summary>
        protected int _step = 0;
        internal OccSurfaceProtectionBase Surf;
        internal OccBundle Bundle;
        internal OccBundle SelectedBndl;
        protected string msg_first;
        protected string msg_next; 
        public event EventHandler SfpSelected;
        public event EventHandler BundleSelected;
        #endregion
        #region ctor, etc, and Extended
        public OpD3DSurface(FlexBaseOrganizer org)
            : base(org.CurrentView)
        {
            _organizer = org;
            _multiselect = false;
            ShowKeyPoints = false;//do not double and create selected nodes
            OccHighlightSet hs = _organizer.HighlightSet;
            OccSelectSet ss = _organizer.SelectSet;
            // Settings pushed here are popped in Dispose, which brings back the filters that were
            // in place before the operator.
            hs.PushSettings(true);
            ss.PushSettings(true);
            ss.FilterType = SelectionFilterType.Custom;
            hs.FilterType = SelectionFilterType.Custom;
            ss.CustomSelSetFilterMethod = Filter;
            hs.CustomSelSetFilterMethod = Filter;
            // In the Builder environment Shift orbits the view; elsewhere the joystick is tracked
            // instead.
            OrbitOnShift = FlexBaseOrganizer.GetEnvironmentFromOrg(org) == CmdRunEnv.Builder;
            TrackJoystick = !OrbitOnShift;
        }
        public void SetStep(OccBundle bndl, OccSurfaceProtectionBase srf)
        {
            OccSelectSet ss = _organizer.SelectSet;
            // With a bundle, the operator jumps into step 1 around it and raises a stage event
            // with 0. With null, it clears the selection and raises 1 without changing _step.
            if (bndl != null)
            {
                Bundle = bndl;
                _step = 1;
                Surf = srf;
                SelectedBndl = bndl;
                RaiseStageFinished(new OpStageEventArgs(0));
            }
            else
            {
                ss.Clear();
                RaiseStageFinished(new OpStageEventArgs(1));
                _View.Render();
            }
        }
        private bool Filter(BaseOccurrence bo)
        {
            var ob = bo as OccBundle;
            // Twist bundles are never pickable, even though they pass the cast to OccBundle.
            if (ob == null || ob is OccTwist)
                return false;
            var os = ob.SurfaceProtection;
            if (_step == 0)
            {
                if (os != null)
                    return true;
            }
            else
            {
                // In step 1 a bundle qualifies only if it is unprotected and appears in the
                // neighbor list of SelectedBndl under Surf; that list is rebuilt on every filter
                // call.
                if (os == null && GetAllNeighborBundles(SelectedBndl, Surf).Contains(ob))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Collects the bundles GetMasterOccsIs returns for each of b's real end points, skipping b
        /// and any bundle linked to b through GetMasterOccs in either direction. If any bundle kept
        /// at an end already shares the protection s, that end adds nothing. Example: start has A
        /// and B with B under s, and end has an unprotected C; the result is [C].
        /// </summary>
        List<OccBundle> GetAllNeighborBundles(IOccBundle b, OccSurfaceProtectionBase s)
        {
            OccOrientedControlPoint start, end;
            b.GetRealEndPoints(out start, out end);
            var list = new List<OccBundle>();
            var nList = new List<OccBundle>();
            var inSamesfp = 0;
            foreach (OccBundle neighbor in _organizer.GetMasterOccsIs<OccBundle>(start))
            {
                if (neighbor != b && !_organizer.GetMasterOccs(neighbor).Contains(b as BaseOccurrence)
                    && !_organizer.GetMasterOccs(b as BaseOccurrence).Contains(neighbor))				
                {
                    list.Add(neighbor);
                    if (neighbor.SurfaceProtection == s)
                        inSamesfp++;
                }
            }


            if (inSamesfp > 0)
                list.Clear();
            inSamesfp = 0;
            foreach (OccBundle neighbor in _organizer.GetMasterOccsIs<OccBundle>(end))
            {
                if (neighbor != b && !_organizer.GetMasterOccs(neighbor).Contains(b as BaseOccurrence)
                    && !_organizer.GetMasterOccs(b as BaseOccurrence).Contains(neighbor))
                {
                    nList.Add(neighbor);
                    if (neighbor.SurfaceProtection == s)
                        inSamesfp++;
                }
            }
            if (inSamesfp > 0)
                nList.Clear();

            list.AddRange(nList);
            return list;
        }
        #endregion
        #region on-event Methods

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            // An empty selection after the base handler means the click hit nothing pickable, and
            // the click is ignored.
            base.OnLMouseUp(sender, E);
            if (_organizer.SelectSet.Count == 0)
                return EventResult.NOT_HANDLED;
            var bndl = _organizer.SelectSet.SelectedItem as OccBundle;
            // The first pick fixes Surf from the chosen bundle and moves to step 1, which changes
            // what Filter allows.
            if (_step == 0)
            {
                Bundle = bndl;
                SelectedBndl = bndl;
                Surf = Bundle.SurfaceProtection;
                if (SfpSelected != null)
                    SfpSelected(this, EventArgs.Empty);
                _step++;
                RaiseStageFinished(new OpStageEventArgs(_step));
            }
            else
            {
                SelectedBndl = bndl;
                if (BundleSelected != null)
                    BundleSelected(this, EventArgs.Empty);
            }

            // This check runs after every pick, so once the current bundle has no neighbors left
            // to add, the operator ends without waiting for a right click.
            if (GetAllNeighborBundles(SelectedBndl, Surf).Count == 0)
                OnOperatorFinished();
            return EventResult.NOT_HANDLED;
        }
        public override EventResult OnRMouseUp(object sender, FMouseEventArgs E)
        {
            base.OnRMouseUp(sender, E);
            // A right click ends the operator only once a protected bundle has been chosen; in
            // step 0 only the base handles it.
            if (_step == 1)
                OnOperatorFinished();
            return EventResult.NOT_HANDLED;
        }
        #endregion
        public override void Dispose()
        {
            // The guard stops a repeated Dispose from popping the settings a second time.
            if (!_Disposed)
            {
                var hs = _organizer.HighlightSet;
                var ss = _organizer.SelectSet;
                hs.PopSettings();
                ss.PopSettings();
                hs.CustomSelSetFilterMethod = null;
                ss.CustomSelSetFilterMethod = null;
            }
            base.Dispose();
        }
    }
}
