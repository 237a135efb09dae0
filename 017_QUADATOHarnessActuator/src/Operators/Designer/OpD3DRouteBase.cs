/*
 * Drives a two-stage routing pick in the 3D view. At step 0 the user picks wires or other control
 * paths and confirms them with a right click; at later steps the selection filter admits only
 * occurrences of _selType. The constructor pushes the highlight and select settings and subscribes
 * to selection changes, and Dispose pops them and unsubscribes. Every step change goes through
 * setSS, which clears both sets and installs the filter for that step, then AfterSetStep lets
 * derived operators react. The chosen wires collect in _wires as their routing holders, and
 * WiresChosen and SelectionChanged notify listeners.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public abstract class OpD3DRouteBase : OpD3DSelectBase
    {
        #region Fields
        /// <summary>
        /// Current stage: 0 means wire picking with FilterWires, and any other value uses
        /// FilterNextStep.
        /// </summary>
        protected int _step;
        /// <summary>
        /// Routing holders of the chosen control paths, appended by SetInitialStep or
        /// ApplySelectedWires; nothing in this class clears the list.
        /// </summary>
        internal List<OccControlPath> _wires;
        /// <summary>
        /// Type admitted by FilterNextStep after step 0; it must be non-null by then, because
        /// Type.IsSubclassOf throws ArgumentNullException on a null argument.
        /// </summary>
        protected Type _selType;
        #endregion

        #region Ctor/Disp

        public event EventHandler WiresChosen;

        public event EventHandler SelectionChanged;

        protected void OnWiresChosen()
        {
            if (WiresChosen != null)
            {
                WiresChosen(this, EventArgs.Empty);
            }
        }

        protected void OnSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, EventArgs.Empty);
            }
        }

        public OpD3DRouteBase(FlexBaseOrganizer org)
            : base(org.CurrentView)
        {
            _organizer = org;
            _multiselect = false;
            ShowKeyPoints = false;
            _wires = new List<OccControlPath>();

            var hs = _organizer.HighlightSet;
            var ss = _organizer.SelectSet;
            // Settings are pushed here so that Dispose can restore the previous selection state
            // with PopSettings.
            hs.PushSettings();
            ss.PushSettings();
            _organizer.SelectSet.SelectionChanged += SelectSet_SelectionChanged;

            // In the Designer environment shift orbits the view; in other environments joystick
            // tracking is used instead.
            OrbitOnShift = FlexBaseOrganizer.GetEnvironmentFromOrg(org) == CmdRunEnv.Designer;
            TrackJoystick = !OrbitOnShift;
        }

        public override void Dispose()
        {
            if (!_Disposed)
            {
                var hs = _organizer.HighlightSet;
                // Settings are popped and the handler is removed only while a highlight set exists,
                // matching the pushes and the subscription made in the constructor.
                if (hs != null)
                {
                    var ss = _organizer.SelectSet;
                    ss.SelectionChanged -= SelectSet_SelectionChanged;
                    ss.CustomSelSetFilterMethod = null;
                    hs.CustomSelSetFilterMethod = null;
                    hs.PopSettings();
                    ss.PopSettings();
                }
            }
            base.Dispose();
        }
        #endregion

        #region Props
        public int Step
        {
            get { return _step; }
            set
            {
                // Changing the step clears the finished flag, then reapplies the filters for the
                // new step before the derived hook runs.
                _finished = false;
                _step = value;
                setSS();
                AfterSetStep();
            }
        }
        #endregion

        #region Methods
        public override void Attach()
        {
            base.Attach();
            if (_organizer != null)
                _organizer.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
        }

        public override void Detach()
        {
            base.Detach();
            if (_organizer != null)
                _organizer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
        }
        #endregion

        public override EventResult OnRMouseUp(object sender, FMouseEventArgs E)
        {
            // A right click confirms the wire selection and still reports the event as not
            // handled.
            ApplySelectedWires();
            return EventResult.NOT_HANDLED;
        }

        /// <summary>
        /// set first step to be done, wire selection is disabled, takeover of wires
        /// step == 0 means WIRE selection
        /// </summary>
        public void SetInitialStep(int i, IEnumerable<BaseOccurrence> wl)
        {
            // Values above 1 are clamped, so 3 starts at step 1; step 0 turns on multiselect and
            // does not read wl.
            if (i > 1)
                i = 1;

            _step = i;

            if (_step == 0)
            {
                _multiselect = true;
            }
            else
            {
                // Only the control paths in wl are kept, and each is replaced by its routing
                // holder.
                _wires.AddRange(wl.OfType<OccControlPath>().Select(w => w.GetForRouting_CylinderHolder<OccControlPath>()));
            }
            RaiseStageFinished(new OpStageEventArgs(_step));

            setSS();
            AfterSetStep();
        }

        public void ApplySelectedWires()
        {
            //will take over wires for next step.
            if (_step != 0)
                return;
            // Nothing happens unless a wire pick is in progress and at least one item is selected.
            if (_organizer.SelectSet.Count == 0)
                return;

            _step++;
            // The wires are copied before setSS, because setSS clears the select set.
            _wires.AddRange(_organizer.SelectSet.OfType<OccControlPath>().Select(w => w.GetForRouting_CylinderHolder<OccControlPath>()));
            _multiselect = false;

            setSS();
            OnWiresChosen();
            AfterSetStep();
            // Listeners get WiresChosen before the stage-finished event that reports step 1.
            RaiseStageFinished(new OpStageEventArgs(_step));
        }

        private void SelectSet_SelectionChanged(object sender, EventArgs e)
        {
            OnSSChanged();
        }

        protected virtual void OnSSChanged()
        {
            OnSelectionChanged();
        }

        protected virtual void AfterSetStep()
        {
        }

        public virtual bool FilterWires(BaseOccurrence bo)
        {
            OccControlPath ocp = bo as OccControlPath;
            if (ocp == null)
                return false;
            // Control paths whose routing holder has no polycylinders are rejected. Other control
            // paths pass, but a wire passes only if it is Independent and not IsInCableAH.
            if (OccControlPath.GetForRouting_CylinderHolder(ocp).GetPolycylinderCount() == 0)
                return false;

            OccWire w = bo as OccWire;
            if (w == null)
                return true;
            return w.Independent && !w.IsInCableAH;
        }
        protected virtual bool FilterNextStep(BaseOccurrence bo)
        {
            Type t = bo.GetType();
            if (t == _selType)
                return true;
            return t.IsSubclassOf(_selType);
        }

        protected void setSS()
        {
            var hs = _organizer.HighlightSet;
            var ss = _organizer.SelectSet;
            hs.Clear();
            ss.Clear();
            // Both sets get the same filter, FilterWires at step 0 and FilterNextStep otherwise,
            // so highlighting matches what can be selected; the view is re-rendered afterwards.
            ss.FilterType = SelectionFilterType.Custom;
            hs.FilterType = SelectionFilterType.Custom;
            if (_step == 0)
            {
                ss.CustomSelSetFilterMethod = FilterWires;
                hs.CustomSelSetFilterMethod = FilterWires;
            }
            else
            {
                ss.CustomSelSetFilterMethod = FilterNextStep;
                hs.CustomSelSetFilterMethod = FilterNextStep;
            }
            _View.Render();
        }

        public static IEnumerable<OccControlPath> GetRelatedPathsForRouteCheck(IEnumerable<OccControlPath> wires)
        {
            // Returns the input paths plus every control path under the top cable of each input
            // that is a cable subpart, with duplicates removed. For example, one subpart of a
            // forked cable pulls in all control paths of that cable, while top cables that are not
            // OccCableForked add nothing.
            return wires.Concat(wires.OfType<IOccCablesSubpart>().OfType<OccControlPath>().Select(csp => ((IOccCablesSubpart)csp).GetTopCable()).Distinct().OfType<OccCableForked>()
                .SelectMany(ocf => ocf.GetAllSubEntities(false)).OfType<OccControlPath>()).Distinct();
        }
    }
}
