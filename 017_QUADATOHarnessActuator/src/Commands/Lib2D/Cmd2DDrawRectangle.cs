/*
 * Runs an interactive rectangle drawing in three stages, using typed values that are handed to an
 * Op2DDrawRectangle operator. Execute makes the operator and subscribes the base command's
 * handlers to its object-created, stage-finished and break events. CreateExposedActionList shows
 * x/y input in stage 0. In stage 1 it shows x/y or distance/angle input for the second apex,
 * following _EnterType. In stage 2 it shows a single distance for the third apex. ActOK_Execute
 * converts the text for the current stage and calls the matching SetApex method.
 * CreateRectangleDynamic lets code drive the same three steps with points directly.
 */
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    public class Cmd2DDrawRectangle : Base2DDrawCommand
	{
		/// <summary>
		/// Created in SetUpActions and reused in every stage. The distance pair serves stage 1
		/// angular entry and stage 2.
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
		/// Last converted values, written by ref in the Convert calls. They also seed the text
		/// boxes in SetUpActions.
		/// </summary>
		private float _xval;
		private float _yval;
		private float _dval;
		private float _aval;

        public Cmd2DDrawRectangle(Graphics.GraphicsControls.IGraphicsControl GraphicsControl, IRenderable Parent)
            : base(GraphicsControl, Parent) { }

		public override void Execute()
		{
			base.Execute();

			// A new operator on each Execute. Its color is matched to the background before the
			// events are wired.
			_OpDraw = new Op2DDrawRectangle(_graphicsControl, _parentNode);
			UpdateOpColorFromBackground(_OpDraw);

			_OpDraw.ObjectCreated += Cmd2DCommand_ObjectCreated;
			_OpDraw.StageFinished += Cmd2DCommand_StepFinished;
			_OpDraw.OperatorBreak += Cmd2DCommand_KillMe;
		}

		#region Overrides

		public override object Clone()
		{
			return new Cmd2DDrawRectangle(_graphicsControl, _parentNode);
		}

		/// <summary>
		/// Feeds three points to the operator, one step each, in order. The as-casts with ?. make
		/// this do nothing when Execute has not created an Op2DDrawRectangle yet.
		/// </summary>
		public void CreateRectangleDynamic(Point3 point1, Point3 point2, Point3 point3)
		{
			(_OpDraw as Op2DDrawRectangle)?.NextStepDynamic(point1);
			(_OpDraw as Op2DDrawRectangle)?.NextStepDynamic(point2);
			(_OpDraw as Op2DDrawRectangle)?.NextStepDynamic(point3);

		}
		#endregion

		protected override System.Collections.Generic.List<ActionControlBase> CreateExposedActionList()
		{
			var res = new System.Collections.Generic.List<ActionControlBase>();

			// Any Stage other than 0 to 2 gives an empty list.
			switch (Stage)
			{
				case 0:
					AddPolarActions(res, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
					break;

				case 1:
					AddPolarAngularSwitchActions(res, _actbtnpolar, _actbtnangular);
					switch (_EnterType)
					{
						case PointEnterTypes.Polar:
							AddPolarActions(res, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
							break;
						case PointEnterTypes.Angular:
							AddAngularActions(res, _actlbldistance, _acttxtdistance, _actlblangle, _acttxtangle, _actbtnok);
							// The shared distance label is relabelled to the Length text whenever
							// it is shown.
							_actlbldistance.Text = Singleton<LRS>.Instance["Commands", "Length", "Length"];
							break;
					}
					break;

				case 2:
					AddDistanceAction(res, _actlbldistance, _acttxtdistance, _actbtnok);
					_actlbldistance.Text = Singleton<LRS>.Instance["Commands", "Length", "Length"];
					break;
			}
			return res;
		}

		/// <summary>
		/// All action fields must exist before CreateExposedActionList hands them out. The base
		/// setup runs after them.
		/// </summary>
		protected override void SetUpActions()
		{
			CreatePolarAngularSwitch(ref _actbtnpolar, ref _actbtnangular);
			CreatePolarActions(ref _actlblx, ref _acttxtx, ref _actlbly, ref _acttxty, _xval, _yval);
			CreateAngularActions(ref _actlbldistance, ref _acttxtdistance, ref _actlblangle, ref _acttxtangle, _dval, _aval);
			CreateConfirmButton(ref _actbtnok);

			base.SetUpActions();
		}

		protected override string LrsKeyBase => "csdRectangle";

		/// <summary>
		/// The text handlers only run the base conversion helpers on the edited box. The operator
		/// is updated only on OK.
		/// </summary>
		protected override void ActTxtX_Execute(object sender, System.EventArgs e)
		{
			TryConvertToDistance(_acttxtx);
		}

		protected override void ActTxtY_Execute(object sender, System.EventArgs e)
		{
			TryConvertToDistance(_acttxty);
		}

		protected override void ActTxtDistance_Execute(object sender, System.EventArgs e)
		{
			TryConvertToDistance(_acttxtdistance);
		}

		protected override void ActTxtAngle_Execute(object sender, System.EventArgs e)
		{
			TryConvertToAngle(_acttxtangle);
		}

		protected override void ActOK_Execute(object sender, System.EventArgs e)
		{
			switch (Stage)
			{
				case 0:
					// The && short-circuits, so nothing is converted or sent without an operator,
					// and nothing is sent after a failed conversion. The converted point reaches
					// the operator as _EnterPoint.
					if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
					{
						((Op2DDrawRectangle)_OpDraw).SetApex1(_EnterPoint);
					}
					break;

				case 1:
					switch (_EnterType)
					{
						case PointEnterTypes.Polar:
							if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
							{
								((Op2DDrawRectangle)_OpDraw).SetApex2(_EnterPoint);
							}
							break;
						case PointEnterTypes.Angular:
							// Angular entry converts distance and angle, but the operator again
							// receives _EnterPoint.
							if (_OpDraw != null && ConvertFromAngular(_acttxtdistance, _acttxtangle, ref _dval, ref _aval))
							{
								((Op2DDrawRectangle)_OpDraw).SetApex2(_EnterPoint);
							}
							break;
					}
					break;

				case 2:
					// The third stage sends only a distance, not a point.
					if (_OpDraw != null && ConvertFromDistance(_acttxtdistance, ref _dval))
					{
						((Op2DDrawRectangle)_OpDraw).SetApex3(_dval);
					}
					break;
			}
		}
	}
}
