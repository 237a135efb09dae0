/*
 * Supplies a position input from the mouse event's computed world location, passed straight to
 * ConvertInput, with mouse-move sending and XY clipping both turned off in the base constructor.
 */
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl
{
    public class OpInputCPathPosition : OpInputPositionBase
    {

        public OpInputCPathPosition(ICommand requestor, IGraphicsControl grControl)
            : base(requestor, grControl, false, false)
        {
        }

        protected override Input GetMouseInput(FMouseEventArgs e)
        {
            // GetMouseWorldLoc is not used here, so neither grid snapping nor XY clipping touches
            // this location.
            return ConvertInput(GetMousePosition(e));
        }

        private static Point3 GetMousePosition(FMouseEventArgs e)
        {
            return e.ComputedWorldLoc;
        }

    }
}
