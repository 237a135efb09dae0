/*
 * Runs a pick-objects input step over a selection set. When attached, it first checks the objects
 * already selected and confirms them at once if they qualify. Otherwise it subscribes to the
 * selection set's change event and installs the request's CanSelect and CanHighlight filters until
 * detach. Mouse moves highlight and left clicks select. Each selection change either previews the
 * whole multiselection as a continuous value or confirms the first selected object. Subclasses
 * supply only ToInput, which turns the chosen objects into the recorded Input.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Selection;
using System;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Selection
{
    public abstract class OpInputSelectBase<T> : OpInputGrControlCam where T : class, ISelectableHl<T>
    {
        protected readonly BaseSelectWithPredicateRequest<T>.Args _args;
        /// <summary>
        /// Set only on the path that subscribes and installs filters, so OnDetach undoes exactly
        /// what OnAttach did.
        /// </summary>
        private bool _filtersPushed;


        protected OpInputSelectBase(ICommand requestor, IGraphicsControl grControl, BaseSelectWithPredicateRequest<T>.Args args)
            : base(requestor, grControl)
        {
            _args = args;
            // The mouse handlers highlight and pick through _view, so it follows the control named
            // in the arguments rather than the grControl passed to the base.
            _view = args.GrControl;
        }


        protected override void OnAttach()
        {
            base.OnAttach();
            if (_args == null)
                return;


            var items = GetAllSelected();
            // Example: with one object preselected, Length is 1 and it is confirmed without
            // waiting for clicks. With none preselected, it is confirmed as empty only when both
            // AllowEmpty and AllowPreselectEmpty are set.
            if (items.Length != 0 || _args.AllowEmpty && _args.AllowPreselectEmpty)
            {
                // Returns before subscribing or pushing filters, so OnDetach skips unsubscribing
                // and popping.
                OnObjectsSelected(items);
                return;
            }


            _filtersPushed = true;
            var selectSet = _args.SelectionSet;
            var highLightSet = _args.HighlightSet;
            RedPillMod.Assert(selectSet != null, "jane.roe", "Can request Selected objects without providing SelectSet !", false, false, false);
            if (selectSet != null)
            {
                selectSet.SelectionChanged += SelectionSet_SelectionChanged;

                // uses only if it is provided
                if (_args.CanSelect != null)
                {
                    // Paired with PopSettings in OnDetach, which runs under the same SelectionSet
                    // and CanSelect conditions.
                    selectSet.UseCustomMethod(_args.CanSelect);
                }
            }

            if (highLightSet != null && _args.CanHighlight != null)
            {
                highLightSet.UseCustomMethod(_args.CanHighlight);
            }
        }

        protected override void OnDetach()
        {
            if (_args != null && _filtersPushed)
            {
                _filtersPushed = false;
                if (_args.SelectionSet != null)
                {
                    if (_args.CanSelect != null)
                    {
                        _args.SelectionSet.PopSettings();
                    }
                    _args.SelectionSet.SelectionChanged -= SelectionSet_SelectionChanged;
                }
                // Pops highlight settings on CanHighlight, as OnAttach pushed them on
                // CanHighlight.
                if (_args.HighlightSet != null && _args.CanHighlight != null)
                {
                    _args.HighlightSet.PopSettings();
                }
            }

            base.OnDetach();
        }

        public override EventResult On_MouseMove(object sender, FMouseEventArgs e)
        {
            _view.HighLightByMouse(e.WindowLoc);
            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs e)
        {
            // CTRL adds to the selection only in multiselect mode; otherwise each click replaces
            // it.
            _view.SelectByMouse(e.WindowLoc, _args.AllowMultiselect && e.CTRL, false);
            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnRMouseDown(object sender, FMouseEventArgs e)
        {
            // In multiselect mode the right button confirms the collected set; otherwise the base
            // behaviour applies.
            if (!_args.AllowMultiselect)
                return base.OnRMouseDown(sender, e);

            OnObjectsSelected(GetAllSelected());
            return EventResult.OK;
        }

        #region Private implementation
        private void SelectionSet_SelectionChanged(object sender, System.EventArgs e)
        {
            if (_args.AllowMultiselect)
            {
                // Multiselect reports the running set as a continuous value and leaves
                // confirmation to the right button.
                RaiseContinuousValue(ToInput(GetAllSelected()));
            }
            else
            {
                OnObjectsSelected(GetFirstSelected());
            }
        }

        protected virtual void OnObjectsSelected(T[] items)
        {
            // Example: an empty selection reaches here as a one-element array holding null from
            // GetFirstSelected. WhereNotNull leaves nothing, so nothing is raised unless
            // AllowEmpty is set.
            if (items == null || (!_args.AllowEmpty && items.WhereNotNull().IsEmpty()))
            {
                return;
            }
            RaiseValueConfirmed(ToInput(items));
        }
        #endregion
        #region Abstract implementation
        protected abstract Input ToInput(IEnumerable<T> selected);
        #endregion

        #region Private implementation
        protected T[] GetFirstSelected()
        {
            // Always holds exactly one element, which is null when nothing selectable is selected,
            // so callers must allow for a null entry.
            return new T[] { GetAllSelected().FirstOrDefault() };
        }
        #endregion
        #region Private implementation
        protected T[] GetAllSelected()
        {
           var selected = _args.SelectionSet.ToArray();
            if (_args.CanSelect != null)
            {
                // Only objects passing CanSelect are returned, whatever the selection set itself
                // holds.
                selected = selected.Where(i => _args.CanSelect(i)).ToArray();
            }
            return selected;
        }
        #endregion
    }
}
