/*
 * Selects whatever lies in the rectangle the user dragged, once the left mouse button is released.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    /// <summary>
    ///   Interactively makes selection by the defined rectangle.
    /// </summary>
    public class OpSelectByRectLegacy : OpDrawRectLegacy
    {
        public OpSelectByRectLegacy(IGraphicsControl view)
            : base(view) {}

        public override string GetName()
        {
            return "OpSelectByRect";
        }

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs e)
        {
            base.OnLMouseUp(sender, e);

            // Unlike the fit operator, no emptiness check is made here; WinRect goes to
            // SelectByArea as it is.
            _View.SelectByArea(WinRect);

            return EventResult.OK;
        }
    }
}
