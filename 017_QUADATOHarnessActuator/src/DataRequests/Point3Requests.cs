/*
 * Defines two requests for a point. Each offers a typed-entry operator on the command panel and a
 * pick operator in the requesting command's graphics view. WithCommandPanel and
 * WithGraphicsControl decide which operators appear, and the view operator also needs the
 * requestor to be a graphics command. Point2Request turns ClipToXY on and disables orbit, while
 * Point3Request leaves those settings alone and also validates the value.
 */
#region Using directives
using System.Collections.Generic;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Interfaces;
#endregion Using directives

namespace QUADATO.Harness.Actuator.DataRequests
{
    public class Point2Request : BaseWithCameraRequest<Point3>
    {
        public Point2Request(IRecordableCommand requestor, string name,
            DataRequest<Point3>.InputHandler callback, DataRequest<Point3>.InputHandler immediateCallback = null) :
            base(requestor, name, callback, immediateCallback)
        {
            WithCommandPanel = true;
            WithGraphicsControl = true;
            IsOrbitEnabled = false;
            // Orbit is disabled, yet OrbitOnShift is turned on alongside XY clipping.
            ClipToXY = OrbitOnShift = true;
        }


        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            var cmdGraph = Requestor as IRecordableGraphicsCommand;

            // Unlike Point3Request, the panel operator is passed false regardless of ClipToXY.
            if (WithCommandPanel)
                yield return new Operators.InputOperators.ActionPanel.OpInputPoint3(Requestor, false);

            if (WithGraphicsControl && cmdGraph != null)
                yield return new Operators.InputOperators.GraphicsControl.OpInputPoint3(cmdGraph, cmdGraph.View, true, ClipToXY) { HandleCamera = HandleCamera, OrbitOnShift = OrbitOnShift, IsOrbitEnabled = IsOrbitEnabled};
        }
    }


    public class Point3Request : BaseWithCameraRequest<Point3>
    {

        /// <summary>
        /// The setter is protected, so only subclasses can switch the view operator into
        /// drag-and-drop mode.
        /// </summary>
        public bool DragAndDrop { get; protected set;  }


        public Point3Request(IRecordableCommand requestor, string name, 
            DataRequest<Point3>.InputHandler callback, DataRequest<Point3>.InputHandler immediateCallback = null) : 
            base(requestor, name, callback, immediateCallback)
        {
            WithCommandPanel = true;
            WithGraphicsControl = true;
        }


        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            var cmdGraph = Requestor as IRecordableGraphicsCommand;

            // The panel flag is the inverse of ClipToXY: with ClipToXY on, the panel operator gets
            // false.
            if (WithCommandPanel)
                yield return new Operators.InputOperators.ActionPanel.OpInputPoint3(Requestor, !ClipToXY);
            
            if (WithGraphicsControl && cmdGraph != null)
                yield return new Operators.InputOperators.GraphicsControl.OpInputPoint3(cmdGraph, cmdGraph.View, true, ClipToXY) { DragAndDropMode = DragAndDrop, HandleCamera = HandleCamera, OrbitOnShift = OrbitOnShift };
        }


        /// <summary>
        /// Only Point3 values whose IsValid is true are accepted; null and every other type are
        /// rejected.
        /// </summary>
        public override bool IsValueAcceptable(object input)
        {
            if (input is Point3)
            {
                var p = (Point3)input;
                return p.IsValid();
            }
            return false;
        }       
    }
}
