/*
 * Recordable command, recorded as "setCam", that applies one camera value to a view's camera. It
 * asks for that value through a single camera data request whose callback sets and updates the
 * camera and then finishes the command.
 */
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.Actuator.Commands.Common
{
    [CommandRecord("setCam")]
    public class CmdSetCameraR : Actuator.Commands.BaseCommands.BaseRecordableCommandGraph
    {
        public CmdSetCameraR()
        {
            // Marked as a slave command that can be neither repeated nor aborted.
            _repeatable = false;
            _abortable = false;
            IsSlaveCommand = true;
        }

        public CmdSetCameraR(IGraphicsControl view)
            : base(view)
        {
            _repeatable = false;
            _abortable = false;
            IsSlaveCommand = true;
        }

        public CmdSetCameraR(IGraphicsControl view, ViewMode mode)
            : this(view)
        {
            // Prepares the camera input from the standard view mode, based on the view's current
            // camera, or on null when there is no view.
            PreparedInputs = new System.Collections.Generic.List<Input> { CameraInput.FromStdView(mode, view?.Camera) };
        }

        protected override System.Collections.Generic.IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new CameraRequest(this, SetCamera);
        }

        protected override BaseRecordableCommand CreateClone()
        {
            // The clone is built from the view alone; prepared inputs are not copied.
            return new CmdSetCameraR(View);
        }

        private void SetCamera(CameraBase input)
        {
            if (View == null)
            {
                // Without a view the failure is reported and the command is not finished.
                RedPillMod.Fail("CmdSetCameraR: Cannot set Camera - no View");
                return;
            }

            View.Camera.Set(input);
            View.Camera.Update(false, true);
            Finish();
        }
    }
}
