/*
 * Runs an interactive grid drawing in three stages, using typed values that are handed to an
 * Op2DDrawGrid operator. Execute makes a new operator, gives it the current row and column counts
 * and subscribes the base command's handlers to its events. CreateExposedActionList picks the
 * input controls for the current Stage. Stage 0 asks for the first corner as x/y. Stage 1 asks for
 * the second corner as x/y or as distance/angle, depending on _EnterType. Stage 2 asks for the two
 * counts and a distance. ActOK_Execute converts the text for the current stage and passes the
 * result to the operator. Apply only updates the counts.
 */
using System.Windows.Forms;

using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    public class Cmd2DDrawGrid : Base2DDrawCommand
	{
		/// <summary>
		/// Created once in SetUpActions and handed out stage by stage. The distance label and text
		/// box serve both stage 1 angular entry and stage 2, so their text is reset for each.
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
		private Action _actbtnapply;
		private Action _actlblcount1;
		private Action _actlblcount2;
		private Action _acttxtcount1;
		private Action _acttxtcount2;

		/// <summary>
		/// Last values converted from the text boxes, updated by ref in the Convert calls. They
		/// also seed the text boxes when SetUpActions creates them.
		/// </summary>
		private float _xval;
		private float _yval;
		private float _dval;
		private float _aval;

		/// <summary>
		/// Both counts start at 5. They survive repeated Execute calls on the same instance, but
		/// Clone starts a new command back at 5.
		/// </summary>
		private int _count1 = 5;
		private int _count2 = 5;

        public Cmd2DDrawGrid(Graphics.GraphicsControls.IGraphicsControl GraphicsControl, IRenderable Parent)
            : base(GraphicsControl, Parent) { }

		public override void Execute()
		{
			base.Execute();

			// A fresh operator on each Execute. The counts must be set here, before any stage,
			// because stage 2 is the only place the user can change them.
			_OpDraw = new Op2DDrawGrid(_graphicsControl, _parentNode);
			((Op2DDrawGrid)_OpDraw).SetDefaultCounts(_count1, _count2);
			UpdateOpColorFromBackground(_OpDraw);

			// These handlers belong to the base command, which reacts to the operator's object
			// creation, stage end and break.
			_OpDraw.ObjectCreated += Cmd2DCommand_ObjectCreated;
			_OpDraw.StageFinished += Cmd2DCommand_StepFinished;
			_OpDraw.OperatorBreak += Cmd2DCommand_KillMe;
		}

		#region Overrides

		public override object Clone()
		{
			return new Cmd2DDrawGrid(_graphicsControl, _parentNode);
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
							// Relabels the shared distance label so that angular entry shows the
							// Length text rather than whatever text was set earlier.
							_actlbldistance.Text = Singleton<LRS>.Instance["Commands", "Length", "Length"];
							break;
					}
					break;

				case 2:
					// Stage 2 exposes two confirmations. Apply changes only the counts, and OK
					// changes the counts and sets the last apex.
					AddCountsAction(res, _actlblcount1, _acttxtcount1, _actlblcount2, _acttxtcount2, _actbtnapply);
					AddDistanceAction(res, _actlbldistance, _acttxtdistance, _actbtnok);
					_actlbldistance.Text = Singleton<LRS>.Instance["Commands", "Length", "Length"];
					break;
			}
			return res;
		}

		protected override void SetUpActions()
		{
			CreatePolarAngularSwitch(ref _actbtnpolar, ref _actbtnangular);
			CreatePolarActions(ref _actlblx, ref _acttxtx, ref _actlbly, ref _acttxty, _xval, _yval);
			CreateAngularActions(ref _actlbldistance, ref _acttxtdistance, ref _actlblangle, ref _acttxtangle, _dval, _aval);
			CreateConfirmButton(ref _actbtnok);
			CreateCountsAction(ref _actlblcount1, ref _acttxtcount1, ref _actlblcount2, ref _acttxtcount2, _count1, _count2);
			CreateApplyButton(ref _actbtnapply);

			base.SetUpActions();
		}

		protected override string LrsKeyBase => "csdGrating";

		/// <summary>
		/// The text handlers only run the base conversion helpers on the edited box. Values reach
		/// the operator only through OK or Apply.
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
					// The && short-circuits, so conversion is skipped when no operator exists, and
					// nothing is sent if conversion fails. The operator receives _EnterPoint
					// rather than _xval/_yval.
					if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
					{
						((Op2DDrawGrid)_OpDraw).SetApex1(_EnterPoint);
					}
					break;

				case 1:
					switch (_EnterType)
					{
						case PointEnterTypes.Polar:
							if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
							{
								((Op2DDrawGrid)_OpDraw).SetApex2(_EnterPoint);
							}
							break;
						case PointEnterTypes.Angular:
							// Angular entry uses the distance and angle boxes, but the operator
							// again receives _EnterPoint.
							if (_OpDraw != null && ConvertFromAngular(_acttxtdistance, _acttxtangle, ref _dval, ref _aval))
							{
								((Op2DDrawGrid)_OpDraw).SetApex2(_EnterPoint);
							}
							break;
					}
					break;

				case 2:
					// Both conversions must succeed. The counts are sent before the apex distance,
					// so the grid is finished with the counts shown in the boxes.
					if (_OpDraw != null && ConvertFromCount(_acttxtcount1, _acttxtcount2, ref _count1, ref _count2) && ConvertFromDistance(_acttxtdistance, ref _dval))
					{
						((Op2DDrawGrid)_OpDraw).SetCounts(_count1, _count2);
						((Op2DDrawGrid)_OpDraw).SetApex3(_dval);
					}
					break;
			}
		}

		/// <summary>
		/// Lets the user try other counts during stage 2 without confirming the distance.
		/// </summary>
		protected override void ActBtnApply_Execute(object sender, System.EventArgs e)
		{
			if (_OpDraw != null && ConvertFromCount(_acttxtcount1, _acttxtcount2, ref _count1, ref _count2))
			{
				((Op2DDrawGrid)_OpDraw).SetCounts(_count1, _count2);
			}
		}
	}
}
