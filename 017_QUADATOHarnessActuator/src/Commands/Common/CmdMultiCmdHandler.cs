/*
 * Groups several undoable commands so they run and revert as one. Commands arrive through
 * AddCommand or are generated from dynamic relation items. Execute and Redo call each command in
 * turn, and Undo and Redo re-render the view afterwards. Dispose releases every held command and
 * empties the list.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Commands.Common
{
	/// <summary>
	/// cmd for handle multiple commands for one operation 
	/// it gets commands from the commands relation when the group command cannot do the changes
	/// </summary>
	public abstract class BaseMultiCmdHandlerCmd : BasePointCommand
	{
		protected ICommandFactory _cmdFac;

		public abstract void CreateCommandsFromRelActionItem(IEnumerable<DynamicCommandItem> items);

		public BaseMultiCmdHandlerCmd(IGraphicsControl graphicsControl)
			: base(graphicsControl, null)
		{
		}
	}

	/// <summary>
	/// Runs several dependent commands as one undoable step. Execute and Redo walk them
	/// in insertion order, Undo walks them in reverse order.
	/// </summary>
	public class CmdMultiCmdHandler : BaseMultiCmdHandlerCmd
	{
		protected object _ParentObject;
		protected List<IUndoable> _Commands = new List<IUndoable>();

		public CmdMultiCmdHandler(IGraphicsControl graphicsControl) : base(graphicsControl)
		{}


		/// <summary>
		/// Null commands are ignored.
		/// </summary>
		public void AddCommand(IUndoable cmd)
		{
			if (cmd != null)
				this._Commands.Add(cmd);
		}
		
		/// <summary>
		/// Each delete item gets its own CmdDeleteGraph with relation checking off. All
		/// property-change items are merged into one shared CmdPropertyChange, which the Contains
		/// check adds only once, at the position of the first such item. For example, [change X,
		/// delete A, change Y] yields [property change (X, Y), delete A]. Items of any other
		/// command kind are ignored.
		/// </summary>
		public override void CreateCommandsFromRelActionItem(IEnumerable<DynamicCommandItem> items)
		{
			CmdPropertyChange changePropertyCommand = null;

			foreach (var item in items)
			{
				Command cmd = null;
				if (item.Command == DynamicCommands.CmdDeleteGraph)
				{
					cmd = new CmdDeleteGraph(this._graphicsControl, (IRenderable)item.Item);
                    ((CmdDeleteGraph)cmd).CheckRelations = false;
				}
				else if (item.Command == DynamicCommands.CmdPropertyChange)
				{
					if (changePropertyCommand == null)
						changePropertyCommand = new CmdPropertyChange(this._graphicsControl, false, false);

					changePropertyCommand.AddChangedItems((List<ChangedItem>)item.Data);

					cmd = changePropertyCommand;
				}

				if (cmd != null && !this._Commands.Contains(cmd))
					this._Commands.Add(cmd);
			}
		}

		public override void Execute()
		{
			base.Execute();

			this.DoExecute();
			this.Finish();
		}

		public override void Undo()
		{
			base.Undo();
			// Undo runs in reverse order of Execute.
			for (int i = this._Commands.Count - 1; i >= 0; i--)
			{
				this._Commands[i].Undo();
			}
			if (this._graphicsControl != null)
			{
				this._graphicsControl.Render();
			}
		}

		public override void Redo()
		{
			base.Redo();
			foreach (var cmd in this._Commands)
			{
				cmd.Redo();
			}
			if (this._graphicsControl != null)
			{
				this._graphicsControl.Render();
			}
		}

		public override object Clone()
		{
			return null;
		}

		/// <summary>
		/// Held commands are disposed before the list is cleared, so the handler owns every command
		/// added to it.
		/// </summary>
		public override void Dispose()
		{
			foreach (IUndoable cmd in this._Commands)
			{
				cmd.Dispose();
			}

			this._Commands.Clear();
			base.Dispose();
		}

		#region private methods

		private void DoExecute()
		{
			foreach (IUndoable cmd in this._Commands)
			{
				cmd.Execute();
			}
		}
		#endregion
	}
}
