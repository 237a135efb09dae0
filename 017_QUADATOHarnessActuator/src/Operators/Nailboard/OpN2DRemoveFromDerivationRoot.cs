/*
 * Lets the user pick free-standing drawing objects in a 2D drawing: while attached, every
 * selection change is collected into a list of free objects, the select set is cleared again, and
 * OccSelected is raised. On construction the operator remembers a single preselected free object,
 * clears the selection, and then attaches. Attach pushes the highlight and select-set settings,
 * subscribes to SelectionChanged and installs type filters. Detach undoes those steps in reverse
 * order. ConnectToPreselectedObject can later feed the remembered object back through the same
 * selection path.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    public class OpN2DRemoveFromDerivationRoot : BaseDrawing2DOper
    {
        #region Member variables
        /// <summary>
        /// Free objects found at the last selection change; null until the first change, then
        /// replaced by a new list on each change.
        /// </summary>
        protected List<IDrawingFreeObject> _OccFreeObjs = null;
        /// <summary>
        /// Re-entrancy guard: SelectSet_SelectionChanged clears the select set itself, which raises
        /// SelectionChanged again, and this flag makes that nested call return at once.
        /// </summary>
        protected bool _KillEvnt = false;
        /// <summary>
        /// The single free object selected when the operator started, held until
        /// ConnectToPreselectedObject hands it back to the select set.
        /// </summary>
        private IDrawingFreeObject _occPreselObj = null;

        #endregion

        #region Events and Properties
        public event OpSelectOccEventHandler OccSelected;

        public List<IDrawingFreeObject> Free2DObjects => _OccFreeObjs;
        #endregion


        public OpN2DRemoveFromDerivationRoot(Flex2DDrawing drawing): base(drawing)
        {
            _KillEvnt = false;
            //beim Start ggf ein PreselObj vorhanden -> merken
            _occPreselObj = GetFreeObjBySelectSet();
            //Den selectierten fürs erste löschen
            _drawing.SelectSet.Clear();
            _drawing.CurrentView.Render();
            // Attach subscribes to SelectionChanged only after the clear above, so that clear does
            // not reach SelectSet_SelectionChanged.
            Attach();
        }

        public override void Dispose()
        {
            _occPreselObj = null;
            base.Dispose();
        }



        #region Mouse Down Events
        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            View.HighLightByMouse(E.WindowLoc);
            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            // The view performs the selection; the resulting select-set change is handled in
            // SelectSet_SelectionChanged.
            View.SelectByMouse(E.WindowLoc, false, true);
            return EventResult.NOT_HANDLED;
        }


        public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
        {

            return EventResult.NOT_HANDLED;
        }
        #endregion

        #region  IOperator Members
        public override string GetName()
        {
            return "OpN2DRemoveHarness";
        }

        public override void Attach()
        {
            if (_drawing != null)
            {
                base.Attach();

                // These pushes are matched by pops in reverse order in Detach, so the filters set
                // below are undone when the operator detaches.
                _drawing.HighlightSet.PushSettings();
                _drawing.SelectSet.PushSettings();

                _drawing.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
                _drawing.FillPropertyGrid = false;
                SetSelectSetFilters();
            }
        }

        public override void Detach()
        {
            _drawing.FillPropertyGrid = true;
            _drawing.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;

            // freie Objekte wieder selektierbar machen
            foreach (OccBaseNailboard occ in _drawing.GetOrganizerOccurrencesIs<IDrawingFreeObject, OccBaseNailboard>())
            {
                IRenderable iRnd = occ.GetRenderable();
                if (iRnd != null)
                {
                    // Clears the CanBeSelected flag that SetSelectSetFilters sets on free objects'
                    // renderables.
                    iRnd.DisabledActions &= ~RenderableActionType.CanBeSelected;
                }
            }

            _drawing.SelectSet.PopSettings();
            _drawing.HighlightSet.PopSettings();

            base.Detach();
        }
        protected virtual void SetSelectSetFilters()
        {
            // Clearing the list first drops types left by earlier filters, so both sets end up
            // with IDrawingFreeObject as the only filter type.
            _drawing.HighlightSet.FilterTypeList.Clear();
            _drawing.HighlightSet.FilterType = SelectionFilterType.Custom;
            _drawing.HighlightSet.FilterTypeList.Add(typeof(IDrawingFreeObject));
            _drawing.HighlightSet.CustomSelSetFilterMethod = null;

            _drawing.SelectSet.FilterTypeList.Clear();
            _drawing.SelectSet.FilterType = SelectionFilterType.Custom;
            _drawing.SelectSet.FilterTypeList.Add(typeof(IDrawingFreeObject));
            _drawing.SelectSet.CustomSelSetFilterMethod = null;

            // alle frei liegenden Nailboards können nicht selectiert werden
            foreach (BaseGraphOcc occ in _drawing.GetOrganizerOccurrencesIs<IDrawingFreeObject, BaseGraphOcc>())
            {
                IRenderable iRnd = occ.GetRenderable();
                if (iRnd != null)
                {
                    // Objects without a renderable are skipped; Detach clears the same flag again.
                    iRnd.DisabledActions |= RenderableActionType.CanBeSelected;
                }
            }
        }
        #endregion

        #region other methods
        protected void OnOccSelected(IDrawingOccurrence occ)
        {
            // OnOccSelected is called with null, so listeners read the collected objects from
            // Free2DObjects.
            if (OccSelected != null)
                OccSelected(this, new OpSelectOccEventArgs<IDrawingOccurrence>(occ));
        }

        private IDrawingFreeObject GetFreeObjBySelectSet()
        {
            // With zero or several selected objects, or one that is not IDrawingFreeObject, the
            // result is null.
            if (_drawing.SelectSet.Count == 1)
            {
                foreach (var occ in _drawing.SelectSet)
                {
                    if (occ is IDrawingFreeObject)
                    {
                        return occ as IDrawingFreeObject;
                    }
                }
            }

            return null;
        }

        public void ConnectToPreselectedObject()
        {
            if (_occPreselObj != null)
            {
                // While attached, this Add raises SelectionChanged and the handler collects the
                // object into Free2DObjects; clearing the field makes later calls do nothing.
                _drawing.SelectSet.Add(_occPreselObj as BaseOccurrence);
                _occPreselObj = null;
            }
        }

        protected virtual void SelectSet_SelectionChanged(object sender, EventArgs e)
        {
            if (_KillEvnt)
            {
                return;
            }

            _KillEvnt = true;

            // A new list is built rather than cleared, so a list a listener kept from an earlier
            // event is not changed.
            _OccFreeObjs = new List<IDrawingFreeObject>();

            foreach (var occ in _drawing.SelectSet)
            {
                if (occ is IDrawingFreeObject)
                {
                    _OccFreeObjs.Add(occ as IDrawingFreeObject);
                }
            }

            // Clearing raises SelectionChanged again, which returns early because _KillEvnt is
            // set.
            _drawing.CurrentView.SelectSet.Clear();

            // No event is raised when the selection held no free objects.
            if (_OccFreeObjs.Count > 0)
            {
                OnOccSelected(null);
            }

            _KillEvnt = false;
        }

        #endregion
    }
}
