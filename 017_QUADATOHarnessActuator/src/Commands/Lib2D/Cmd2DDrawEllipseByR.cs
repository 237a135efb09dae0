/*
 * Guides the drawing of an ellipse from a centre, a major-axis point and a minor-axis length.
 * Execute creates an Op2DDrawEllipseByR operator and links its events to the base command's
 * handlers. On OK, stage 0 passes the centre from the X/Y fields. Stage 1 passes the major-axis
 * point, entered as X/Y or as distance plus angle depending on _EnterType. Stage 2 passes the
 * minor length as a number. The distance label and text field serve both the major entry and the
 * minor entry, so CreateExposedActionList retitles the label for each. CreateEllipseDynamic
 * supplies three points directly.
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
    /// Eingabe des Ellipsenmittelpunktes, der großen und der kleinen Achse in kartesischen Koordinaten
    /// </summary>
    public class Cmd2DDrawEllipseByR : Base2DDrawCommand
    {
        /// <summary>
        /// Coordinate, distance and angle controls, the confirm button, and two switch buttons that
        /// choose polar or angular entry at stage 1.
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
        /// _dval is shared: the stage 1 angular conversion and the stage 2 minor conversion both
        /// write it by ref, and only the stage 2 value reaches SetMinor.
        /// </summary>
        float _xval, _yval, _dval, _aval;

        public Cmd2DDrawEllipseByR(IGraphicsControl GraphicsControl, IRenderable Parent) : base(GraphicsControl, Parent) { }


        public override void Execute()
        {
            base.Execute();

            // The subscriptions connect the operator's result, stage completion and break events
            // to the base command.
            _OpDraw = new Op2DDrawEllipseByR(_graphicsControl, _parentNode);
            UpdateOpColorFromBackground(_OpDraw);
            _OpDraw.ObjectCreated += Cmd2DCommand_ObjectCreated;
            _OpDraw.StageFinished += Cmd2DCommand_StepFinished;
            _OpDraw.OperatorBreak += Cmd2DCommand_KillMe;
        }

        public override object Clone()
        {
            // Only the graphics control and parent carry over. The copy has no operator, stage or
            // values.
            return new Cmd2DDrawEllipseByR(_graphicsControl, _parentNode);
        }

        /// <summary>
        /// The ?. calls skip the points when there is no operator of this type. Otherwise the
        /// points are fed in order, one per step.
        /// </summary>
        public void CreateEllipseDynamic(MathLib.Point3 point1, MathLib.Point3 point2, MathLib.Point3 point3)
        {
            (_OpDraw as Op2DDrawEllipseByR)?.NextStepDynamic(point1);
            (_OpDraw as Op2DDrawEllipseByR)?.NextStepDynamic(point2);
            (_OpDraw as Op2DDrawEllipseByR)?.NextStepDynamic(point3);
        }

        protected override string LrsKeyBase => "csdEllipseR";

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            var exposedActionList = new List<ActionControlBase>();

            // Stage values outside 0 to 2 return an empty list.
            switch (Stage)
            {
                case 0:
                    AddPolarActions(exposedActionList, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
                    break;
                case 1:
                    // The switch buttons come first, followed by the input set for the current
                    // _EnterType. An unmatched _EnterType leaves only the switches.
                    AddPolarAngularSwitchActions(exposedActionList, _actbtnpolar, _actbtnangular);

                    switch (_EnterType)
                    {
                        case PointEnterTypes.Polar:
                            AddPolarActions(exposedActionList, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
                            break;
                        case PointEnterTypes.Angular:
                            AddAngularActions(exposedActionList, _actlbldistance, _acttxtdistance, _actlblangle,
                                _acttxtangle, _actbtnok);
                            // The distance field here gives the major-axis length, so the label
                            // gets the LRS Major text. This requires SetUpActions to have assigned
                            // the label.
                            _actlbldistance.Text = LRS.Instance["Commands", "Major", "Major"];
                            break;
                    }
                    
                    break;
                case 2:
                    AddDistanceAction(exposedActionList, _actlbldistance, _acttxtdistance, _actbtnok);
                    // The same label is reset to the LRS Minor text because stage 1 in angular
                    // mode may have set it to Major.
                    _actlbldistance.Text = LRS.Instance["Commands", "Minor", "Minor"];
                    break;
            }

            return exposedActionList;
        }

        protected override void SetUpActions()
        {
            // Every control set is created here regardless of stage. Later changes only alter
            // which actions are listed.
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

        protected override void ActTxtDistance_Execute(object sender, EventArgs e)
        {
            TryConvertToDistance(_acttxtdistance);
        }

        protected override void ActTxtAngle_Execute(object sender, EventArgs e)
        {
            // Angle text uses the angle conversion. The coordinate and distance fields use the
            // distance conversion.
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
                            ((Op2DDrawEllipseByR)_OpDraw).SetCenter(_EnterPoint);
                        }
                    break;
                case 1:

                    // Both branches pass _EnterPoint to SetMajor. In angular mode, _dval and _aval
                    // are only handed to the conversion by ref and are not sent to the operator.
                    // An unmatched _EnterType forwards nothing.
                    switch (_EnterType)
                    {
                        case PointEnterTypes.Polar:
                            if (_OpDraw != null)
                                if (ConvertFromPolar(_acttxtx, _acttxty,
                                    ref _xval, ref _yval))
                                {
                                    ((Op2DDrawEllipseByR)_OpDraw).SetMajor(_EnterPoint);
                                }
                            break;
                        case PointEnterTypes.Angular:
                            if (_OpDraw != null)
                                if (ConvertFromAngular(_acttxtdistance, _acttxtangle,
                                    ref _dval, ref _aval))
                                {
                                    ((Op2DDrawEllipseByR)_OpDraw).SetMajor(_EnterPoint);
                                }
                            break;
                    }
                    break;
                // The minor axis is forwarded as a number, and only when an operator exists and
                // the distance converts.
                case 2:
                    if (_OpDraw != null)
                        if (ConvertFromDistance(_acttxtdistance,
                            ref _dval))
                        {
                            ((Op2DDrawEllipseByR)_OpDraw).SetMinor(_dval);
                        }
                    break;
            }
        }


    }
}
