/*
 * Guides the drawing of a circular arc from a centre, a radius point and an angle. Execute creates
 * an Op2DDrawCircularArcByR operator and routes its events back into the base command. Each OK
 * press forwards the current Stage's input. Stage 0 takes the centre as X/Y. Stage 1 takes the
 * radius point either as X/Y or as distance plus angle, depending on _EnterType. Stage 2 takes a
 * single angle value. CreateExposedActionList lists the matching controls per stage, and only
 * stage 1 shows the polar/angular switch. Unlike the three-point commands, this class has no
 * method for dynamic point entry.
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
    /// Eingabe des Kreisbogenmittelpunktes, eines Radiuspunktes und eines Winkels in kartesischen Koordinaten. 
    /// </summary>
    public class Cmd2DDrawCircularArcByR : Base2DDrawCommand
    {
        /// <summary>
        /// Coordinate, distance and angle controls, the shared confirm button, and two switch
        /// buttons that select polar or angular entry at stage 1.
        /// </summary>
        Action _actlblx;
        Action _actlbly;
        Action _actlbldistance;
        Action _actlblangle;
        Action _acttxtx;
        Action _acttxty;
        Action _acttxtdistance;
        Action _acttxtangle;
        Action _actbtnok;
        Action _actbtnpolar;
        Action _actbtnangular;

        /// <summary>
        /// _aval is written both by the angular branch of stage 1 and by the angle conversion of
        /// stage 2, so stage 2 overwrites any value from stage 1.
        /// </summary>
        float _xval, _yval, _dval, _aval;

        public Cmd2DDrawCircularArcByR(IGraphicsControl GraphicsControl, IRenderable Parent) : base(GraphicsControl, Parent) { }


        public override void Execute()
        {
            base.Execute();

            // The subscriptions send operator results, stage completion and cancellation to the
            // base command's handlers.
            _OpDraw = new Op2DDrawCircularArcByR(_graphicsControl, _parentNode);
            UpdateOpColorFromBackground(_OpDraw);
            _OpDraw.ObjectCreated += Cmd2DCommand_ObjectCreated;
            _OpDraw.StageFinished += Cmd2DCommand_StepFinished;
            _OpDraw.OperatorBreak += Cmd2DCommand_KillMe;
        }

        public override object Clone()
        {
            // No stage, entry mode or values are copied, only the graphics control and parent.
            return new Cmd2DDrawCircularArcByR(_graphicsControl, _parentNode);
        }

        protected override string LrsKeyBase => "csdArcR";

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            var exposedActionList = new List<ActionControlBase>();

            // A Stage outside 0 to 2 yields an empty list.
            switch (Stage)
            {
                case 0:
                    AddPolarActions(exposedActionList, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
                    break;
                case 1:
                    // The two switch buttons are added ahead of whichever input set _EnterType
                    // selects. An _EnterType other than Polar or Angular leaves only the switch
                    // buttons.
                    AddPolarAngularSwitchActions(exposedActionList, _actbtnpolar, _actbtnangular);

                    switch (_EnterType)
                    {
                        case PointEnterTypes.Polar:
                            AddPolarActions(exposedActionList, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
                            break;
                        case PointEnterTypes.Angular:
                            AddAngularActions(exposedActionList, _actlbldistance, _acttxtdistance, _actlblangle,
                                _acttxtangle, _actbtnok);
                            // In angular mode the distance label is retitled with the LRS Radius
                            // text. This needs _actlbldistance to have been assigned in
                            // SetUpActions.
                            _actlbldistance.Text = LRS.Instance["Commands", "Radius", "Radius"];
                            break;
                    }
                    break;
                case 2:
                    // Stage 2 reuses the angle label and text field from the angular set, shown
                    // alone with the confirm button.
                    AddAngleAction(exposedActionList, _actlblangle, _acttxtangle, _actbtnok);
                    break;
            }
            return exposedActionList;
        }

        protected override void SetUpActions()
        {
            // All control sets are created here regardless of stage. Later stage or mode changes
            // only alter which existing actions are listed.
            CreatePolarAngularSwitch(
                ref _actbtnpolar, ref _actbtnangular);

            CreatePolarActions(
                ref _actlblx, ref _acttxtx, ref _actlbly, ref _acttxty,
                _xval, _yval);

            CreateAngularActions(
                ref _actlbldistance, ref _acttxtdistance, ref _actlblangle, ref _acttxtangle,
                _dval, _aval);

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
            TryConvertToDistance(_acttxtdistance);
        }

        protected override void ActTxtAngle_Execute(
            object sender, EventArgs e)
        {
            // Angle text uses the angle conversion, while the coordinate and distance fields use
            // the distance conversion.
            TryConvertToAngle(_acttxtangle);
        }

        protected override void ActOK_Execute(object sender, EventArgs e)
        {
            switch (Stage)
            {
                case 0:
                    if (_OpDraw != null)
                        if (ConvertFromPolar(_acttxtx, _acttxty,
                            ref _xval, ref _yval))
                        {
                            ((Op2DDrawCircularArcByR)_OpDraw).SetCenter(_EnterPoint);
                        }
                    break;
                case 1:

                    // Both branches pass _EnterPoint to SetDefRadius. The angular branch hands
                    // _dval and _aval by ref to ConvertFromAngular, but the operator receives the
                    // point, not those numbers. An unmatched _EnterType forwards nothing.
                    switch (_EnterType)
                    {
                        case PointEnterTypes.Polar:
                            if (_OpDraw != null)
                                if (ConvertFromPolar(_acttxtx, _acttxty,
                                    ref _xval, ref _yval))
                                {
                                    ((Op2DDrawCircularArcByR)_OpDraw).SetDefRadius(_EnterPoint);
                                }
                            break;
                        case PointEnterTypes.Angular:
                            if (_OpDraw != null)
                                if (ConvertFromAngular(_acttxtdistance, _acttxtangle,
                                    ref _dval, ref _aval))
                                {
                                    ((Op2DDrawCircularArcByR)_OpDraw).SetDefRadius(_EnterPoint);
                                }
                            break;
                    }

                    break;
                // Stage 2 forwards the converted angle as a number, and only when ConvertFromAngle
                // returns true.
                case 2:
                    if (_OpDraw != null)
                        if (ConvertFromAngle(_acttxtangle, ref _aval))
                        {
                            ((Op2DDrawCircularArcByR)_OpDraw).SetAngle(_aval);
                        }
                    break;
            }
        }
    }
}
