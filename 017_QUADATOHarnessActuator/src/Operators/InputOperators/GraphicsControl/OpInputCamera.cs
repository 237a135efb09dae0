/*
 * Reports the graphics view's current camera as an input value. On attach it sends one camera
 * snapshot, as a continuous value when the perpetual flag is set and otherwise as a confirmed
 * value. After that it sends a continuous value ahead of each orbit, pan, zoom-to-point and
 * alternative zoom step handled by the base camera control.
 */
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl
{
    public class OpInputCamera : OpInputGrControlCam
    {
        private readonly bool _perpetual;

        public OpInputCamera(ICommand requestor, IGraphicsControl grControl, bool perpetual = false)
            : base(requestor, grControl)
        {
            _perpetual = perpetual;
        }

        protected override void OnAttach()
        {
            base.OnAttach();
            // In perpetual mode the camera at attach time is streamed like any later change;
            // otherwise it becomes the confirmed result at once.
            if (_perpetual)
            {
                RaiseContinuousValue(GetCameraInput());
            }
            else
            {
                RaiseValueConfirmed(GetCameraInput());
            }
        }

        private Input GetCameraInput()
        {
            // A fresh CameraBase is set from View.Camera, and that CameraBase, not the view's own
            // camera object, is what ConvertInput receives.
            var cam = new CameraBase();
            cam.Set(View.Camera);
            return ConvertInput(cam);
        }

        protected override bool OnOrbit()
        {
            // The value is raised before the base handler runs.
            RaiseContinuousValue(GetCameraInput());
            // The base is always called, and the || true makes this override report the step as
            // handled even when the base returns false.
            return base.OnOrbit() || true;
        }

        protected override bool OnPan()
        {
            RaiseContinuousValue(GetCameraInput());
            return base.OnPan() || true;
        }

        protected override bool OnZoomToPoint()
        {
            RaiseContinuousValue(GetCameraInput());
            return base.OnZoomToPoint() || true;
        }

        protected override void OnAlternativeZoom()
        {
            RaiseContinuousValue(GetCameraInput());
            base.OnAlternativeZoom();
        }
    }
}
