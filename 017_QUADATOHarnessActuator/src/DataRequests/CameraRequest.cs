/*
 * Asks a recordable command's user for a camera value by offering one camera operator in the
 * command's graphics view. If the requesting command is not a graphics command, no operator is
 * produced and the request has no way to receive input.
 */
#region Using directives

using System.Collections.Generic;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.Interfaces;

#endregion Using directives

namespace QUADATO.Harness.Actuator.DataRequests
{
    public class CameraRequest : BaseWithCameraRequest<CameraBase>
    {
        readonly bool _perpetual;

        public CameraRequest(IRecordableCommand requestor, 
            DataRequest<CameraBase>.InputHandler callback, DataRequest<CameraBase>.InputHandler immediateCallback = null) : 
            base(requestor, "Camera", callback, immediateCallback)
        {
            // Supplying an immediate callback is the only way to set the perpetual flag, which is
            // passed straight to the camera operator.
            _perpetual = immediateCallback != null;
        }


        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            var cmd = Requestor as IRecordableGraphicsCommand;
            if (cmd != null)
            {
                yield return new OpInputCamera(Requestor, cmd.View, _perpetual) { HandleCamera = HandleCamera, OrbitOnShift = OrbitOnShift };
            }
        }
    }
}
