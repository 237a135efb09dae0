/*
 * Reports the mouse location as a translation transform. The base's optionally XY-clipped,
 * grid-snapped world location becomes a Matrix4 translation wrapped in TransformationInput.
 */
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl
{
    public class OpInputPosition : OpInputPositionBase
    {

        public OpInputPosition(ICommand requestor, IGraphicsControl grControl, bool sendMouseMove, bool cliptoXY = false)
            : base(requestor, grControl, sendMouseMove, cliptoXY)
        {
        }

        protected override Input GetMouseInput(FMouseEventArgs e)
        {
            // For example a location of (10, 20, 0) yields a matrix translating by (10, 20, 0).
            return new TransformationInput(MathLib.Matrix4.FromTranslation(GetMouseWorldLoc(e)));
        }


    }
}
