/*
 * Base for continuous input operators that react to the keyboard of a graphics control. On attach
 * it subscribes to the view's key down and key up events and replays every key currently held,
 * except Cancel, into OnKeyDown, so keys pressed before attach are seen. On detach it
 * unsubscribes. Intercepted events are logged verbosely, wrapped in FKeyEventArg and passed to the
 * virtual OnKeyDown and OnKeyUp, which subclasses override. With a null view no keyboard handling
 * happens at all.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl
{
    public abstract class OpInputGrControlKeysBase : OpInputContinuousBase
    {
        protected IGraphicsControl _view;

        protected OpInputGrControlKeysBase(ICommand requestor, IGraphicsControl grControl)
            : base(requestor)
        {
            _view = grControl;
        }

        protected IGraphicsControl View { get { return _view; } }

        protected override void OnAttach()
        {
            // The same null check in OnDetach keeps unsubscribing matched with subscribing.
            if (_view != null)
            {
                _view.on_KeyDown += _OnKeyDown;
                _view.on_KeyUp += _OnKeyUp;
                //call KeyDown events for pressed keys
                KeyboardUtils.GetPressedKeys().
                    Where(k => k != Keys.Cancel).
                    ForEach(k => OnKeyDown(this, new FKeyEventArg(k)));
            }
            base.OnAttach();
        }

        protected override void OnDetach()
        {
            if (_view != null)
            {
                _view.on_KeyDown -= _OnKeyDown;
                _view.on_KeyUp -= _OnKeyUp;
            }
            base.OnDetach();
        }

        #region Intercepted Events

        /// <summary>
        /// Replayed held keys call OnKeyDown directly, so they skip this logging and have no
        /// KeyEventArgs to mark handled.
        /// </summary>
        private void _OnKeyDown(object sender, KeyEventArgs e)
        {
            LogKeyEvent("Down", e);
            // The key is marked handled only when the override reports OK, so unprocessed
            // keys still reach the view.
            if (OnKeyDown(sender, new FKeyEventArg(e)) == EventResult.OK)
            {
                e.Handled = true;
            }
        }

        private void _OnKeyUp(object sender, KeyEventArgs e)
        {
            LogKeyEvent("Up", e);
            // Same rule as key down: Handled is set only for an OK result.
            if (OnKeyUp(sender, new FKeyEventArg(e)) == EventResult.OK)
            {
                e.Handled = true;
            }
        }

        private void LogKeyEvent(string direction, KeyEventArgs e)
        {
            BaseOperator.LogVerbose("Key{0} {1} in {2}".FormatMe(direction, e.KeyCode, GetType().Name));
        }

        #endregion

        /// <summary>
        /// By default every key is reported NOT_HANDLED; an override returns OK to have the event
        /// marked handled.
        /// </summary>
        protected virtual EventResult OnKeyDown(object sender, FKeyEventArg E)
        {
            return EventResult.NOT_HANDLED;
        }

        protected virtual EventResult OnKeyUp(object sender, FKeyEventArg E)
        {
            return EventResult.NOT_HANDLED;
        }
    }
}
