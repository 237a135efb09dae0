/*
 * Rebuilds the whole cable drawing as a one-shot command. It stops other commands, clears the
 * selection, highlight and undo history, and runs the drawing's update with occurrence caching
 * switched off. Afterwards it re-renders, reloads the tree view and wakes the suspended commands.
 * Undo and Redo do nothing, which matches the cleared history.
 */
using System;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Actuator.Operators.CableDrawing;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Primitives.ActuatorControls.Transform2D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Selection;
using System.Windows.Forms;


namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
	public class CmdCUpdateCableDrawing :   BasePointCommand
	{
		FlexCableDrawing _cableDrawing;
		public CmdCUpdateCableDrawing(FlexCableDrawing cableDrawing)
			: base(cableDrawing.CurrentView, null)
		{
			// Marked non-repeatable, and Clone returns null.
			_repeatable = false;
			_cableDrawing = cableDrawing;
		}

		public override void Execute()
		{
			base.Execute();
			// Other commands are stopped first so none operates on the drawing while it is
			// rebuilt. They are woken at the end.
			_invoker.KillAllRunningAndSuspendedCommands(this);
			_cableDrawing.CurrentView.Cursor = Cursors.WaitCursor;
			_cableDrawing.SelectSet.Clear();
			_cableDrawing.HighlightSet.Clear();
			// The history is cleared because its commands refer to the state being rebuilt and
			// this command cannot be undone.
			_invoker.ClearHistoryList();
			this.DisableTreeViewUpdate();
			try
			{
				OccCCachedValueEnabled.Enabled = false; //Inhibit caching for acceleration
				_cableDrawing.Update();
				OccCCachedValueEnabled.Enabled = true;  //Enable caching back for normal operation
			}
			catch (Exception exc)
			{
				// Failures are logged and reported, and the refresh steps below still run.
				string msg = exc.Message;
				Log.WriteException(exc, true);
				FlexMessageBox.Error("CableDrawing","ErrUpdatingCD", msg);
			}
			_cableDrawing.CurrentView.Render();
			_cableDrawing.ReloadOccTreeView();
			this.EnableTreeViewUpdate();
			_cableDrawing.CurrentView.Cursor = Cursors.Default;

			// Ends this command before suspended commands are awakened.
			this.Break();

			_invoker.AwakeSuspendCommands(this);
		}

		public override void Undo()
		{
			//none
		}
		public override void Redo()
		{
			//none
		}

		public override object Clone()
		{
			return null;
		}

	}
}
