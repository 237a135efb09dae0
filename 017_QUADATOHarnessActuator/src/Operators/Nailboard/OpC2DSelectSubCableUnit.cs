/*
 * Lets the user pick one occurrence on a cable drawing that passes a caller-supplied predicate,
 * and reports it through the OccHrnsSelected event. The constructor reads any existing selection
 * before clearing it, then attaches. Attaching installs the predicate as the custom filter of both
 * the highlight set and the select set, and turns off property grid filling; Detach undoes these
 * steps. On each selection change, the selected item is checked again. If it passes, the selection
 * is cleared and the event is raised, with _killEvents muting the selection changes caused by that
 * clearing.
 */
namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using System;
    public class OpC2DSelectSubCableUnit : BaseDrawing2DOper
    {
        private IDrawingOccurrence _occ;
        private Predicate<BaseOccurrence> _filterOcc;
        private bool _killEvents;
        public OpC2DSelectSubCableUnit(QUADATO.Harness.ProjectCore.Organization.FlexCableDrawing cableDrawing, Predicate<BaseOccurrence> filterOcc)
            : base(cableDrawing)
        {
            _filterOcc = filterOcc;
            // The preselection is read before the clear below, so an occurrence selected before
            // the operator started is kept in _occ. The event is not raised here; a caller can
            // raise it through ConnectToSelectOcc once it has subscribed.
            _occ = this.GetOccBySelectSet();
            this._drawing.SelectSet.Clear();
            this._drawing.CurrentView.Render();
            this.Attach();
        }

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            this.View.HighLightByMouse(E.WindowLoc);
            // Returns NOT_HANDLED so that other handlers still see the mouse event.
            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            this._drawing.CurrentView.SelectByMouse(E.WindowLoc, false, true);
            return EventResult.NOT_HANDLED;
        }

        public override void Attach()
        {
            // Without a drawing nothing is attached, and no handler or filter is installed.
            if (_drawing != null)
            {
                base.Attach();
                _drawing.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
                this.SetSelectSetFilters(true);
                _drawing.FillPropertyGrid = false;
            }
        }

        public override void Detach()
        {
            // The guard makes a second Detach skip the unsubscribe and the filter reset, while
            // base.Detach still runs each time.
            if (_State != OperatorState.Detached)
            {
                _drawing.FillPropertyGrid = true;
                this.SetSelectSetFilters(false);
                _drawing.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
            }
            base.Detach();
        }

        private void SelectSet_SelectionChanged(object sender, EventArgs e)
        {
            // True only while ConnectToSelectOcc clears the selection and raises the event. Any
            // selection change raised during that time is ignored instead of re-entering this
            // handler.
            if (_killEvents)
                return;
            _occ = this.GetOccBySelectSet();
            if (_occ != null)
                this.ConnectToSelectOcc();
        }

        public void ConnectToSelectOcc()
        {
            // With no subscriber nothing happens. _occ stays set and the selection is left as it
            // is.
            if (_occ != null && OccHrnsSelected != null)
            {
                _killEvents = true;
                _drawing.SelectSetClear();
                OccHrnsSelected.Invoke(this, new OpSelectOccEventArgs<IDrawingOccurrence>(_occ));
                _killEvents = false;
            }
        }

        private IDrawingOccurrence GetOccBySelectSet()
        {
            if (_drawing.SelectSet.Count > 0)
            {
                // Only the single SelectedItem is tested. An item that passes the predicate but is
                // not an IDrawingOccurrence still gives null through the as cast.
                if (!_filterOcc(_drawing.SelectSet.SelectedItem))
                    return null;
                return _drawing.SelectSet.SelectedItem as IDrawingOccurrence;
            }
            return null;
        }

        private void SetSelectSetFilters(bool attach)
        {
            if (attach)
            {
                _drawing.HighlightSet.Clear();
                _drawing.SelectSet.Clear();

                _drawing.HighlightSet.ClearFilters();
                _drawing.SelectSet.ClearFilters();
                _drawing.HighlightSet.FilterType = SelectionFilterType.Custom;
                // The same predicate drives highlighting and selection, so hovering lights up only
                // the occurrences that a click could select.
                _drawing.HighlightSet.CustomSelSetFilterMethod = _filterOcc;
                _drawing.SelectSet.FilterType = SelectionFilterType.Custom;
                _drawing.SelectSet.CustomSelSetFilterMethod = _filterOcc;
            }
            else
            {
                _drawing.HighlightSet.ClearFilters();
                _drawing.SelectSet.ClearFilters();
            }
            // Rendered in both branches, so adding or removing the filters shows on screen at
            // once.
            _drawing.CurrentView.Render();
        }

        public event OpSelectOccEventHandler OccHrnsSelected;
    }
}
