/*
 * Base for operators that turn left-mouse interaction in a graphics control into position inputs
 * built by the subclass's GetMouseInput. A left press arms a flag, and the next left release
 * raises a confirmed value. A release without a prior press confirms nothing. Mouse moves, with or
 * without the left button, raise continuous values only when the send-mouse-move flag is set.
 * GetMouseWorldLoc gives subclasses the world location, optionally forced onto the XY plane, and
 * snapped to the grid when the requesting command is organized by a FlexWorkdesk.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl
{
    public abstract class OpInputPositionBase : OpInputGrControlCam
    {
        private readonly bool _sendMMove;
        private readonly bool _clipToXY;

        protected OpInputPositionBase(ICommand requestor, IGraphicsControl grControl, bool sendMouseMove, bool cliptoXY)
            : base(requestor, grControl)
        {
            _sendMMove = sendMouseMove;
            _clipToXY = cliptoXY;
        }


        protected abstract Input GetMouseInput(FMouseEventArgs e);

        /// <summary>
        /// Set by a left press and cleared once the release confirms, so only a press followed by a
        /// release produces a confirmed value.
        /// </summary>
        private bool __lMousePressed;
        public override EventResult OnLMouseDown(object sender, FMouseEventArgs e)
        {
            __lMousePressed = true;
            return base.OnLMouseDown(sender, e);
        }
        public override EventResult OnLMouseUp(object sender, FMouseEventArgs e)
        {
            if (__lMousePressed)
            {
                RaiseValueConfirmed(GetMouseInput(e));
                __lMousePressed = false;
            }
            // OK is returned even without a prior press, so a stray release is still reported
            // handled.
            return EventResult.OK;
        }
        public override EventResult OnLMouseMove(object sender, FMouseEventArgs e)
        {
            return SendMove(e);
        }
        public override EventResult On_MouseMove(object sender, FMouseEventArgs e)
        {
            return SendMove(e);
        }

        private EventResult SendMove(FMouseEventArgs e)
        {
            if (_sendMMove)
            {
                RaiseContinuousValue(GetMouseInput(e));
            }
            return EventResult.OK;
        }

        private Point3 GridSize
        {
            get
            {
                // Only a recordable command whose organizer is a FlexWorkdesk supplies a grid
                // size; any other requestor gives zero, which turns snapping off.
                if (_requestor is IRecordableOccCommand recOccCmd)
                {
                    if (recOccCmd.Organizer is FlexWorkdesk fWork)
                    {
                        return fWork.GetGridSize(false);
                    }
                }
                return Point3.Zero;
            }
        }
        // the mouse location for edits etc
        protected Point3 GetMouseWorldLoc(FMouseEventArgs E)
        {
            Point3 mwl = E.WorldLoc;
            // assure clipping into XY plane
            if (_clipToXY)
            {
                // A valid ClipLoc is preferred; otherwise the world location is flattened by
                // zeroing z, so (3, 4, 5) becomes (3, 4, 0).
                if (E.ClipLoc.IsValid())
                {
                    mwl = E.ClipLoc;
                }
                else
                {
                    mwl = E.WorldLoc;
                    mwl.z = 0;
                }
            }

            // use grid for snapping
            Point3 gridSize = GridSize;
            // The grid size is tested as a whole, so snapping runs whenever it is not zero.
            if (!gridSize.IsZero())
            {
                return Math3D.AlignToGrid(mwl, gridSize);
            }
            return mwl;
        }
    }
}
