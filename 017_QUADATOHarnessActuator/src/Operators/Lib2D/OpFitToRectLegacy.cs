/*
 * Fits the view to the rectangle the user dragged, then notifies listeners through Finished.
 */
using System;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    /// <summary>
    ///   Interactively fits (= pan and zoom) the current view to the selected rectangle.
    /// </summary>
    public class OpFitToRectLegacy : OpDrawRectLegacy
    {
        public event EventHandler Finished;

        public OpFitToRectLegacy(IGraphicsControl view)
            : base(view) {}

        public override string GetName()
        {
            return "OpFitToRect";
        }

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs e)
        {
            // The base handler runs first, and only after it returns is WinRect read.
            base.OnLMouseUp(sender, e);

            // An empty rectangle leaves the view unchanged, and in that case Finished is not
            // raised.
            if (!WinRect.IsEmpty())
            {
                _View.Fit(WinRect);
                _View.Render();

                if (Finished != null)
                {
                    Finished(this, EventArgs.Empty);
                }
            }

            return EventResult.OK;
        }
    }
}
