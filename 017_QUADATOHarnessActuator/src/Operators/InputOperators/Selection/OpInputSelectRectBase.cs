/*
 * Provides click and rubber-band selection in a 3D view, plus a way to pick objects hidden behind
 * others. A left click selects under the cursor. If that leaves the selection empty, the drag is
 * forwarded to an owned rectangle-select operator until the button is released. Holding ALT
 * instead collects the renderables under the cursor on release and hands them to SelectHidden. The
 * two subclasses implement SelectHidden with a chooser dialog, one over renderables and one over
 * their occurrences.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Selection
{
    #region OpInputSelectRectBase

    abstract class OpInputSelectRectBase : OpInputGrControlCam
    {
        /// <summary>
        /// Created and then detached at once, so it receives no events by itself. This operator
        /// forwards left-button down, move and up to it only while a rectangle drag is active.
        /// </summary>
        private readonly OpSelectByRect3D _opSelectByRect;
        /// <summary>
        /// True from a left press that left the selection empty until the matching release, marking
        /// an active rectangle drag.
        /// </summary>
        private bool _doSelect;
        /// <summary>
        /// when true then alt was pressed and the hidden entities are offered for selection
        /// </summary>
        protected bool _hiddenselect;
        protected abstract void SelectHidden(IEnumerable<IRenderable> rndList, bool append);
        /// <summary>
        /// Set on an ALT+CTRL left press so the hidden-object choice is added to the current
        /// selection instead of replacing it.
        /// </summary>
        protected bool _appendselect;

        protected OpInputSelectRectBase(ICommand requestor, IGraphicsControl grControl, bool selectByRect = true)
            : base(requestor, grControl)
        {
            if (selectByRect)
            {
                _opSelectByRect = new OpSelectByRect3D(grControl);
                _opSelectByRect.Detach();
            }
        }



        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            _view.HighLightByMouse(E.WindowLoc);

            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnMMouseUp(object sender, FMouseEventArgs E)
        {
            base.OnMMouseUp(sender, E);
            // Refreshes highlighting under the cursor once the base middle-button handling is
            // done.
            return On_MouseMove(sender, E);
        }
        protected virtual void HandleShiftLMB()
        {
            if (_view.HighLightSet.SelectedItem != null && _view.SelectSet.SelectedItem != null)
            {
                // Shift+click recentres the camera on the centre of the selected item's bounding
                // sphere.
                _view.Camera.Target = _view.SelectSet.SelectedItem.BoundingSphere.center;
                _view.UpdateCamera(true);
            }
        }
        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            // Reset on each press so an earlier ALT+CTRL press does not carry over into this one.
            _appendselect = false;
            if (E.ALT)
            {
                if (E.CTRL)
                {
                    _appendselect = true;
                }
                _hiddenselect = true;
                // The pick itself happens on release, in OnLMouseUp.
                return EventResult.OK;
            }
            _view.SelectByMouse(E.WindowLoc, E.CTRL, true);
            if (_finished)
                return EventResult.OK;
            // Example: clicking empty space leaves Count at 0, so the press starts a rectangle.
            // Clicking an object makes Count 1, and no rectangle is drawn.
            _doSelect = (_view.SelectSet.Count == 0);
            if (_doSelect && _opSelectByRect != null)
            {
                _opSelectByRect.OnLMouseDown(sender, E);
            }
            if (E.SHIFT)
            {
                HandleShiftLMB();
            }
            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnLMouseMove(object sender, FMouseEventArgs E)
        {
            if (_doSelect && _opSelectByRect != null)
            {
                _opSelectByRect.OnLMouseMove(sender, E);
            }
            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            if (E.ALT && _hiddenselect)
            {

                // Collects the renderables under the cursor in the scene as the candidates offered
                // by SelectHidden.
                IEnumerable<IRenderable> rndList = _view.SelectByMouse(_view.Scene, E.WindowLoc);
                SelectHidden(rndList, _appendselect);
                if (_view != null)
                {
                    _view.Refresh    ();
                }
                return EventResult.OK;
            }
            if (_doSelect)
            {
                _doSelect = false;
                if (_opSelectByRect != null)
                {
                    _opSelectByRect.OnLMouseUp(sender, E);
                }
            }


            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
        {
            // During a rectangle drag the right button is consumed and the selection is left
            // unchanged.
            if (_doSelect)
                return EventResult.OK;
            if (_view.SelectSet.Count > 1)
            {
                _view.SelectByMouse(E.WindowLoc, false, false);
            }
            else
            {
                _view.SelectByMouse(E.WindowLoc, false);
            }

            _doSelect = false;

            return EventResult.NOT_HANDLED;


        }
    }

    #endregion

    #region OpInputSelectRectRnd

    class OpInputSelectRectRnd : OpInputSelectRectBase
    {
        public OpInputSelectRectRnd(ICommand requestor, IGraphicsControl grControl, bool selectByRect = true)
            : base(requestor, grControl, selectByRect)
        { }


        protected override void SelectHidden(IEnumerable<IRenderable> rndList, bool append)
        {
            IfrmSelectEntity<IRenderable> frm = _view.UserControlFactory_Create<IfrmSelectEntity<IRenderable>>(
                QUADATO.Harness.Core.UIFactory.UIObject.frm_Library_SelectRenderable, _view, rndList, new Func<IRenderable, bool>(_view.SelectSet.CanSelect));
            if (frm != null)
            {
                // Clears only once the dialog exists, so a failed creation leaves the selection as
                // it was.
                if (!append)
                    _view.SelectSet.Clear();
                _view.SelectSet.Add(frm.Run());                
            }




        }

    }
    #endregion

    #region OpInputSelectRectOcc

    class OpInputSelectRectOcc : OpInputSelectRectBase
    {
        protected FlexBaseOrganizer _org;
        public OpInputSelectRectOcc(ICommand requestor,
            FlexBaseOrganizer org, bool selectByRect = true)
            : base(requestor, org.CurrentView, selectByRect)
        {
            _org = org;
        }

        protected override void SelectHidden(IEnumerable<IRenderable> rndList, bool append)
        {
            // Maps the picked renderables to their occurrences, so the dialog lists occurrences
            // filtered by the organizer's CanSelect.
            IEnumerable<BaseOccurrence> occList = _org.GetOccurrencesByRndrs(rndList);
            IfrmSelectEntity<BaseOccurrence> frm = _view.UserControlFactory_Create<IfrmSelectEntity<BaseOccurrence>>(
               QUADATO.Harness.Core.UIFactory.UIObject.frm_Studio_SelectOccurrence, _org, occList, new Func<BaseOccurrence, bool>(_org.SelectSet.CanSelect));
            if (frm != null)
            {
                if (!append)
                    _org.SelectSet.Clear();
                _org.SelectSet.Add(frm.Run());
            }




        }
    }
    #endregion
}
