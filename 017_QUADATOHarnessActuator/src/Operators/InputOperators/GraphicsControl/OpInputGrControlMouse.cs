/*
 * Turns the graphics view's raw mouse and joystick events into per-button virtual handlers that
 * input operators override. OnAttach subscribes to the inherited view's events before the base
 * attach runs, and OnDetach unsubscribes before the base detach. Down and up events go to exactly
 * one handler, checked in the order left, middle, right. Moves with no button held go to
 * On_MouseMove, while wheel and joystick events reach their virtuals directly. Every handler
 * returns NOT_HANDLED unless overridden, so a subclass only overrides the buttons it cares about.
 * Button presses and releases are logged verbosely; moves are not.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl
{
    public abstract class OpInputGrControlMouse : OpInputGrControlKeysBase
    {
        #region Construction

        protected OpInputGrControlMouse(ICommand requestor,
            IGraphicsControl grControl)
            : base(requestor, grControl)
        { }

        #endregion

        #region Methods

        /// <summary>
        /// Does nothing when no view is attached.
        /// </summary>
        protected void RenderControl()
        {
            if (_view != null)
                _view.Render();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Handlers are added only when a view exists; the base attach runs afterwards either way.
        /// </summary>
        protected override void OnAttach()
        {
            if (_view != null)
            {
                _view.on_MouseDown += OnMouseDown;
                _view.on_MouseMove += OnMouseMove;
                _view.on_MouseUp += OnMouseUp;
                _view.on_MouseWheel += OnMouseWheel;
                _view.on_JoystickMove += OnJoystick;
            }
            base.OnAttach();
        }

        /// <summary>
        /// Removes exactly the handlers OnAttach added so that a detached operator receives no
        /// further view events.
        /// </summary>
        protected override void OnDetach()
        {
            if (_view != null)
            {
                _view.on_MouseDown -= OnMouseDown;
                _view.on_MouseMove -= OnMouseMove;
                _view.on_MouseUp -= OnMouseUp;
                _view.on_MouseWheel -= OnMouseWheel;
                _view.on_JoystickMove -= OnJoystick;
            }
            base.OnDetach();
        }

        /// <summary>
        /// Example: with left and right both flagged, only OnLMouseDown runs and logs "Left"; a
        /// press with no button flag is neither logged nor handled.
        /// </summary>
        private EventResult OnMouseDown(object sender, FMouseEventArgs e)
        {
            if (e.LButton)
            {
                LogMouseEvent("Down", "Left", e);
                return OnLMouseDown(sender, e);
            }
            else if (e.MButton)
            {
                LogMouseEvent("Down", "Middle", e);
                return OnMMouseDown(sender, e);
            }
            else if (e.RButton)
            {
                LogMouseEvent("Down", "Right", e);
                return OnRMouseDown(sender, e);
            }
            else
                return EventResult.NOT_HANDLED;
        }

        /// <summary>
        /// Uses the same left, middle, right priority as presses; a move with no button held falls
        /// through to On_MouseMove.
        /// </summary>
        private EventResult OnMouseMove(object sender, FMouseEventArgs e)
        {
            if (e.LButton)
                return OnLMouseMove(sender, e);
            else if (e.MButton)
                return OnMMouseMove(sender, e);
            else if (e.RButton)
                return OnRMouseMove(sender, e);
            else
                return On_MouseMove(sender, e);
        }

        /// <summary>
        /// Releases follow the same single-button priority and logging as presses.
        /// </summary>
        private EventResult OnMouseUp(object sender, FMouseEventArgs e)
        {
            if (e.LButton)
            {
                LogMouseEvent("Up", "Left", e);
                return OnLMouseUp(sender, e);
            }
            else if (e.MButton)
            {
                LogMouseEvent("Up", "Middle", e);
                return OnMMouseUp(sender, e);
            }
            else if (e.RButton)
            {
                LogMouseEvent("Up", "Right", e);
                return OnRMouseUp(sender, e);
            }
            else
                return EventResult.NOT_HANDLED;
        }

        private void LogMouseEvent(string direction, string button, FMouseEventArgs e)
        {
            // Example output: "MouseDown Left at <window location> in OpInputPoint3", where the
            // last part is the runtime type of the subclass.
            BaseOperator.LogVerbose("Mouse{0} {1} at {2} in {3}".FormatMe(direction, button, e.WindowLoc, GetType().Name));
        }

        #region Overridable (no separated) methods

        /// <summary>
        /// Override hooks are public and default to NOT_HANDLED, which leaves the event to other
        /// handlers.
        /// </summary>
        public virtual EventResult OnLMouseDown(object sender, FMouseEventArgs e)
        {
            return EventResult.NOT_HANDLED;
        }

        public virtual EventResult OnMMouseDown(object sender, FMouseEventArgs e)
        {
            return EventResult.NOT_HANDLED;
        }

        public virtual EventResult OnRMouseDown(object sender, FMouseEventArgs e)
        {
            return EventResult.NOT_HANDLED;
        }

        /// <summary>
        /// Receives moves made with no button held.
        /// </summary>
        public virtual EventResult On_MouseMove(object sender, FMouseEventArgs e)
        {
            return EventResult.NOT_HANDLED;
        }

        public virtual EventResult OnLMouseMove(object sender, FMouseEventArgs e)
        {
            return EventResult.NOT_HANDLED;
        }

        public virtual EventResult OnMMouseMove(object sender, FMouseEventArgs e)
        {
            return EventResult.NOT_HANDLED;
        }

        public virtual EventResult OnRMouseMove(object sender, FMouseEventArgs e)
        {
            return EventResult.NOT_HANDLED;
        }

        public virtual EventResult OnLMouseUp(object sender, FMouseEventArgs e)
        {
            return EventResult.NOT_HANDLED;
        }

        public virtual EventResult OnMMouseUp(object sender, FMouseEventArgs e)
        {
            return EventResult.NOT_HANDLED;
        }

        public virtual EventResult OnRMouseUp(object sender, FMouseEventArgs e)
        {
            return EventResult.NOT_HANDLED;
        }

        /// <summary>
        /// Wheel events skip the button dispatch and arrive here unchanged.
        /// </summary>
        public virtual EventResult OnMouseWheel(object sender, FMouseEventArgs E)
        {
            return EventResult.NOT_HANDLED;
        }

        /// <summary>
        /// Joystick moves also arrive directly, without logging.
        /// </summary>
        public virtual EventResult OnJoystick(object sender, FJoystickEventArgs E)
        {
            return EventResult.NOT_HANDLED;
        }

        #endregion Overridable (no separated) methods

        #endregion Overrides
    }
}
