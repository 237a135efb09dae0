/*
 * Lets the user pick a sub-harness occurrence on a nailboard drawing with the mouse and reports
 * the choice through the OccHrnsSelected event. The constructor captures any occurrence already
 * selected, then Attach applies the caller's predicate as a custom filter on both the highlight
 * and select sets. Each selection change re-reads the select set, and a matching nailboard
 * occurrence is raised to subscribers. Detach removes the filters and the subscription again.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Selection;
using System;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    public class OpN2DSelectSubHarness : BaseDrawing2DOper
    {
        /// <summary>
        /// Last occurrence taken from the select set; null when nothing matching is selected.
        /// </summary>
        private OccBaseNailboard _occ;
        private Predicate<BaseOccurrence> _filterOcc;
        /// <summary>
        /// True while subscribers are notified, so that selection changes made during that time are
        /// ignored.
        /// </summary>
        private bool _killEvents;

        public event OpSelectOccEventHandler OccHrnsSelected;

        public OpN2DSelectSubHarness(FlexNailboard nailboard, Predicate<BaseOccurrence> filterOcc) : base(nailboard)
        {
            _filterOcc = filterOcc;
            // Read before the clear below, so a selection made before the operator started is
            // kept; subscribers only receive it if the caller then calls ConnectToSelectOcc.
            _occ = GetOccBySelectSet();
            _drawing.SelectSet.Clear();
            _drawing.CurrentView.Render();
            Attach();
        }

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            View.HighLightByMouse(E.WindowLoc);
            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            _drawing.CurrentView.SelectByMouse(E.WindowLoc, false, true);
            return EventResult.NOT_HANDLED;
        }

        public override void Attach()
        {
            if (_drawing != null)
            {
                base.Attach();
                _drawing.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
                SetSelectSetFilters(true);
                _drawing.FillPropertyGrid = false;
            }
        }

        /// <summary>
        /// The state check keeps a second Detach from unsubscribing or clearing filters again;
        /// base.Detach still runs each time.
        /// </summary>
        public override void Detach()
        {
            if (_State != OperatorState.Detached)
            {
                _drawing.FillPropertyGrid = true;
                SetSelectSetFilters(false);
                _drawing.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
            }
            base.Detach();
        }

        private void SelectSet_SelectionChanged(object sender, EventArgs e)
        {
            if (_killEvents)
            {
                return;
            }
            _occ = GetOccBySelectSet();
            if (_occ != null)
            {
                ConnectToSelectOcc();
            }
        }

        /// <summary>
        /// Does nothing unless an occurrence is held and a handler is attached. The select set is
        /// cleared before the event is raised.
        /// </summary>
        public void ConnectToSelectOcc()
        {
            if (_occ != null && OccHrnsSelected != null)
            {
                _killEvents = true;
                _drawing.SelectSetClear();
                OccHrnsSelected(this, new OpSelectOccEventArgs<IDrawingOccurrence>(_occ));
                _killEvents = false;
            }
        }

        /// <summary>
        /// Returns null when the selection is empty, when the predicate rejects the selected item,
        /// or when the item passes the predicate but is not an OccBaseNailboard.
        /// </summary>
        private OccBaseNailboard GetOccBySelectSet()
        {
            if (_drawing.SelectSet.Count == 0)
            {
                return null;
            }
            if (!_filterOcc(_drawing.SelectSet.SelectedItem))
            {
                return null;
            }
            return _drawing.SelectSet.SelectedItem as OccBaseNailboard;
        }

        /// <summary>
        /// The sets are emptied before the filters are installed, so no item that fails the
        /// predicate stays selected or highlighted.
        /// </summary>
        private void SetSelectSetFilters(bool attach)
        {
            if (attach)
            {
                _drawing.HighlightSet.Clear();
                _drawing.SelectSet.Clear();
                _drawing.HighlightSet.ClearFilters();
                _drawing.SelectSet.ClearFilters();
                _drawing.HighlightSet.FilterType = SelectionFilterType.Custom;
                _drawing.HighlightSet.CustomSelSetFilterMethod = _filterOcc;
                _drawing.SelectSet.FilterType = SelectionFilterType.Custom;
                _drawing.SelectSet.CustomSelSetFilterMethod = _filterOcc;
            }
            else
            {
                _drawing.HighlightSet.ClearFilters();
                _drawing.SelectSet.ClearFilters();
            }
            _drawing.CurrentView.Render();
        }
    }
}
