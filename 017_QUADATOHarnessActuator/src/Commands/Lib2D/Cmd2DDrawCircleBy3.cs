/*
 * Guides the user through drawing a circle from three keyed-in points. Execute creates an
 * Op2DDrawCircleBy3 operator and routes its result, stage-completion and cancel events back to the
 * base command's handlers. Each OK press converts the X/Y text fields and passes _EnterPoint to
 * the operator according to Stage: stage 0 sets the start point, stage 1 the end point and stage 2
 * the middle point. All three stages use the same coordinate fields and confirm button.
 * CreateCircleDynamic bypasses the text fields and feeds three points to the operator directly.
 */
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using System;
using System.Collections.Generic;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    /// <summary>
    /// Eingabe dreier Punkte um einen Kreis zu generieren
    /// </summary>
    public class Cmd2DDrawCircleBy3 : Base2DDrawCommand
    {
        /// <summary>
        /// Label and text actions for X and Y, plus the confirm button. They are assigned by
        /// reference in SetUpActions and reused at every stage.
        /// </summary>
        Action _actlblx;
        Action _actlbly;
        Action _acttxtx;
        Action _acttxty;
        Action _actbtnok;

        /// <summary>
        /// The last converted coordinates. ConvertFromPolar writes them through ref.
        /// CreatePolarActions receives them by value, so it only sees the values present when
        /// SetUpActions runs.
        /// </summary>
        float _xval, _yval;

        public Cmd2DDrawCircleBy3(IGraphicsControl GraphicsControl, IRenderable Parent) : base(GraphicsControl, Parent) { }


        public override void Execute()
        {
            // The base step runs before the operator exists. The three subscriptions connect the
            // new operator's events to the base command.
            base.Execute();

            _OpDraw = new Op2DDrawCircleBy3(_graphicsControl, _parentNode);
            UpdateOpColorFromBackground(_OpDraw);
            _OpDraw.ObjectCreated += Cmd2DCommand_ObjectCreated;
            _OpDraw.StageFinished += Cmd2DCommand_StepFinished;
            _OpDraw.OperatorBreak += Cmd2DCommand_KillMe;
        }

        public override object Clone()
        {
            // Returns a new command on the same graphics control and parent. No operator, stage or
            // entered coordinates are carried over.
            return new Cmd2DDrawCircleBy3(_graphicsControl, _parentNode);
        }

        /// <summary>
        /// Each call uses as and ?., so if the operator has not been created or is of another type,
        /// the points are skipped without error. The points go in argument order, matching the
        /// start, end and middle order of the stages.
        /// </summary>
        public void CreateCircleDynamic(MathLib.Point3 point1, MathLib.Point3 point2, MathLib.Point3 point3)
        {
            (_OpDraw as Op2DDrawCircleBy3)?.NextStepDynamic(point1);
            (_OpDraw as Op2DDrawCircleBy3)?.NextStepDynamic(point2);
            (_OpDraw as Op2DDrawCircleBy3)?.NextStepDynamic(point3);
        }

        protected override string LrsKeyBase => "csdCircle3";

        /// <summary>
        /// The list is the same at every stage, because every point is entered through the same X/Y
        /// fields.
        /// </summary>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            var exposedActionList = new List<ActionControlBase>();
            AddPolarActions(exposedActionList, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
            return exposedActionList;
        }

        protected override void SetUpActions()
        {
            CreatePolarActions(
                ref _actlblx, ref _acttxtx, ref _actlbly, ref _acttxty,
                _xval, _yval);

            CreateConfirmButton(ref _actbtnok);

            base.SetUpActions();
        }

        /// <summary>
        /// Edits in the X field are checked with the distance conversion, and the Y handler below
        /// does the same.
        /// </summary>
        protected override void ActTxtX_Execute(object sender, EventArgs e)
        {
            TryConvertToDistance(_acttxtx);
        }

        protected override void ActTxtY_Execute(object sender, EventArgs e)
        {
            TryConvertToDistance(_acttxty);
        }

        protected override void ActOK_Execute(object sender, EventArgs e)
        {
            // Each case acts only when an operator exists and ConvertFromPolar returns true.
            // Otherwise nothing reaches the operator. Any Stage value other than 0, 1 or 2 is
            // ignored.
            switch (Stage)
            {
                case 0:
                    if (_OpDraw != null)
                        if (ConvertFromPolar(_acttxtx, _acttxty,
                            ref _xval, ref _yval))
                        {
                            ((Op2DDrawCircleBy3)_OpDraw).SetStartPoint(_EnterPoint);
                        }
                    break;
                // The second point entered becomes the end point, so the middle point is not
                // supplied until stage 2.
                case 1:
                    if (_OpDraw != null)
                        if (ConvertFromPolar(_acttxtx, _acttxty,
                            ref _xval, ref _yval))
                        {
                            ((Op2DDrawCircleBy3)_OpDraw).SetEndPoint(_EnterPoint);
                        }
                    break;
                case 2:
                    if (_OpDraw != null)
                        if (ConvertFromPolar(_acttxtx, _acttxty,
                            ref _xval, ref _yval))
                        {
                            ((Op2DDrawCircleBy3)_OpDraw).SetMiddlePoint(_EnterPoint);
                        }

                    break;
            }
        }
    }
}
