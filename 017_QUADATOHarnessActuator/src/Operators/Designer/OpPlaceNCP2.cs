/*
 * Generic two-step operator that picks a control point of type TCP and an occurrence of type T, in
 * either order. Step 0 installs _filter1 and step 1 installs _filter2 as the custom filter of the
 * organizer's select and highlight sets. Progress is driven by the select set's SelectionChanged
 * event rather than by clicks. Each accepted pick stores Ncp or Selected, raises a stage event,
 * moves the step up (or down when reversed), clears the selection and reinstalls the filters. The
 * operator finishes on the second pick: step 1 in normal order, step 0 when reversed.
 */
using System;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using SWF = System.Windows.Forms;
namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class OpPlaceNCP2<T, TCP> : OpD3DSelectBase where T : BaseGraphOccWsp where TCP : OccControlPoint
    {
        public TCP Ncp;
        public T Selected;
        /// <summary>
        /// Step 0 picks the control point and step 1 picks T; a reversed run moves from 1 down to
        /// 0.
        /// </summary>
        private int _Step;
        private bool _reversed;
        private Predicate<BaseOccurrence> _filter1, _filter2;
        public OpPlaceNCP2(FlexBaseOrganizer org, int Step, bool reversed,
            Predicate<BaseOccurrence> filter1, Predicate<BaseOccurrence> filter2)
            : base(org.CurrentView)
        {
            _organizer = org;
            _reversed = reversed;
            HighLight = true;
            ShowKeyPoints = false;//dont draw selected keypoints, & create duplicates
            _multiselect = false;
            _filter1 = filter1;
            _filter2 = filter2;
            _Step = Step;
            setSSHS();
            // Subscribed here; Attach removes any earlier subscription before adding its own, so
            // the handler is attached once and Detach removes it. Dispose removes this one.
            _organizer.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
        }

        public override void Dispose()
        {
            if (!_Disposed && _organizer?.SelectSet != null)
                _organizer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
            base.Dispose();
        }


        public override void Attach()
        {
            base.Attach();
            if (_organizer != null)
            {
                _organizer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
                _organizer.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
            }
        }

        public override void Detach()
        {
            base.Detach();
            if (_organizer != null)
                _organizer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
        }
        private void SelectSet_SelectionChanged(object sender, EventArgs e)
        {
            // Changes that leave nothing selected are ignored.
            if (_organizer.SelectSet.SelectedItem == null || _organizer.SelectSet.Count == 0)
                return;
            if (_Step == 0)
            {
                // Unlike step 1, a pick that is not a TCP is not rejected here; Ncp becomes null
                // and the step still moves on.
                Ncp = _organizer.SelectSet.SelectedItem as TCP; ;
                if (_reversed)
                    OnOperatorFinished();
                else
                    RaiseStageFinished(new OpStageEventArgs(1));
                if (_reversed)
                    return;
            }
            else
            {
                // A pick that is not a T is ignored, leaving the step and the selection unchanged.
                var comp = _organizer.SelectSet.SelectedItem as T;
                if (comp == null)
                    return;
                Selected = comp;
                if (_reversed)
                    RaiseStageFinished(new OpStageEventArgs(0));
                else
                {
                    // In normal order this is the last pick, so the operator finishes without
                    // clearing the selection or swapping filters.
                    OnOperatorFinished();
                    return;
                }
            }

            if (_reversed) _Step--;
            else _Step++;

            // The selection is emptied and the next step's filter installed, so the following pick
            // is judged by the new predicate.
            _organizer.SelectSet.Clear();
            _View.Render();
            setSSHS();
        }
        #region On-Events Methods

        /// <summary>
        /// Only calls the base; step changes arrive through SelectionChanged instead.
        /// </summary>
        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            base.OnLMouseUp(sender, E);
            return EventResult.NOT_HANDLED;

        }
        #endregion

        private void setSSHS()
        {
            // Filters are cleared before each install so nothing from the previous step remains,
            // and both sets get the same predicate so highlighting matches what can be selected.
            _organizer.SelectSet.ClearFilters();
            _organizer.HighlightSet.ClearFilters();
            _organizer.SelectSet.FilterType = SelectionFilterType.Custom;
            _organizer.HighlightSet.FilterType = SelectionFilterType.Custom;
            if (_Step == 0)
            {
                _organizer.SelectSet.CustomSelSetFilterMethod = _filter1;
                _organizer.HighlightSet.CustomSelSetFilterMethod = _filter1;
            }
            else
            {
                _organizer.SelectSet.CustomSelSetFilterMethod = _filter2;
                _organizer.HighlightSet.CustomSelSetFilterMethod = _filter2;
            }
        }
    }
}
