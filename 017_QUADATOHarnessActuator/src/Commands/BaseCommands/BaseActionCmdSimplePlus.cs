/*
 * Adds delete, undo, redo, copy, cut and paste actions to the action-list command and keeps their
 * enabled states current with a 500 ms polling timer. SetUpActions creates the actions and
 * registers them with the provider, and CreateExposedActionList turns them into buttons grouped
 * under "Basic" and "Edit". Once AttachEvents(true) starts the timer, each tick sets paste from
 * the clipboard and undo and redo from the invoker, then sets delete, cut and copy from the
 * current selection. Running an action hands a new command to _invoker, using the "Incl" command
 * variants when the graphics control is a GraphicsControl_New.
 */
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
	public abstract class BaseActionCmdSimplePlus : BaseActionCmdSimple
	{
		protected Action actRedo;
		protected Action actUndo;
		protected Action acCopy;
		protected Action acPaste;
		protected Action acCut;

		protected Action actDelete;

		/// <summary>
		/// A Windows Forms timer, so ticks run on the UI thread and can change action states
		/// directly.
		/// </summary>
		protected Timer _pasteTimer;

		/// <summary>
		/// While true, delete stays disabled whatever the selection holds.
		/// </summary>
		protected bool _blockDelete;

		/// <summary>
		/// Passed unchanged to whichever paste command runs.
		/// </summary>
		public HashSet<Type> PasteFilter;
		/// <summary>
		/// When true, the enable checks keep copy, cut and paste disabled, although the actions
		/// still exist.
		/// </summary>
		public bool DisableClipboard;
		public bool CheckPasteFilterRecursively = true;

		protected BaseActionCmdSimplePlus(IGraphicsControl GraphicsControl) :
																						this(GraphicsControl, CmdRunEnv.NotSet)
		{ }

		protected BaseActionCmdSimplePlus(IGraphicsControl GraphicsControl, CmdRunEnv environment) :
																						base(GraphicsControl, environment)
		{
			Init();
		}

		protected BaseActionCmdSimplePlus(IGraphicsControl GraphicsControl, bool needsUI) :
																						base(GraphicsControl, needsUI)
		{
			Init();
		}

		protected BaseActionCmdSimplePlus(IGraphicsControl GraphicsControl, IRenderable parentNode) :
																base(GraphicsControl, parentNode)
		{
			Init();
		}

		/// <summary>
		/// Runs in every constructor, but the timer only ticks after AttachEvents(true).
		/// </summary>
		void Init()
		{
			_pasteTimer = new Timer();
			_pasteTimer.Interval = 500;
		}

		/// <summary>
		/// Either way the handler runs once at the end, so action states match the clipboard,
		/// history and selection at once instead of after the first interval.
		/// </summary>
		protected virtual void AttachEvents(bool on)
		{
			if (on)
			{
				_pasteTimer.Tick += _pasteTimer_Tick;
				_pasteTimer.Start();
			}
			else
			{
				_pasteTimer.Stop();
				_pasteTimer.Tick -= _pasteTimer_Tick;
			}
			_pasteTimer_Tick(null, null);
		}

		/// <summary>
		/// With a select set, en is replaced by "selection is non-empty". For example, two selected
		/// items where one has Clipboard disabled give delete enabled and cut and copy disabled,
		/// and an empty selection disables all three. Without a select set, the en argument alone
		/// decides.
		/// </summary>
		protected virtual void TestDeleteCutCopy(bool en)
		{
			bool valDel = true;
			bool valCC = !DisableClipboard;
			if (_graphicsControl.SelectSet != null)
			{
				en = _graphicsControl.SelectSet.Count > 0;
				foreach (var r in _graphicsControl.SelectSet)
				{
					bool enDel = !(r.DisabledActions.HasFlag((RenderableActionType.Delete)));
					valDel &= enDel && !_blockDelete;

					bool enCC = !(r.DisabledActions.HasFlag((RenderableActionType.Clipboard)));
					valCC &= enCC;
				}
			}
			valDel = valDel && en;
			valCC = valCC && en;
			// Enabled is written only when it changes, which avoids needless updates on every
			// tick.
			if (actDelete.Enabled != valDel)
				actDelete.Enabled = valDel;
			// Cut and copy are null-checked because an override of SetUpClipboardActions may leave
			// them uncreated.
			if (acCut != null && acCut.Enabled != valCC)
				acCut.Enabled = valCC;
			if (acCopy != null && acCopy.Enabled != valCC)
				acCopy.Enabled = valCC;
		}

		/// <summary>
		/// A repeated value does nothing. Unblocking re-runs the check with en false, so delete
		/// comes back only when a select set exists and is non-empty.
		/// </summary>
		protected void BlockDelete(bool block)
		{
			if (_blockDelete == block)
				return;

			_blockDelete = block;
			if (block)
				actDelete.Enabled = false;
			else
				TestDeleteCutCopy(false);
		}
		/// <summary>
		/// If CompareDataCompatibility throws, enPaste keeps its value from DisableClipboard. With
		/// DisableClipboard false, paste then stays enabled.
		/// </summary>
		void _pasteTimer_Tick(object sender, EventArgs e)
		{
			bool enPaste = !DisableClipboard;
			bool enUndo = _invoker.CanUndo;
			bool enRedo = _invoker.CanRedo;
			try
			{
				enPaste &= CompareDataCompatibility();
			}
			catch (Exception)
			{
			}
			if (acPaste != null && acPaste.Enabled != enPaste)
				acPaste.Enabled = enPaste;
			if (actUndo.Enabled != enUndo)
				actUndo.Enabled = enUndo;
			if (actRedo.Enabled != enRedo)
				actRedo.Enabled = enRedo;

			// The paste result becomes the fallback that TestDeleteCutCopy uses when there is no
			// select set.
			TestDeleteCutCopy(enPaste);
		}

		/// <summary>
		/// Casts the graphics control to IClipBoardSupport. A control without it throws
		/// InvalidCastException, which the tick handler catches.
		/// </summary>
		protected virtual bool CompareDataCompatibility()
		{
			return FlexClipboard.ContainsCompatibleData(((IClipBoardSupport)_graphicsControl).SupportedClipBoardTypeIn);
		}

		#region abstract overrides
		/// <summary>
		/// Polling stops after the operator is released, and the final handler call inside
		/// AttachEvents still refreshes the states once.
		/// </summary>
		protected override void CancelOps()
		{
			base.CancelOps();
			AttachEvents(false);
		}
		/// <summary>
		/// Buttons follow the base list in a fixed order, and clipboard actions that were never
		/// created are left out.
		/// </summary>
		protected override List<ActionControlBase> CreateExposedActionList()
		{
			var acList = base.CreateExposedActionList();
			acList.Add(new Primitives.ActionControls.ActionControlButton(actDelete, "Basic", "Del"));
			acList.Add(new Primitives.ActionControls.ActionControlButton(actUndo, "Basic", "Undo"));
			acList.Add(new Primitives.ActionControls.ActionControlButton(actRedo, "Basic", "Redo"));
			if (acCopy != null)
				acList.Add(new Primitives.ActionControls.ActionControlButton(acCopy, "Edit", "Copy"));
			if (acCut != null)
				acList.Add(new Primitives.ActionControls.ActionControlButton(acCut, "Edit", "Cut"));
			if (acPaste != null)
				acList.Add(new Primitives.ActionControls.ActionControlButton(acPaste, "Edit", "Paste"));
			return acList;
		}

		/// <summary>
		/// Called from the base constructor for interactive commands before Init runs, so
		/// _pasteTimer is still null here.
		/// </summary>
		protected override void SetUpActions()
		{
			actDelete = new Action();
			actDelete.MappedAction = MappableAction.DeleteItem_Glob.ToString();
			actDelete.Name = "Del";
			actDelete.Text = "Delete";
			actDelete.ToolTipText = "Delete selected entities";
			actDelete.Execute += actDelete_Execute;
			_ActionListProvider.AddAction(actDelete);

			actUndo = new Action();
			actUndo.MappedAction = MappableAction.Undo_Glob.ToString();
			actUndo.Name = "Undo";
			actUndo.Text = "Undo";
			actUndo.ToolTipText = "Undo last operation";
			actUndo.Execute += actUndo_Execute;
			_ActionListProvider.AddAction(actUndo);

			actRedo = new Action();
			actRedo.MappedAction = MappableAction.Redo_Glob.ToString();
			actRedo.Name = "Redo";
			actRedo.Text = "Redo";
			actRedo.ToolTipText = "Redo last undone operation";
			actRedo.Execute += actRedo_Execute;
			_ActionListProvider.AddAction(actRedo);

			SetUpClipboardActions();

			base.SetUpActions();
		}

		/// <summary>
		/// An override may create only some of the clipboard actions. Those left null are skipped
		/// by the list builder and the enable checks.
		/// </summary>
		protected virtual void SetUpClipboardActions()
		{
			SetUpCopyAction();
			SetUpCutAction();
			SetUpPasteAction();
		}

		protected void SetUpCopyAction()
		{
			acCopy = new Action();
			acCopy.MappedAction = MappableAction.Copy_Glob.ToString();
			acCopy.Name = "Copy";
			acCopy.Text = "Copy";
			acCopy.ToolTipText = "Copy selected entities";
			acCopy.Execute += acCopy_Execute;
			_ActionListProvider.AddAction(acCopy);
		}

		protected void SetUpCutAction()
		{
			acCut = new Action();
			acCut.MappedAction = MappableAction.Cut_Glob.ToString();
			acCut.Name = "Cut";
			acCut.Text = "Cut";
			acCut.ToolTipText = "Cut selected entities";
			acCut.Execute += acCut_Execute;
			_ActionListProvider.AddAction(acCut);
		}

		protected void SetUpPasteAction()
		{
			acPaste = new Action();
			acPaste.MappedAction = MappableAction.Paste_Glob.ToString();
			acPaste.Name = "Paste";
			acPaste.Text = "Paste";
			acPaste.ToolTipText = "Paste selected entities";
			acPaste.Execute += acPaste_Execute;
			_ActionListProvider.AddAction(acPaste);
		}

		/// <summary>
		/// The timer is stopped and disposed only on the first call, so no tick fires after the
		/// command is torn down.
		/// </summary>
		public override void Dispose()
		{
			if (!_disposed)
			{
				_pasteTimer.Stop();
				_pasteTimer.Dispose();
				_pasteTimer = null;
			}
			base.Dispose();
		}

		#endregion abstract override

		/// <summary>
		/// Does nothing when the selection is empty, and otherwise passes the live select set to
		/// the delete command.
		/// </summary>
		protected virtual void actDelete_Execute(object sender, EventArgs e)
		{
			if (_graphicsControl.SelectSet.Count > 0)
				_invoker.ExecuteCommand(new CmdDeleteGraph(_graphicsControl, _graphicsControl.SelectSet));
		}

		protected virtual void actRedo_Execute(object sender, EventArgs e)
		{
			_invoker.Redo();
		}

		protected virtual void actUndo_Execute(object sender, EventArgs e)
		{
			_invoker.Undo();
		}

		/// <summary>
		/// The non-New path uses CmdCutObject with false, while cut passes true.
		/// </summary>
		protected virtual void acCopy_Execute(object sender, EventArgs e)
		{
			if (_graphicsControl is GraphicsControl_New)
			{
				// Select is deferred, so each renderable is cast to BaseRenderable_New only when
				// the command enumerates the sequence, reading the selection as it is at that
				// moment.
				_invoker.ExecuteCommand(new CmdCopyObjectIncl(_graphicsControl, _graphicsControl.SelectSet.Select(r => ((BaseRenderable_New)r).Node), FlexClipboard.Type.SelectedStructure));
			}
			else
				_invoker.ExecuteCommand(new CmdCutObject(_graphicsControl, _graphicsControl.SelectSet, false));
		}

		protected virtual void acCut_Execute(object sender, EventArgs e)
		{
			if (_graphicsControl is GraphicsControl_New)
			{
				_invoker.ExecuteCommand(new CmdCutObjectIncl(_graphicsControl, _graphicsControl.SelectSet.Select(r => ((BaseRenderable_New)r).Node), FlexClipboard.Type.SelectedStructure));
			}
			else
				_invoker.ExecuteCommand(new CmdCutObject(_graphicsControl, _graphicsControl.SelectSet, true));
		}

		/// <summary>
		/// The event is static, so it fires for a paste from any instance, and subscribers stay
		/// attached regardless of any one command's lifetime.
		/// </summary>
		public static event EventHandler BeforePaste;

		protected virtual void acPaste_Execute(object sender, EventArgs e)
		{
			if (BeforePaste != null)
				BeforePaste(this, new EventArgs());
			if (_graphicsControl is GraphicsControl_New)
			{
				// Both paths paste into the control's Scene with the same recursion flag and
				// filter.
				_invoker.ExecuteCommand(new CmdPasteObjectIncl((_graphicsControl), _graphicsControl.Scene, true, CheckPasteFilterRecursively, PasteFilter));
			}
			else
				_invoker.ExecuteCommand(new CmdPasteObject((_graphicsControl), _graphicsControl.Scene, true, CheckPasteFilterRecursively, PasteFilter));
		}
	}
}
