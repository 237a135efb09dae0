/*
 * Drives the drawing of a circular arc from three keyed-in points. Execute creates an
 * Op2DDrawCircularArcBy3 operator and subscribes the base command's handlers to its
 * object-created, stage-finished and break events. On each OK press the X/Y text is converted, and
 * _EnterPoint goes to the operator for the current Stage: start point at stage 0, end point at
 * stage 1, middle point at stage 2. One set of coordinate fields and one confirm button serve all
 * three stages. CreateArcDynamic supplies the three points programmatically instead.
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
    /// Eingabe dreier Koordinatenpunkte in kartesischen Koordinaten.
    /// </summary>
    public class Cmd2DDrawCircularArcBy3 : Base2DDrawCommand
    {
        /// <summary>
        /// Coordinate label and text actions plus the confirm button. SetUpActions fills them by
        /// reference, and every stage reuses them.
        /// </summary>
        Action _actlblx;
        Action _actlbly;
        Action _acttxtx;
        Action _acttxty;
        Action _actbtnok;

        /// <summary>
        /// Coordinates written back by ConvertFromPolar through ref. SetUpActions hands their
        /// current values to the controls by value.
        /// </summary>
        float _xval, _yval;

        public Cmd2DDrawCircularArcBy3(IGraphicsControl GraphicsControl, IRenderable Parent) : base(GraphicsControl, Parent) { }


        public override void Execute()
        {
            base.Execute();

            // Created after base.Execute, then wired to the base command's handlers.
            _OpDraw = new Op2DDrawCircularArcBy3(_graphicsControl, _parentNode);
            UpdateOpColorFromBackground(_OpDraw);
            _OpDraw.ObjectCreated += Cmd2DCommand_ObjectCreated;
            _OpDraw.StageFinished += Cmd2DCommand_StepFinished;
            _OpDraw.OperatorBreak += Cmd2DCommand_KillMe;
        }

        public override object Clone()
        {
            // The copy shares only the graphics control and parent. It has no operator and no
            // entered points.
            return new Cmd2DDrawCircularArcBy3(_graphicsControl, _parentNode);
        }

        /// <summary>
        /// The points reach the operator in the order start, end, middle only if the operator
        /// exists and has this type. Otherwise the ?. calls skip them.
        /// </summary>
        public void CreateArcDynamic(MathLib.Point3 point1, MathLib.Point3 point2, MathLib.Point3 point3)
        {
            (_OpDraw as Op2DDrawCircularArcBy3)?.NextStepDynamic(point1);
            (_OpDraw as Op2DDrawCircularArcBy3)?.NextStepDynamic(point2);
            (_OpDraw as Op2DDrawCircularArcBy3)?.NextStepDynamic(point3);
        }

        protected override string LrsKeyBase => "csdArc3";

        /// <summary>
        /// Each stage exposes the same coordinate fields and confirm button.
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
        /// The X field is checked with the distance conversion, like the Y field below.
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
            // Input is forwarded only when an operator exists and ConvertFromPolar returns true. A
            // failed conversion sends nothing. Stage values outside 0 to 2 fall through.
            switch (Stage)
            {
                case 0:
                    if (_OpDraw != null)
                        if (ConvertFromPolar(_acttxtx, _acttxty,
                            ref _xval, ref _yval))
                        {
                            ((Op2DDrawCircularArcBy3)_OpDraw).SetStartPoint(_EnterPoint);
                        }
                    break;
                // The end point is taken before the middle point, so the arc's end points are both
                // known when stage 2 arrives.
                case 1:
                    if (_OpDraw != null)
                        if (ConvertFromPolar(_acttxtx, _acttxty,
                            ref _xval, ref _yval))
                        {
                            ((Op2DDrawCircularArcBy3)_OpDraw).SetEndPoint(_EnterPoint);
                        }
                    break;
                case 2:
                    if (_OpDraw != null)
                        if (ConvertFromPolar(_acttxtx, _acttxty,
                            ref _xval, ref _yval))
                        {
                            ((Op2DDrawCircularArcBy3)_OpDraw).SetMiddlePoint(_EnterPoint);
                        }
                    break;
            }
        }
    }
}
