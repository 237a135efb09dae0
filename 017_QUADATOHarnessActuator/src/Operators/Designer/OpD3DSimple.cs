/*
 * Minimal designer operator that highlights under the cursor on every mouse move and button
 * release. It then republishes those events as MouseClick_L, MouseClick_R and MouseMove.
 * Highlighting can be switched off through HighlightOnMouseEvent. Derived operators can override
 * HighlightOnMouse or the Raise methods to change either step, and every handler returns
 * NOT_HANDLED.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore;
using System;


namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class OpD3DSimple : BaseOccOperator
    {
        public OpD3DSimple(FlexDesigner wsp) : base(wsp, true)
        {
        }

        #region Events

        public event EventHandler<FMouseEventArgs> MouseClick_L;

        public event EventHandler<FMouseEventArgs> MouseClick_R;

        public event EventHandler<FMouseEventArgs> MouseMove;

        #endregion

        /// <summary>
        /// Defaults to true; derived classes read the field directly to skip their own
        /// highlighting.
        /// </summary>
        protected bool _hlOnEvent = true;
        public bool HighlightOnMouseEvent
        {
            get { return _hlOnEvent; }
            set { _hlOnEvent = value; }
        }

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            // Highlighting runs before subscribers are notified, and the same order holds for the
            // right button and mouse move.
            this.HighlightOnMouse(E);
            RaiseLMouseUp(sender, E);
            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnRMouseUp(object sender, FMouseEventArgs E)
        {
            this.HighlightOnMouse(E);
            RaiseRMouseUp(sender, E);
            return EventResult.NOT_HANDLED;
        }

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            this.HighlightOnMouse(E);
            RaiseMouseMove(sender, E);
            return EventResult.NOT_HANDLED;
        }

        protected virtual void RaiseLMouseUp(object sender, FMouseEventArgs E)
        {
            if (this.MouseClick_L != null)
            {
                this.MouseClick_L(sender, E);
            }
        }

        protected virtual void RaiseRMouseUp(object sender, FMouseEventArgs E)
        {
            if (this.MouseClick_R != null)
            {
                this.MouseClick_R(sender, E);
            }
        }

        protected virtual void RaiseMouseMove(object sender, FMouseEventArgs E)
        {
            // Goes through MouseMoving because the MouseMove event can only be invoked from this
            // class, so overrides can still raise it by calling that method.
            this.MouseMoving(sender, E);
        }

        protected void MouseMoving(object sender, FMouseEventArgs E)
        {
            if (this.MouseMove != null)
            {
                this.MouseMove(sender, E);
            }
        }

        protected virtual void HighlightOnMouse(FMouseEventArgs E)
        {
            // When this is off, the events are still forwarded and only the view highlight update
            // is skipped.
            if (_hlOnEvent)
            {
                (_designer).CurrentView.HighLightByMouse(E.WindowLoc);
            }
        }

       
    }
}
