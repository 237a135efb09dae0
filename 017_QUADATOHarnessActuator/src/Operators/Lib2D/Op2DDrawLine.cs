/*
 * Builds a two-point line interactively. The first point, from a left click or SetStartPoint, adds
 * a start marker to the construction node and a zero-length line to the parent node. Mouse moves
 * then drag the line's end. The second point fixes the end, removes the marker and reports the
 * finished line. A counter of accepted points decides what each point does, and points after the
 * second fall through the switch and change nothing.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using System.Windows.Forms;
namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    public class Op2DDrawLine : Base2DDrawWithHelpers
    { 
        /// <summary>
        /// Number of points taken so far: 0 before any, 1 while the end is being dragged, and 2
        /// once the line is done.
        /// </summary>
        private int _stage = 0;
        private R2DKeyPoint _keypoint;
        private R2DLine _line;
        public Op2DDrawLine(IGraphicsControl View, IRenderable ParentNode) : base(View, ParentNode)
        {
        }
        public override string GetName()
        {
            return "Op2DDrawLine";
        }
        public override void Dispose()
        {
            // Removes the start marker if one was made, so closing the operator midway leaves no
            // helper in the construction node.
            if (_keypoint != null)
            {
                _ConstructNode.Remove(_keypoint);
            }
            _View.Render();
            _keypoint = null;
            _line = null;
            base.Dispose();
        }
        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            base.OnLMouseDown(sender, E);
            NextStep(E.ComputedWorldLoc);
            return EventResult.OK;
        }
        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            base.On_MouseMove(sender, E);
            InnerStep(E.ComputedWorldLoc);
            return EventResult.OK;
        }
        public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
        {
            // A right click is handled but does nothing, since a line is finished only by its
            // second point.
            return EventResult.OK;
        }
        public void SetStartPoint(Point3 StartPoint)
        {
            NextStep(StartPoint);
        }
        public void SetEndPoint(Point3 EndPoint)
        {
            NextStep(EndPoint);
        }
        public void NextStepDynamic(Point3 lp)
        {
            NextStep(lp);
        }
        private void NextStep(Point3 lp)
        {
            // The pre-increment sends the first point to case 1 and the second to case 2; any
            // later point matches no case.
            switch (++_stage)
            {
                case 1:
                    _keypoint = new R2DKeyPoint(lp, null);
                    // Both ends start at the first point, for example (2,3) to (2,3), so the line
                    // exists at once and mouse moves only need to move its end.
                    _line = new R2DLine(lp, lp, true);
                    _line.Color = Color;
                    _line.TreeNodeVisible = true;
                    _ConstructNode.Add(_keypoint);
                    // If the parent refuses the line, the operator is broken off and the drag
                    // stage gets no created object.
                    if (_ParentNode.Add(_line))
                    {
                        _CreatedObject = _line;
                        _View.Render();
                        RaiseStageFinished(1, lp);
                    }
                    else
                    {
                        RaiseOperatorBreak();
                    }
                    break;
                case 2:
                    _line.EndPoint = lp;
                    _ConstructNode.Remove(_keypoint);
                    _View.Render();
                    RaiseObjectCreated(_line);
                    break;
            }
        }
        private void InnerStep(Point3 lp)
        {
            // Only the drag stage moves the end: before the first point there is no line, and
            // after the second point the end is fixed.
            if (_stage == 1)
            {
                _line.EndPoint = lp;
                _View.Render();
            }
        }
    }
}
