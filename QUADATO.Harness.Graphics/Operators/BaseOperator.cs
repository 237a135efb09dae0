using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.Graphics.Operators
{
    /// <summary>
    /// An operator working in one graphics view: it gets the view's mouse events (left button
    /// down, move, up) until it is detached. The handlers of this base do nothing and report
    /// the event as not handled.
    /// </summary>
    public abstract class BaseOperator : IDisposable
    {
        protected IGraphicsControl _View;

        protected BaseOperator(IGraphicsControl view)
        {
            _View = view;
        }

        public IGraphicsControl View => _View;

        public bool IsAttached => _View != null;

        public abstract string GetName();

        public virtual EventResult OnLMouseDown(object sender, FMouseEventArgs e) => EventResult.NOT_HANDLED;

        public virtual EventResult OnLMouseMove(object sender, FMouseEventArgs e) => EventResult.NOT_HANDLED;

        public virtual EventResult OnLMouseUp(object sender, FMouseEventArgs e) => EventResult.NOT_HANDLED;

        /// <summary>Stops the operator working in its view.</summary>
        public void Detach() => _View = null;

        public virtual void Dispose() => Detach();

        public static void LogVerbose(string message) => Log.WriteVerbose("{0}", message);
    }
}
