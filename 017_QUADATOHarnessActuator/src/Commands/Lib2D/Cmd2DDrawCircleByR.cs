/*
 * Lets the user draw a circle from a centre and a radius. Execute creates an Op2DDrawCircleByR
 * operator and links its events to the base command's handlers. OK presses forward input to the
 * operator by Stage: stage 0 takes the centre as X/Y coordinates, and stage 1 takes the radius as
 * a single distance value. SetUpActions creates both control sets at the start.
 * CreateExposedActionList then decides which set is listed for the current stage.
 * CreateCircleDynamic feeds two points straight to the operator without text input.
 */
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.LrsSystem;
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
    /// Eingabe des Kreismittelpunktes in kartesischen Koordinaten.
    /// Eingabe des Kreisradius über die Tastatur.
    /// </summary>
    public class Cmd2DDrawCircleByR : Base2DDrawCommand
    {
        /// <summary>
        /// Coordinate controls used at stage 0, distance controls used at stage 1, and one confirm
        /// button shared by both.
        /// </summary>
        Action _actlblx;
        Action _actlbly;
        Action _actlbldistance;
        Action _acttxtx;
        Action _acttxty;
        Action _acttxtdistance;
        Action _actbtnok;

        /// <summary>
        /// The last converted X, Y and radius. The conversion helpers write them through ref. The
        /// Create calls in SetUpActions receive them by value as starting values.
        /// </summary>
        float _xval, _yval, _dval;

        public Cmd2DDrawCircleByR(IGraphicsControl GraphicsControl, IRenderable Parent) : base(GraphicsControl, Parent) { }


        public override void Execute()
        {
            base.Execute();

            // The subscriptions carry the operator's result, stage completion and cancellation
            // back to the base command.
            _OpDraw = new Op2DDrawCircleByR(_graphicsControl, _parentNode);
            UpdateOpColorFromBackground(_OpDraw);
            _OpDraw.ObjectCreated += Cmd2DCommand_ObjectCreated;
            _OpDraw.StageFinished += Cmd2DCommand_StepFinished;
            _OpDraw.OperatorBreak += Cmd2DCommand_KillMe;
        }

        public override object Clone()
        {
            // Only the graphics control and parent are passed on. The clone starts without an
            // operator or entered values.
            return new Cmd2DDrawCircleByR(_graphicsControl, _parentNode);
        }

        /// <summary>
        /// Both points are skipped if the operator is missing or of another type. They are fed in
        /// order, one per stage.
        /// </summary>
        public void CreateCircleDynamic(MathLib.Point3 point1, MathLib.Point3 point2)
        {
            (_OpDraw as Op2DDrawCircleByR)?.NextStepDynamic(point1);
            (_OpDraw as Op2DDrawCircleByR)?.NextStepDynamic(point2);
        }

        protected override string LrsKeyBase => "csdCircleR";

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            var exposedActionList = new List<ActionControlBase>();

            // Any stage other than 0 or 1 returns an empty list, so no input controls are exposed.
            switch (Stage)
            {
                case 0:
                    AddPolarActions(exposedActionList, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
                    break;
                case 1:
                    AddDistanceAction(exposedActionList, _actlbldistance, _acttxtdistance, _actbtnok);
                    // The distance label gets the LRS Radius text each time stage 1 is listed.
                    // This requires _actlbldistance to have been assigned by SetUpActions first.
                    _actlbldistance.Text = LRS.Instance["Commands", "Radius", "Radius"];
                    break;
            }

            return exposedActionList;
        }

        protected override void SetUpActions()
        {
            CreatePolarActions(
                ref _actlblx, ref _acttxtx, 
                ref _actlbly, ref _acttxty, _xval, _yval);

            CreateConfirmButton(ref _actbtnok);
            
            CreateDistanceAction(
                ref _actlbldistance, ref _acttxtdistance, _dval);

            base.SetUpActions();
        }

        protected override void ActTxtX_Execute(object sender, EventArgs e)
        {
            TryConvertToDistance(_acttxtx);
        }

        protected override void ActTxtY_Execute(object sender, EventArgs e)
        {
            TryConvertToDistance(_acttxty);
        }

        /// <summary>
        /// Radius text is validated with the same distance conversion as the coordinate fields.
        /// </summary>
        protected override void ActTxtDistance_Execute(object sender, EventArgs e)
        {
            TryConvertToDistance(_acttxtdistance);
        }

        protected override void ActOK_Execute(object sender, EventArgs e)
        {
            // A case does nothing unless an operator exists and its conversion succeeds. Other
            // Stage values are ignored.
            switch (Stage)
            {
                case 0:
                    if (_OpDraw != null)
                        if (ConvertFromPolar(_acttxtx, _acttxty,
                            ref _xval, ref _yval))
                        {
                            ((Op2DDrawCircleByR)_OpDraw).SetCenter(_EnterPoint);
                        }
                    break;
                // Stage 1 passes the converted number itself, not a point. For example, if the
                // field converts to 25, SetRadius receives 25.
                case 1:
                    if (_OpDraw != null)
                        if (ConvertFromDistance(_acttxtdistance,
                            ref _dval))
                        {
                            ((Op2DDrawCircleByR)_OpDraw).SetRadius(_dval);
                        }
                    break;
            }
        }
    }
}
