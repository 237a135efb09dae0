/*
 * Drives an interactive two-point line draw through Op2DDrawLine. Execute creates the operator and
 * routes its created, stage-finished and break events to the base command's handlers. The first
 * point is always typed into the Polar fields (X and Y). For the second point the panel adds a
 * Polar/Angular switch, so it can also be typed as distance and angle. The OK handler converts
 * whichever fields are showing and passes _EnterPoint to the operator as the start or end point.
 * CreateLineDynamic skips the panel and feeds both points directly.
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
   public class Cmd2DDrawLine : Base2DDrawCommand
   {
      /// <summary>
      /// Panel actions: labels, text boxes, the OK button and the Polar/Angular switch.
      /// SetUpActions assigns each one through ref, and CreateExposedActionList picks which of them
      /// to show.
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
      private Action _actbtnpolar;
      private Action _actbtnangular;
      /// <summary>
      /// Last values converted from the text boxes; ActOK_Execute updates them through ref, and
      /// SetUpActions seeds the text boxes with them.
      /// </summary>
      private float  _xval;
      private float  _yval;
      private float  _dval;
      private float  _aval;

      public Cmd2DDrawLine(IGraphicsControl GraphicsControl, IRenderable Parent)
         : base(GraphicsControl, Parent)
      {
      }

      public override void Execute()
      {
         // _OpDraw is assigned only here. Before Execute runs, the OK handler's null checks and
         // the null-conditional dynamic calls turn every use of it into a no-op.
         base.Execute();
         _OpDraw = new Op2DDrawLine(_graphicsControl, _parentNode);
         UpdateOpColorFromBackground(_OpDraw);
         _OpDraw.ObjectCreated     += Cmd2DCommand_ObjectCreated;
         _OpDraw.StageFinished     += Cmd2DCommand_StepFinished;
         _OpDraw.OperatorBreak     += Cmd2DCommand_KillMe;
      }

      /// <summary>
      /// Builds a fresh command on the same control and parent. The entered values and the operator
      /// are not carried over, because the constructor takes only these two arguments.
      /// </summary>
      public override object Clone()
      {
         return new Cmd2DDrawLine(_graphicsControl, _parentNode);
      }

      /// <summary>
      /// Passes the start point and then the end point, in that order. If _OpDraw is not an
      /// Op2DDrawLine, for example before Execute, both calls do nothing.
      /// </summary>
      public void CreateLineDynamic(Point3 point1, Point3 point2)
      {
         (_OpDraw as Op2DDrawLine)?.NextStepDynamic(point1);
         (_OpDraw as Op2DDrawLine)?.NextStepDynamic(point2);
      }

      /// <summary>
      /// At stage 0 (the start point) only the X/Y fields are shown. Later stages add the switch
      /// and show the field pair that matches _EnterType.
      /// </summary>
      protected override List<ActionControlBase> CreateExposedActionList()
      {
         var ret = new List<ActionControlBase>();
         if (Stage == 0)
         {
            AddPolarActions(ret, _actlblx ,_acttxtx, _actlbly, _acttxty, _actbtnok);
         }
         else
         {
            AddPolarAngularSwitchActions(ret, _actbtnpolar, _actbtnangular);
            switch (_EnterType)
            {
               case PointEnterTypes.Polar:
                  AddPolarActions(ret, _actlblx , _acttxtx, _actlbly, _acttxty, _actbtnok);
                  break;
               case PointEnterTypes.Angular:
                  AddAngularActions(ret, _actlbldistance , _acttxtdistance, _actlblangle, _acttxtangle, _actbtnok);
                  // In angular mode the distance label is given the localized "Length" text.
                  _actlbldistance.Text = Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Commands", "Length", "Length"];
                  break;
            }
         }
         return ret;
      }

      protected override void SetUpActions()
      {
         // The text boxes are seeded from the stored floats, and every field is assigned before
         // base.SetUpActions is called.
         CreatePolarAngularSwitch(ref _actbtnpolar, ref _actbtnangular);
         CreatePolarActions(ref _actlblx , ref _acttxtx , ref _actlbly, ref _acttxty, _xval, _yval);
         CreateAngularActions(ref _actlbldistance , ref _acttxtdistance , ref _actlblangle , ref _acttxtangle, _dval, _aval);
         CreateConfirmButton(ref _actbtnok);
         base.SetUpActions();
      }

      protected override string LrsKeyBase
      {
         get { return "csdLine"; }
      }

      /// <summary>
      /// X, Y and distance text are checked with the distance conversion; only the angle field,
      /// further down, uses the angle conversion.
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
      /// The operator receives _EnterPoint only when the conversion succeeds, so bad input changes
      /// nothing. Stage 0 sets the start point. Stage 1 sets the end point from the X/Y or the
      /// distance/angle fields, according to _EnterType. Any higher stage matches no case, and OK
      /// does nothing.
      /// </summary>
      protected override void ActOK_Execute(object sender, EventArgs e)
      {
         switch (Stage)
         {
            case 0:
               if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
               {
                  ((Op2DDrawLine)_OpDraw).SetStartPoint(_EnterPoint);
               }
               break;
            case 1:
               switch (_EnterType)
               {
                  case PointEnterTypes.Polar:  
                     if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
                     {
                        ((Op2DDrawLine)_OpDraw).SetEndPoint(_EnterPoint);
                     }
                     break;
                  case PointEnterTypes.Angular:
                     if (_OpDraw != null && ConvertFromAngular(_acttxtdistance, _acttxtangle, ref _dval, ref _aval))
                     {
                        ((Op2DDrawLine)_OpDraw).SetEndPoint(_EnterPoint);
                     }
                     break;
               }
               break;
         }
      }
   }
}
