/*
 * Runs a single-pick selection in which only occurrences accepted by a caller-supplied predicate
 * can be selected or highlighted. The constructor saves the organizer's select and highlight set
 * settings, installs the predicate as their custom filter and subscribes to selection changes. The
 * first non-empty selection detaches the operator and reports it finished, and a left mouse
 * release with something selected also reports it. Dispose unsubscribes, removes the filters and
 * restores the saved settings.
 */
using System;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;


namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class OpD3DAttached : OpD3DSelectBase
    {
        protected Predicate<BaseOccurrence> _ShouldSelect = null;


        public OpD3DAttached(FlexBaseOrganizer org, Predicate<BaseOccurrence> shouldselect) : base(org.CurrentView)
        {
            _organizer = org;
            _ShouldSelect = shouldselect;
            HighLight = true;
            ShowKeyPoints = false;
            _multiselect = false;

            // These pushes are paired with the pops in Dispose, so the organizer's sets return to
            // their earlier settings after this operator.
            _organizer.SelectSet.PushSettings(true);
            _organizer.HighlightSet.PushSettings(true);
            _organizer.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
            _organizer.SelectSet.FilterType = SelectionFilterType.Custom;
            _organizer.HighlightSet.FilterType = SelectionFilterType.Custom;
            _organizer.SelectSet.CustomSelSetFilterMethod = _ShouldSelect;
            _organizer.HighlightSet.CustomSelSetFilterMethod = _ShouldSelect;


            // In the CAD environment shift orbits the view; elsewhere joystick tracking is used
            // instead.
            OrbitOnShift = FlexBaseOrganizer.GetEnvironmentFromOrg(org) == CmdRunEnv.eCad;
            TrackJoystick = !OrbitOnShift;
        }

        private void SelectSet_SelectionChanged(object sender, EventArgs e)
        {
            // Skipped once finished or while the set is empty, so clearing the selection does not
            // end the operator.
            if (!_finished && _organizer.SelectSet.Count > 0)
            {
                Detach();
                OnOperatorFinished();
            }
        }

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            base.OnLMouseUp(sender, E);
            if (_organizer.SelectSet.Count > 0)
            {
                OnOperatorFinished();
            }

            return EventResult.NOT_HANDLED;
        }

        public override void Dispose()
        {
            if (!_Disposed)
            {
                _organizer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
                _organizer.HighlightSet.CustomSelSetFilterMethod = null;
                // Pops run in reverse order of the constructor's pushes, highlight set first.
                _organizer.HighlightSet.PopSettings();
                _organizer.SelectSet.CustomSelSetFilterMethod = null;
                _organizer.SelectSet.PopSettings();
            }

            base.Dispose();
        }
    }
}
