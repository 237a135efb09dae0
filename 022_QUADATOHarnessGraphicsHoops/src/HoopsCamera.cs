/*
 * Applies camera navigation to the camera of the segment found through the graphics control's
 * camera node. Orbit, Roll, Dolly, ZoomIn and ZoomOut change that segment camera and then have the
 * control set up the camera and raise its camera-changed notification. Synchronize pushes this
 * object's position, target, up vector, width and height into the segment camera without raising
 * the notification. Clone copies those same five values into a new camera.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Hoops;
using System;
using MathLibPoint3d = QUADATO.Harness.MathLib.Point3;
using MathLibVector3 = QUADATO.Harness.MathLib.Vector3;

namespace QUADATO.Harness.Graphics.Hoops
{
    using _Camera = QUADATO.Harness.Hoops.Segment._Camera;

    [Serializable]
    [SerializedClass("hoopscam")]
    public class HoopsCamera : Camera
    {
        public HoopsCamera() : base()
        {
        }

        public HoopsCamera(IGraphicsControl gc) : base(gc)
        {
        }

        public override void Orbit(float theta, float psi)
        {
            // A new Segment wrapper is built on each call from the camera node's id, so it holds
            // no state between operations.
            var _segment = new Segment(_gc.CameraNode.GS_ID);
            _segment.Camera.Orbit(theta, psi);
            _gc.SetUpCamera();
            _gc.OnCameraChanged();
        }

        public override void Roll(float theta)
        {
            var _segment = new Segment(_gc.CameraNode.GS_ID);
            _segment.Camera.Roll(theta);
            _gc.SetUpCamera();
            _gc.OnCameraChanged();
        }

        public override void Dolly(MathLibVector3 offset)
        {
            var _segment = new Segment(_gc.CameraNode.GS_ID);
            _segment.Camera.Dolly(offset.X, offset.Y, offset.Z);
            _gc.SetUpCamera();
            _gc.OnCameraChanged();
        }

        public override void ZoomIn()
        {
            // The target is projected to pixel coordinates so that the zoom is centred on where
            // the target appears on screen.
            var ptTargetOnScreen = _gc.WorldToPixel(Target);
            var _segment = new Segment(_gc.CameraNode.GS_ID);
            _segment.Camera.ZoomTo(this.ZoomRatio, ptTargetOnScreen.X, ptTargetOnScreen.Y);
            _gc.SetUpCamera();
            _gc.OnCameraChanged();
        }

        public override void ZoomOut()
        {
            var ptTargetOnScreen = _gc.WorldToPixel(Target);
            var _segment = new Segment(_gc.CameraNode.GS_ID);
            // ZoomOut passes the reciprocal of ZoomRatio, for example 0.5 when the ratio is 2, so
            // the zoom-in and zoom-out factors multiply to 1.
            _segment.Camera.ZoomTo(1.0 / this.ZoomRatio, ptTargetOnScreen.X, ptTargetOnScreen.Y);
            _gc.SetUpCamera();
            _gc.OnCameraChanged();
        }

        public override void Synchronize()
        {
            // Unlike the navigation methods, this method neither calls SetUpCamera nor raises the
            // camera-changed notification.
            var _segment = new Segment(_gc.CameraNode.GS_ID);
            var camera = _segment.Camera;
            camera.Position = this.Position;
            camera.Target = this.Target;
            camera.Up = this.Up;
            camera.Width = this.Width;
            camera.Height = this.Height;
        }

        public override CameraBase Clone()
        {
            // The clone is built with the parameterless constructor, so no graphics control is
            // passed to it, and it copies only these five values.
            var ret = new HoopsCamera()
            {
                Position = Position,
                Up = Up,
                Target = Target,
                Width = Width,
                Height = Height,
            };
            return ret;
        }
    }
}
