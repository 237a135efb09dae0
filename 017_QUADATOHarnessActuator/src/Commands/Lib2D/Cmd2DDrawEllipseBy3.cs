/*
 * Guides the drawing of an ellipse from two major-axis points and a minor-axis length. Execute
 * creates an Op2DDrawEllipseBy3 operator and routes its events to the base command's handlers. On
 * OK, stages 0 and 1 convert the X/Y fields and pass _EnterPoint as the first and second
 * major-axis point. Stage 2 converts the distance field and passes the number to SetMinor.
 * CreateExposedActionList lists the coordinate controls before stage 2 and the distance control
 * from stage 2 on. CreateEllipseDynamic feeds three points directly to the operator.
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
    /// Eingabe zweier Hauptachsenpunkte in kartesischen Koordinaten und der Nebenachse über die Tastatur.
    /// </summary>
    public class Cmd2DDrawEllipseBy3 : Base2DDrawCommand
    {
        /// <summary>
        /// Coordinate controls for the axis points, distance controls for the minor axis, and the
        /// confirm button used in both cases.
        /// </summary>
        Action _actlblx;
        Action _actlbly;
        Action _actlbldistance;
        Action _acttxtx;
        Action _acttxty;
        Action _acttxtdistance;
        Action _actbtnok;

        /// <summary>
        /// The last converted coordinates and minor length. The conversion helpers update them by
        /// ref. SetUpActions passes them by value as initial control values.
        /// </summary>
        float _xval, _yval, _dval;

        public Cmd2DDrawEllipseBy3(IGraphicsControl GraphicsControl, IRenderable Parent) : base(GraphicsControl, Parent) { }


        public override void Execute()
        {
            base.Execute();

            // The operator is created after the base step and subscribed to the base command's
            // handlers.
            _OpDraw = new Op2DDrawEllipseBy3(_graphicsControl, _parentNode);
            UpdateOpColorFromBackground(_OpDraw);
            _OpDraw.ObjectCreated += Cmd2DCommand_ObjectCreated;
            _OpDraw.StageFinished += Cmd2DCommand_StepFinished;
            _OpDraw.OperatorBreak += Cmd2DCommand_KillMe;
        }

        public override object Clone()
        {
            // The clone gets only the graphics control and parent, with no operator or entered
            // values.
            return new Cmd2DDrawEllipseBy3(_graphicsControl, _parentNode);
        }

        /// <summary>
        /// If the operator is missing or not an Op2DDrawEllipseBy3, the ?. calls skip all three
        /// points. Otherwise they go in argument order.
        /// </summary>
        public void CreateEllipseDynamic(MathLib.Point3 point1, MathLib.Point3 point2, MathLib.Point3 point3)
        {
            (_OpDraw as Op2DDrawEllipseBy3)?.NextStepDynamic(point1);
            (_OpDraw as Op2DDrawEllipseBy3)?.NextStepDynamic(point2);
            (_OpDraw as Op2DDrawEllipseBy3)?.NextStepDynamic(point3);
        }

        protected override string LrsKeyBase => "csdEllipse3";

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            var exposedActionList = new List<ActionControlBase>();

            // Stage < 2 covers both major-axis points. Stage 2 and any higher value get the
            // distance input.
            if (Stage < 2)
                AddPolarActions(exposedActionList, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
            else
                AddDistanceAction(exposedActionList, _actlbldistance, _acttxtdistance, _actbtnok);

            // The label is set on every call, even while the coordinate controls are listed. This
            // requires _actlbldistance to exist, so SetUpActions must run before the list is
            // built.
            _actlbldistance.Text = LRS.Instance["Commands", "Minor", "Minor"];

            return exposedActionList;
        }

        protected override void SetUpActions()
        {
            CreatePolarActions(
                ref _actlblx, ref _acttxtx, ref _actlbly, ref _acttxty,
                _xval, _yval);

            // The distance controls are created alongside the coordinate ones, so switching stages
            // only changes which actions are listed.
            CreateDistanceAction(
                ref _actlbldistance, ref _acttxtdistance, _dval);

            CreateConfirmButton(ref _actbtnok);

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

        protected override void ActTxtDistance_Execute(
            object sender, EventArgs e)
        {
            // Distance text is checked with the same conversion as the coordinate fields.
            TryConvertToDistance(_acttxtdistance);
        }

        protected override void ActOK_Execute(object sender, EventArgs e)
        {
            // A case forwards nothing unless an operator exists and its conversion succeeds. Stage
            // values above 2 are ignored.
            switch (Stage)
            {
                case 0:
                    if (_OpDraw != null)
                        if (ConvertFromPolar(_acttxtx, _acttxty,
                            ref _xval, ref _yval))
                        {
                            ((Op2DDrawEllipseBy3)_OpDraw).SetMajor1(_EnterPoint);
                        }
                    break;
                case 1:
                    if (_OpDraw != null)
                        if (ConvertFromPolar(_acttxtx, _acttxty,
                            ref _xval, ref _yval))
                        {
                            ((Op2DDrawEllipseBy3)_OpDraw).SetMajor2(_EnterPoint);
                        }
                    break;
                // The minor axis is given as a number. For example, a field that converts to 10
                // passes 10 to SetMinor.
                case 2:
                    if (_OpDraw != null)
                        if (ConvertFromDistance(_acttxtdistance,
                            ref _dval))
                        {
                            ((Op2DDrawEllipseBy3)_OpDraw).SetMinor(_dval);
                        }
                    break;
            }
        }
    }
}
