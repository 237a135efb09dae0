/*
 * Replaces a group of parent occurrences' subentities with a number of new ones, where the number
 * comes from a count text box. A count entered with Enter, the Next button or a proceed request
 * all go through ParseAndRun. ParseAndRun clamps the count to _maxAllowedCount and passes the
 * commands built by the subclass's SortOccsAndCreateCommands to a multi-command handler. The
 * command finishes once that handler raises AfterExecute. Undo, Redo and Dispose call the handler
 * before the base class, so the child commands are handled together with this command.
 */
namespace QUADATO.Harness.Actuator.Commands.Designer
{
	using System.Collections.Generic;
	using System.Linq;

	using QUADATO.Harness.Actuator.Commands.BaseCommands;
	using QUADATO.Harness.Actuator.Commands.CommonOcc;
	using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
	using QUADATO.Harness.Common.Actions;
	using QUADATO.Harness.Core.Common;
	using QUADATO.Harness.Core.Commands;
	using QUADATO.Harness.Core.Commands.Events;
	using QUADATO.Harness.Core.Commands.Interfaces;
	using QUADATO.Harness.Primitives.ActionControls;
	using QUADATO.Harness.ProjectCore;
	using QUADATO.Harness.ProjectCore.Occurrences;
	using QUADATO.Harness.ProjectCore.Occurrences.Designer;

	public abstract class CmdD3DAddRPSubentitiesBase : BaseOccCommand<BaseOccurrence>
	{
		/// <summary>
		/// Upper limit applied in ParseCount; a subclass can change it before the user enters a
		/// value.
		/// </summary>
		protected int _maxAllowedCount = 100;

		private Action _actLblCount;
		private Action _actCnt;
		private Action _actNext;

		private CmdOccMultiCmdHandler _cmds;

		/// <summary>
		/// Starts at 1, which is also the text first shown in the count box by SetUpActions.
		/// </summary>
		protected int _count = 1;

		public CmdD3DAddRPSubentitiesBase(FlexBaseOrganizer organizer, List<BaseOccurrence> parents)
			: base(organizer, null)
		{
			// The base constructor gets null, and the parent list is stored afterwards as this
			// command's occurrences, which the subclass reads when it builds its commands.
			this._occurrences = parents;
			this._cmds = new CmdOccMultiCmdHandler(organizer, false, true, false) { HandleTreeviewUpdate = true };
			this._repeatable = false;
		}

		public override void Undo()
		{
			if (this._cmds != null)
			{
				this._cmds.Undo();
			}

			base.Undo();
		}

		public override void Redo()
		{
			if (this._cmds != null)
			{
				this._cmds.Redo();
			}

			base.Redo();
		}

		public override void Dispose()
		{
			if (this._cmds != null)
			{
				this._cmds.Dispose();
			}

			base.Dispose();
		}

		protected override void SetUpActions()
		{
			// The count box and the Next action both run ParseAndRun through their Execute
			// handlers; the label action has no handler.
			this._actCnt = new Action();
			this._actCnt.Name = "oCount";
			this._actCnt.Text = this._count.ToString();
			this._actCnt.LRSable = false;
			this._actCnt.Execute += this._actCnt_Execute;
			this._actionListProvider.AddAction(this._actCnt);

			this._actLblCount = new Action();
			this._actLblCount.Name = "Count";
			this._actLblCount.Text = "Count";
			this._actionListProvider.AddAction(this._actLblCount);

			this._actNext = new Action();
			this._actNext.Name = "Next";
			this._actNext.Text = "@Next";
			this._actNext.Execute += this._actNext_Execute;
			this._actionListProvider.AddAction(this._actNext);

			// The base setup runs after the three actions are registered with the action list
			// provider.
			base.SetUpActions();
		}

		protected override List<ActionControlBase> CreateExposedActionList()
		{
			List<ActionControlBase> lst = base.CreateExposedActionList();

			// The count controls are shown only before stage 2; ParseAndRun sets stage 2 and
			// reloads the actions, which removes them from the panel.
			if (this._stage < 2)
			{
				lst.Add(new ActionControlLabel(this._actLblCount, "", "lblCount"));
				lst.Add(new ActionControlTextBox(this._actCnt, "", "valCount", TextBoxEvents.Enter));
			}

			return lst;
		}

		protected override IEnumerable<ActionControlBase> GetAditionalExposedActions()
		{
			var lst = base.GetAditionalExposedActions();

			if (this._stage < 2)
			{
				// The Next button follows the same stage rule as the count box.
				lst = lst.Append(new ActionControl_OK_Button(this._actNext, ACTION_GROUP_COMMAND, PROCEED_ID));
			}

			return lst;
		}

		protected override string GetLrsKeyForDesc(int stage)
		{
			return "csdAddEnityCount";
		}

		protected override void OnProceedRequest()
		{
			this.ParseAndRun();
		}

		protected override bool SetACFocus
		{
			get
			{
				return true;
			}
		}

		protected override bool ShowProceedButton
		{
			get { return true; }
		}

		private void _actCnt_Execute(object sender, System.EventArgs e)
		{
			this.ParseAndRun();
		}

		private void _actNext_Execute(object sender, System.EventArgs e)
		{
			this.ParseAndRun();
		}

		protected abstract IEnumerable<IUndoable> SortOccsAndCreateCommands();
		#region some common code

		private void ParseCount()
		{
			// Values above the limit are clamped, so with a limit of 100 an entry of 250 becomes
			// 100. Values below 1 are not changed here; ParseAndRun rejects them.
			this._count = ActHelper.ParseUpdateInt(this._actCnt);

			if (this._count > this._maxAllowedCount)
			{
				this._count = this._maxAllowedCount;
			}
		}
		#endregion some common code

		private void ParseAndRun()
		{
			// 1. Parse all entries

			ParseCount();

			// 2. checking
			if (this._count < 1)
			{
				// A count of zero or less stops the whole command, and no child commands are
				// created.
				this.Break();
				return;
			}
			else
			{
				//higher counts means another page
				this.Stage = 2;
				this.ReloadActions();
			}

			// The subclass builds its commands only after the count has been parsed, so they see
			// the final clamped value.
			this._cmds.AddCommands(this.SortOccsAndCreateCommands().ToList());

			this._cmds.WaitForFinish = true;
			// The handler is subscribed before Execute, so Finish runs only after the handler
			// reports that it has executed.
			this._cmds.AfterExecute += this._cmds_AfterExecute;
			this._cmds.Execute();
		}

		private void _cmds_AfterExecute(object sender, CommandBaseEventArgs e)
		{
			if (this._cmds != null)
			{
				// The handler removes itself before calling Finish, so a later execution of the
				// same handler does not call Finish a second time.
				this._cmds.AfterExecute -= this._cmds_AfterExecute;
			}

			this.Finish();
		}
	}
}
