/*
 * Lets the user pick a key point in the 3D view and reports its centre as command input. A
 * KeyPointator bound to the current view processes helper key points on each mouse move. After
 * highlighting, the pick is cleared and rebuilt from the highlighted item when that item is a key
 * point. A left click on a key point records the top-level renderable above the key point's linked
 * renderable, hides the helpers and hands the click to the base operator.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl
{
    public class OpInputPositionKeyPoint : OpInputPositionBase
    {
        /// <summary>
        /// Set by Dispose; afterwards mouse moves skip highlighting and helper updates but still
        /// reselect and reach the base operator.
        /// </summary>
        private bool _disposed;
        private KeyPointator _keyPointator;
        /// <summary>
        /// _selectedKeyPoint, _selectedPoint, _keyPointParent and _keyPointSelected are set
        /// together by SelectKeyPoint and reset together by DeselectKeyPoint.
        /// </summary>
        private R3DKeyPoint _selectedKeyPoint;
        private Point3 _selectedPoint;
        /// <summary>
        /// The key point's Link, which is the starting point for finding the owner renderable on a
        /// click.
        /// </summary>
        private IRenderable _keyPointParent;
        private bool _keyPointSelected;
        private IRenderable _masterRenderable;

        public OpInputPositionKeyPoint(
            ICommand requestor,
            FlexBaseOrganizer org,
            bool sendMouseMove,
            bool cliptoXY = false)
            : base(requestor, org.CurrentView, sendMouseMove, cliptoXY)
        {
            _selectedPoint = Point3.Invalid;
            _keyPointator = new KeyPointator(org.CurrentView);
        }

        #region Input

        protected override Input GetMouseInput(FMouseEventArgs e)
        {
            return GetInput(_masterRenderable, _selectedPoint, GetPositionFromMouse(e));
        }
        #endregion

        #region Callback

        public override EventResult On_MouseMove(object sender, FMouseEventArgs e)
        {
            if (!_disposed)
            {
                _view.HighLightByMouse(e.WindowLoc, true);
                // Helpers are processed after highlighting; SelectKeyPoint below then reads the
                // highlight set.
                _keyPointator.ProcessHelpers(e, true, true);                
            }

            // Cleared before reselecting so that moving off a key point leaves no stale pick.
            DeselectKeyPoint();
            SelectKeyPoint();

            base.On_MouseMove(sender, e);

            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs e)
        {

            DeselectKeyPoint();
            SelectKeyPoint();
            // The click uses whatever the last highlight holds; no key point, or a key point
            // without a link, leaves the click unhandled.
            if (!_keyPointSelected)
            {
                return EventResult.NOT_HANDLED;
            }

            IRenderable rndrHI = _keyPointParent;
            if (rndrHI == null)
            {
                return EventResult.NOT_HANDLED;
            }
            // Climbs until the parent is the scene, giving the top-level renderable.
            while (rndrHI.Parent != _view.Scene)
            {
                rndrHI = rndrHI.Parent;
            }

            _masterRenderable = rndrHI;

            // Helpers are hidden once the point is taken, and again on detach.
            _keyPointator.HideAllHelpers();

            return base.OnLMouseDown(sender, e);
        }
        #endregion

        protected override void OnDetach()
        {
            if (_keyPointator != null)
            {
                _keyPointator.HideAllHelpers();
            }

            base.OnDetach();
        }

        public override void Dispose()
        {
            _disposed = true;

            if (_view != null)
            {
                // Clears the view's sets; this operator pushes no settings, so there is nothing to
                // pop.
                _view.SelectSet.Clear();
                _view.HighLightSet.Clear();
            }
            _keyPointator.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Without an owner the input carries only the two converted positions; unlike the edge and
        /// face inputs, it has no direction.
        /// </summary>
        private RenderableAndItsReferencePointInput GetInput(
            IRenderable masterRenderable,
            Point3 keyPointWorldCoordinates,
            Point3 mousePositionWorldCoordinates)
        {
            if (masterRenderable != null)
            {
                string name = masterRenderable.Name;
                string typeName = masterRenderable.GetType().Name;
                string id = masterRenderable.ID;
                return new RenderableAndItsReferencePointInput(
                    name,
                    typeName,
                    id,
                    keyPointWorldCoordinates,
                    mousePositionWorldCoordinates);
            }
            else
            {
                return new RenderableAndItsReferencePointInput()
                {
                    MousePosition = InputConvertor.ToInput(mousePositionWorldCoordinates),
                    PointPosition = InputConvertor.ToInput(keyPointWorldCoordinates)
                };
            }
        }

        private Point3 GetPositionFromMouse(FMouseEventArgs e)
        {
            if (e == null)
            {
                return Point3.Invalid;
            }

            if (_keyPointSelected)
            {
                return _selectedPoint;
            }
            else
            {
                return GetMouseWorldLoc(e);
            }
        }

        /// <summary>
        /// Reads only the highlight set, not a mouse event, so it reflects the latest
        /// HighLightByMouse call. Any item other than a key point leaves the cleared state in
        /// place.
        /// </summary>
        protected void SelectKeyPoint()
        {
            {
                if (_view.HighLightSet.SelectedItem is R3DKeyPoint)
                {
                    _selectedKeyPoint = _view.HighLightSet.SelectedItem as R3DKeyPoint;
                    _selectedPoint = _selectedKeyPoint.Center;
                    _keyPointSelected = true;
                    _keyPointParent = _selectedKeyPoint.Link;
                } 
            }
        }

        protected void DeselectKeyPoint()
        {
            _keyPointParent = null;
            _keyPointSelected = false;
            _selectedPoint = Point3.Invalid;
            _selectedKeyPoint = null;
        }
    }
}
