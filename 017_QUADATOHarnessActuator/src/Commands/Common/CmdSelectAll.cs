/*
 * Commands that select everything selectable, or clear the selection, for plain scene objects or
 * for organizer occurrences. Redo performs the chosen action and renders. Undo inverts it by
 * clearing on the select path and selecting all on the deselect path, so the selection held before
 * the command is not restored. During a bulk select, selection-changed notifications are switched
 * off and raised once at the end if anything was selected.
 */
#region Using Directives
using System.Collections.Generic;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Common.Extensions;

#endregion

namespace QUADATO.Harness.Actuator.Commands.Common
{

	/// <summary>
	/// Command - Select All
	/// </summary>
	public class CmdSelectAll : BasePointCommand
	{
		bool _toSelect;

		#region Public Constructors

		public CmdSelectAll(IGraphicsControl GraphicsControl,bool select)
			: base(GraphicsControl, null)
		{
			_repeatable = false;
			_UndoName = "Hide";
			_toSelect = select;
		}

		#endregion

		#region Public Methods

		public override void Execute()
		{
			base.Execute();
			Redo();
			Finish(CommandStatus.FINISHED_SUCCESSFUL);
		}

		/// <summary>
		/// On the deselect path Redo clears the selection and Undo selects all again.
		/// </summary>
		public override void Undo()
		{
			base.Undo();
			if(_toSelect)
				_graphicsControl.SelectSet.Clear();
			else
			{
				// The flag is flipped only for the duration of Redo, so a later Redo still clears.
				_toSelect = true;
				Redo();
				_toSelect = false;
			}
			_graphicsControl.Render();
		}
		public override void Redo()
		{
			base.Redo();
			if (_toSelect)
			{
				_graphicsControl.SelectSet.RaiseSelChanged = false;
				// Only visible children that the select set accepts are added.
				foreach (var trItem in _graphicsControl.Scene.Children)
				{
					if(trItem.Visible)
						if (_graphicsControl.SelectSet.CanSelect(trItem))
							_graphicsControl.SelectSet.Add(trItem);
				}

				_graphicsControl.SelectSet.RaiseSelChanged = true;
				if (_graphicsControl.SelectSet.Count > 0)
					_graphicsControl.SelectSet.OnSelectionChanged();
			}
			else
				_graphicsControl.SelectSet.Clear();
			_graphicsControl.Render();
		}
		public override object Clone() { return null; }
		#endregion
	}

	public class CmdSelectAllOcc : BasePointCommand
	{
		FlexBaseOrganizer _org;
		bool _toSelect;

		public CmdSelectAllOcc(FlexBaseOrganizer org, bool select)
			: base(org.CurrentView, null)
		{
			_org = org;
			_toSelect = select;
			_repeatable = false;
		}

		public override void Execute()
		{
			base.Execute();
			Redo();
			Finish(CommandStatus.FINISHED_SUCCESSFUL);
		}

		public override void Undo()
		{
			base.Undo();
			if (_toSelect)
			{
				// Tree view updates are paused around every selection change in this command.
				DisableTreeViewUpdate();
				_org.SelectSet.Clear();
				EnableTreeViewUpdate();
			}
			else
			{
				_toSelect = true;
				Redo();
				_toSelect = false;
			}
			_graphicsControl.Render();
		}

		public override void Redo()
		{
			base.Redo();
			var selSet = _org.SelectSet;
			if (_toSelect)
			{
				DisableTreeViewUpdate();
				selSet.RaiseSelChanged = false;
				// The occurrences are copied into a list before any selection change is made.
				var occs = new List<BaseOccurrence>(_org.GetOrganizerOccurrences());
				foreach (BaseOccurrence occ in occs)
				{
					// An occurrence qualifies when it is independent, one of the listed point, tie
					// or line kinds, a graphical accessory or a nailboard; it must then be visible
					// if it is a BaseGraphOcc (other kinds count as visible), must not be one of
					// the excluded kinds, and must be accepted by CanSelect.
					if (occ.Independent || (occ is OccTie) || (occ is OccSharedPoint) || (occ is OccControlPoint) ||
						(occ is OccSupportControlPointLine) || occ.IsGraphicalAccessory() || occ.ObjectIs<OccBaseNailboard>())
					{
						if ((occ is BaseGraphOcc ? occ.Visible : true) && 
							!(occ is OccCenterPlanes) && !(occ is OccActiveDimensionStyle) && !(occ is OccActiveDimensionBase) && 
							!(occ is OccGridGlobal) && !(occ is OccComplexEntity) && !(occ is OccCableUnit)) 
						{
							if (selSet.CanSelect(occ))
								_org.SelectSet.Add(occ);
						}
					}			

				}
				selSet.RaiseSelChanged = true;
				if (selSet.Count > 0)
					selSet.OnSelectionChanged();

				EnableTreeViewUpdate();	
			}
			else
			{
				DisableTreeViewUpdate();
				selSet.Clear();
				EnableTreeViewUpdate();
			}
			_graphicsControl.Render();
		}


		public override object Clone() { return null; }
	}
}
