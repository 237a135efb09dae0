/*
 * Runs an interactive move of a harness segment on the workdesk through an OpD3DMoveHarnessSegment
 * operator. It also exposes the workdesk's local radial grid (wedge count, circle distance or
 * circle count, and mode) as editable actions. Execute saves the grid visibility and passes an
 * already selected, acceptable occurrence to the operator as its anchor. OperatorStageFinished
 * reacts to operator stages by running the collected transforms through the invoker, hiding the
 * grid or finishing. Finish goes through Break, which restores the saved visibility, and each grid
 * edit writes to the grid and then calls UpdateGrid on the operator.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Workdesk.Support;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Operators.Workdesk;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.ProjectCore.Occurrences.HarnessPathGraph;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using System;
using QUADATO.Harness.MathLib;
using System.Collections.Generic;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Workdesk
{
	public class CmdD3DMoveHarnessSegment : CmdD3DBaseWithOpAction
	{
		#region Private fields

		/// <summary>
		/// Grid visibility as found when Execute runs; stage 20 hides the grid, and Break puts this
		/// value back.
		/// </summary>
		private bool _gridVisibility;
		private Action _actWedgeCntLbl;
		private Action _actWedgeCnt;
		private Action _actModeDist;
		private Action _actModeCount;
		private Action _actCircDistLbl;
		private Action _actCircDist;
		private Action _actCircCntLbl;
		private Action _actCircCnt;
		#endregion

		#region Constructors
		public CmdD3DMoveHarnessSegment(FlexWorkdesk wdsk) : base(wdsk)
		{
			_repeatable = false;
		}
		#endregion

		#region Private properties
		private OpD3DMoveHarnessSegment OperatorMoveSeg => _oper as OpD3DMoveHarnessSegment;
		/// <summary>
		/// Null when the workdesk has no local radial grid; the action setup, the exposed list and
		/// every handler check for this.
		/// </summary>
		private OccGridRadial Grid => Wdsk.WorkdeskData.LocalRadialGrid;
		#endregion

		#region Public methods
		public override void Execute()
		{
			base.Execute();
			RegisterSelectHighlight(CanSelectOcc, CanSelectOcc);
			_gridVisibility = Wdsk.GetGridVisibility();
			// A selection made before the command started is used as the anchor, but only when the
			// operator accepts it.
			if (CanSelectOcc(Wdsk.SelectSet.SelectedItem))
			{
				OperatorMoveSeg.SelectAnchorPoint(Wdsk.SelectSet.SelectedItem);
			}
			RenderControl();
		}

		public override void Finish()
		{
			// Finish does no work of its own. Moves reach the invoker at stage 10 as they happen,
			// so finishing only tears the command down, just as cancelling does.
			Break();
		}

		public override void Break()
		{
			UnregisterSelectHighlight();
			// Undoes the grid hiding from stage 20 by restoring the visibility saved in Execute.
			Wdsk.SetGridVisibility(_gridVisibility);
			base.Break();
		}
		#endregion

		#region Protected methods
		protected override CmdD3DBaseWithOp CloneCommand() => new CmdD3DMoveHarnessSegment(Wdsk);

		protected override Base3DOper CreateOperator() => new OpD3DMoveHarnessSegment(Wdsk);

		protected override bool CanSelectOcc(BaseOccurrence occ) => OperatorMoveSeg != null && OperatorMoveSeg.CanSelectOcc(occ);

		protected override void OperatorStageFinished(object sender, OpStageEventArgs e)
		{
			// In C#, the labels 010 and 020 are decimal literals (10 and 20), not octal ones.
			switch (e.StageID)
			{
				case 100:
					Finish();
					break;
				case 010:
					OperatorMoveSeg.BeginEdit();
					// The operator's AppliedTransforms run through the invoker between BeginEdit
					// and EndEdit, so the move is executed as a command rather than applied in
					// place.
					_invoker.ExecuteCommand(OperatorMoveSeg.AppliedTransforms);
					OperatorMoveSeg.EndEdit();
					RenderControl();
					break;
				case 020:
					Wdsk.SetGridVisibility(false);
					break;
				default:
					// Any other stage resets the command to stage 1 and clears the selection
					// without raising selection events.
					Stage = 1;
					ClearSSWithoutEvent();
					break;
			}
		}

		protected override string GetLrsKeyForDesc(int stage)
		{
			// For example, stage 2 gives the key "csdWdskMoveHseg2".
			return "csdWdskMoveHseg" + stage;
		}

		protected override void SetUpActions()
		{
			// Labels carry fixed "#"-prefixed text. The value actions are LRSable = false and get
			// their text from the grid in SetUpActions_AfterOrgSet. Each value and mode action is
			// wired to one of the handlers below.
			_actWedgeCntLbl = new Action
			{
				Name = "WedgeCntLbl",
				Text = "#Pie wedge count:"
			};
			_actionListProvider.AddAction(_actWedgeCntLbl);

			_actWedgeCnt = new Action
			{
				Name = "WedgeCnt",
				LRSable = false,
			};
			_actWedgeCnt.Execute += _actWedgeCnt_Execute;
			_actionListProvider.AddAction(_actWedgeCnt);

			_actCircDistLbl = new Action
			{
				Name = "CircDistLbl",
				Text = "#Circle distance:"
			};
			_actionListProvider.AddAction(_actCircDistLbl);

			_actCircDist = new Action
			{
				Name = "CircDist",
				LRSable = false,
			};
			_actCircDist.Execute += _actCircDist_Execute;
			_actionListProvider.AddAction(_actCircDist);

			_actCircCntLbl = new Action
			{
				Name = "CircCntLbl",
				Text = "#Circle count:"
			};
			_actionListProvider.AddAction(_actCircCntLbl);

			_actCircCnt = new Action
			{
				Name = "CircCnt",
				LRSable = false,
			};
			_actCircCnt.Execute += _actCircCnt_Execute;
			_actionListProvider.AddAction(_actCircCnt);

			_actModeDist = new Action
			{
				Name = "ModeDist",
				Text = "#Fixed circle distance",
			};
			_actModeDist.Execute += _actModeDist_Execute;
			_actionListProvider.AddAction(_actModeDist);

			_actModeCount = new Action
			{
				Name = "ModeCount",
				Text = "#Fixed circle count",
			};
			_actModeCount.Execute += _actModeCount_Execute;
			_actionListProvider.AddAction(_actModeCount);

			base.SetUpActions();
		}

		protected override void SetUpActions_AfterOrgSet()
		{
			// Grid comes from the workdesk, so it can only be read once the organizer is set. With
			// no grid, each box gets an empty string, and the circle distance is formatted as a
			// length through ConvertProp.
			_actWedgeCnt.Text = Grid?.WedgeCount.ToString() ?? "";
			_actCircDist.Text = Grid != null ? ConvertProp.GetStringFromLength(Grid.CircsDistance) : "";
			_actCircCnt.Text = Grid?.CircsCount.ToString() ?? "";
			base.SetUpActions_AfterOrgSet();
		}

		protected override List<ActionControlBase> CreateExposedActionList()
		{
			var acs = base.CreateExposedActionList();
			acs.Add(new ActionControlLabel(_actWedgeCntLbl, "aGridGroup", "wcl"));
			acs.Add(new ActionControlTextBox(_actWedgeCnt, "aGridGroup", "wc", TextBoxEvents.All));
			// modeDist is false when Grid is null, so in that case the fixed-count radio and the
			// circle-count box are shown.
			var modeDist = Grid?.Mode == WdskRadialGridMode.FixedDistance;
			acs.Add(new ActionControlRadio(_actModeDist, "aGridGroup", "mDist", modeDist));
			acs.Add(new ActionControlRadio(_actModeCount, "aGridGroup", "mCnt", !modeDist));
			// Only the box that matches the mode is exposed. That is why the mode handlers call
			// ReloadActions to rebuild the list, while the value handlers leave it unchanged.
			if (modeDist)
			{
				acs.Add(new ActionControlLabel(_actCircDistLbl, "aGridGroup", "cdl"));
				acs.Add(new ActionControlTextBox(_actCircDist, "aGridGroup", "cd", TextBoxEvents.All));
			}
			else
			{
				acs.Add(new ActionControlLabel(_actCircCntLbl, "aGridGroup", "ccl"));
				acs.Add(new ActionControlTextBox(_actCircCnt, "aGridGroup", "cc", TextBoxEvents.All));
			}
			return acs;
		}

		private void _actModeCount_Execute(object sender, EventArgs e)
		{
			if (Grid == null)
			{
				return;
			}
			Grid.Mode = WdskRadialGridMode.FixedCount;
			OperatorMoveSeg.UpdateGrid();
			ReloadActions();
		}

		private void _actModeDist_Execute(object sender, EventArgs e)
		{
			if (Grid == null)
			{
				return;
			}
			Grid.Mode = WdskRadialGridMode.FixedDistance;
			OperatorMoveSeg.UpdateGrid();
			ReloadActions();
		}

		private void _actCircCnt_Execute(object sender, EventArgs e)
		{
			if (Grid == null)
			{
				return;
			}
			Grid.CircsCount = ActHelper.ParseUpdateInt(_actCircCnt);
			OperatorMoveSeg.UpdateGrid();
		}

		private void _actCircDist_Execute(object sender, EventArgs e)
		{
			if (Grid == null)
			{
				return;
			}
			// The entered length is written into the existing CircsDistance object's NumVal; the
			// object itself is not replaced.
			Grid.CircsDistance.NumVal = ActHelper.ParseUpdateLength(_actCircDist, false);
			OperatorMoveSeg.UpdateGrid();
		}

		private void _actWedgeCnt_Execute(object sender, EventArgs e)
		{
			if (Grid == null)
			{
				return;
			}
			Grid.WedgeCount = ActHelper.ParseUpdateInt(_actWedgeCnt);
			OperatorMoveSeg.UpdateGrid();
		}

		#endregion
	}
}
