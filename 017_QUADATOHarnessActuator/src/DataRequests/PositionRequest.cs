/*
 * Requests a position as a Matrix4, offering a command-panel entry operator and, when the
 * requestor is a graphics command, a view operator. Both are enabled by default, and the panel
 * operator receives the inverse of ClipToXY.
 */
#region Using directives

using System.Collections.Generic;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Interfaces;

#endregion Using directives

namespace QUADATO.Harness.Actuator.DataRequests
{
    public class PositionRequest : BaseWithCameraRequest<Matrix4>
    {
        public PositionRequest(IRecordableCommand requestor, string name,
            DataRequest<Matrix4>.InputHandler callback, DataRequest<Matrix4>.InputHandler immediateCallback = null) :
            base(requestor, name, callback, immediateCallback)
        {
            WithCommandPanel = true;
            WithGraphicsControl = true;
        }


        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            var cmdGraph = Requestor as IRecordableGraphicsCommand;

            if (WithCommandPanel)
                yield return new Operators.InputOperators.ActionPanel.OpInputPosition(Requestor, !ClipToXY);

            // IsOrbitEnabled is not passed here, unlike in Point2Request's view operator.
            if (WithGraphicsControl && cmdGraph != null)
                yield return new Operators.InputOperators.GraphicsControl.OpInputPosition(cmdGraph, cmdGraph.View, true, ClipToXY) { HandleCamera = HandleCamera, OrbitOnShift = OrbitOnShift };
        }


        /// <summary>
        /// Only Matrix4 values whose IsValid is true are accepted; null and other types are
        /// rejected.
        /// </summary>
        public override bool IsValueAcceptable(object input)
        {
            return input is Matrix4 ? ((Matrix4)input).IsValid() : false;
        }       
    }
}
