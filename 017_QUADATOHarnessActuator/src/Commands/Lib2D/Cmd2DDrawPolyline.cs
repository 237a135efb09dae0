/*
 * Builds a polyline point by point through Op2DDrawPolyline. Execute creates the operator and
 * hooks its created, stage-finished and break events to the base command's handlers. The first
 * point is typed as X/Y. Later points can be typed as X/Y or as distance/angle, chosen with the
 * Polar/Angular switch. Each OK that converts cleanly adds _EnterPoint as a control point. Finish,
 * enabled once _Step exceeds 1, tells the operator to complete the polyline. CreatePolylineDynamic
 * feeds a list of points and then ends the input.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
   public class Cmd2DDrawPolyline : Base2DDrawCommand
   {
      /// <summary>
      /// Panel actions: labels, text boxes, OK, Finish and the Polar/Angular switch, each assigned
      /// by ref in SetUpActions.
      /// </summary>
      private Action _actlblx;
      private Action _actlbly;
      private Action _actlbldistance;
      private Action _actlblangle;
      private Action _acttxtx;
      private Action _acttxty;
      private Action _acttxtdistance;
      private Action _acttxtangle;
      private Action _actbtnok;
      private Action _actbtnfinish;
      private Action _actbtnpolar;
      private Action _actbtnangular;
      /// <summary>
      /// Last converted inputs; ActOK_Execute writes them through ref, and SetUpActions puts them
      /// back into the text boxes.
      /// </summary>
      private float  _xval;
      private float  _yval;
      private float  _dval;
      private float  _aval;

      public Cmd2DDrawPolyline(IGraphicsControl GraphicsControl, IRenderable Parent)
         : base(GraphicsControl, Parent)
      {
      }

      public override void Execute()
      {
         base.Execute();
         // _OpDraw exists only from here on; before that, the OK and Finish handlers see null and
         // do nothing.
         _OpDraw = new Op2DDrawPolyline(_graphicsControl, _parentNode);
         UpdateOpColorFromBackground(_OpDraw);
         _OpDraw.ObjectCreated     += Cmd2DCommand_ObjectCreated;
         _OpDraw.StageFinished     += Cmd2DCommand_StepFinished;
         _OpDraw.OperatorBreak     += Cmd2DCommand_KillMe;
      }

      /// <summary>
      /// Returns a new command bound to the same control and parent; no entered values or operator
      /// state are copied.
      /// </summary>
      public override object Clone()
      {
         return new Cmd2DDrawPolyline(_graphicsControl, _parentNode);
      }

      /// <summary>
      /// Positions are passed one by one in list order, and LastStepDynamic follows even for an
      /// empty list. If _OpDraw is not an Op2DDrawPolyline, the calls do nothing.
      /// </summary>
      public void CreatePolylineDynamic(List<Point3> positions)
      {
         foreach (var position in positions)
         {
            (_OpDraw as Op2DDrawPolyline)?.NextStepDynamic(position);
         }
         (_OpDraw as Op2DDrawPolyline)?.LastStepDynamic();
      }

      /// <summary>
      /// Stage 0 shows only X/Y fields. Later stages add the switch, the pair for _EnterType and
      /// Finish.
      /// </summary>
      protected override List<ActionControlBase> CreateExposedActionList()
      {
         var ret = new List<ActionControlBase>();
         if (Stage == 0)
         {
            AddPolarActions(ret , _actlblx , _acttxtx, _actlbly, _acttxty, _actbtnok);
         }
         else
         {
            AddPolarAngularSwitchActions(ret, _actbtnpolar, _actbtnangular);
            switch (_EnterType)
            {
               case PointEnterTypes.Polar:
                  AddPolarActions(ret , _actlblx , _acttxtx, _actlbly, _acttxty, _actbtnok);
                  break;
               case PointEnterTypes.Angular:
                  AddAngularActions(ret , _actlbldistance , _acttxtdistance, _actlblangle, _acttxtangle, _actbtnok);
                  // The distance label gets the localized "Length" text while angular entry is
                  // active.
                  _actlbldistance.Text = Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Commands", "Length", "Length"];
                  break;
            }
            AddFinishAction(ret , _actbtnfinish);
            // Finish is enabled from _Step 2 on; at _Step 1 it stays disabled.
            _actbtnfinish.Enabled = (_Step > 1);
         }
         return ret;
      }

      protected override void SetUpActions()
      {
         // The fields are assigned by ref and the text boxes are seeded from the stored floats
         // before base.SetUpActions runs.
         CreatePolarAngularSwitch(ref _actbtnpolar, ref _actbtnangular);
         CreatePolarActions(ref _actlblx , ref _acttxtx , ref _actlbly, ref _acttxty, _xval, _yval);
         CreateAngularActions(ref _actlbldistance , ref _acttxtdistance , ref _actlblangle , ref _acttxtangle, _dval, _aval);
         CreateConfirmButton(ref _actbtnok);
         CreateFinishButton(ref _actbtnfinish);
         base.SetUpActions();
      }

      protected override string LrsKeyBase
      {
         get { return "csdPolyline"; }
      }

      /// <summary>
      /// Coordinates and distance are validated as distances; the angle field alone uses the angle
      /// conversion.
      /// </summary>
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
         TryConvertToAngle(_acttxtangle);
      }

      /// <summary>
      /// Stage 0 converts X/Y, and every later stage converts the pair selected by _EnterType.
      /// SetControlPoint is called only on a successful conversion, so invalid text adds no point.
      /// </summary>
      protected override void ActOK_Execute(object sender, EventArgs e)
      {
         switch (Stage)
         {
            case 0:
               if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
               {
                  ((Op2DDrawPolyline)_OpDraw).SetControlPoint(_EnterPoint);
               }
               break;
            default:
               switch (_EnterType)
               {
                  case PointEnterTypes.Polar:
                     if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
                     {
                        ((Op2DDrawPolyline)_OpDraw).SetControlPoint(_EnterPoint);
                     }
                     break;
                  case PointEnterTypes.Angular:
                     if (_OpDraw != null && ConvertFromAngular(_acttxtdistance, _acttxtangle, ref _dval, ref _aval))
                     {
                        ((Op2DDrawPolyline)_OpDraw).SetControlPoint(_EnterPoint);
                     }
                     break;
               }
               break;
         }
      }

      /// <summary>
      /// The polyline is completed only if an operator has been created.
      /// </summary>
      protected override void ActFinish_Execute(object sender, EventArgs e)
      {
         if (_OpDraw != null)
         {
            ((Op2DDrawPolyline) _OpDraw).FinishPolyline();
         }
      }
   }
}
