/*
 * Places a single point through Op2DDrawPoint. The operator gets a default size of 0.25 at Execute
 * and is hooked only to the created and break events, not to the stage-finished event. The panel
 * always shows the X/Y fields with OK. A successful conversion sends _EnterPoint to SetPoint, and
 * CreatePointDynamic places a point without the panel.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
   public class Cmd2DDrawPoint : Base2DDrawCommand
   {
      private Action _actlblx;
      private Action _actlbly;
      private Action _acttxtx;
      private Action _acttxty;
      private Action _actbtnok;
      private float _xval;
      private float _yval;
      /// <summary>
      /// Default size handed to the operator through SetDefaults when Execute creates it.
      /// </summary>
      private float _pointSize = 0.25f;

      public Cmd2DDrawPoint(IGraphicsControl GraphicsControl, IRenderable Parent)
         : base(GraphicsControl, Parent)
      {
      }

      public override void Execute()
      {
         base.Execute();
         _OpDraw = new Op2DDrawPoint(_graphicsControl, _parentNode);
         ((Op2DDrawPoint)_OpDraw).SetDefaults(_pointSize);
         UpdateOpColorFromBackground(_OpDraw);
         _OpDraw.ObjectCreated     += Cmd2DCommand_ObjectCreated;
         _OpDraw.OperatorBreak     += Cmd2DCommand_KillMe;
      }

      public override object Clone()
      {
         return new Cmd2DDrawPoint(_graphicsControl, _parentNode);
      }

      /// <summary>
      /// There is only one entry mode, so the list is the same at every stage.
      /// </summary>
      protected override List<ActionControlBase> CreateExposedActionList()
      {
         var ret = new List<ActionControlBase>();
         AddPolarActions(ret , _actlblx , _acttxtx, _actlbly  , _acttxty   , _actbtnok);
         return ret;
      }

      protected override void SetUpActions()
      {
         CreatePolarActions(ref _actlblx , ref _acttxtx , ref _actlbly, ref _acttxty, _xval, _yval);
         CreateConfirmButton(ref _actbtnok);
         base.SetUpActions();
      }

      protected override string LrsKeyBase
      {
         get { return "csdPoint"; }
      }

      /// <summary>
      /// Unlike the other handlers, this cast has no null check, so Execute must have run first or
      /// the call fails.
      /// </summary>
      public void CreatePointDynamic(Point3 position)
      {
         ((Op2DDrawPoint)_OpDraw).NextStepDynamic(position);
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
      /// The point is set only when both X and Y convert successfully.
      /// </summary>
      protected override void ActOK_Execute(object sender, EventArgs e)
      {
         if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
         {
            ((Op2DDrawPoint)_OpDraw).SetPoint(_EnterPoint);
         }
      }
   }
}
