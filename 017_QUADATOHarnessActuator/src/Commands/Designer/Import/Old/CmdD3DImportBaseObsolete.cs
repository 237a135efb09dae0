/*
 * Runs an older import procedure against a designer and keeps it undoable. Subclasses call
 * SetUpImportDelegate before importing; with delete-not-in-list on, it records every existing
 * occurrence of _typeToClear, and AfterImport deletes the ones whose entry is still 0. Undo first
 * undoes the delete sub-commands. It then detaches each occurrence group in _undolist, keeping a
 * one-level relation snapshot of each group. Redo re-applies the deletes, reattaches the groups
 * and restores those snapshots. Tasks gathered in _outputTasks reach the designer's task list only
 * through PropagateTasks and are taken back out with UnpropagateTasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Library.Events;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Support;
using CATEGORY = QUADATO.Harness.Core.LibEntities.CategoryType;
using static QUADATO.Harness.ProjectCore.Extensions;
using QUADATO.Harness.Actuator.Commands.Common;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.Old
{
	/// <summary>
	/// archived usage: use <see cref="CmdD3DImportBase{TData}"/> instead
	/// </summary>
	[Obsolete]
	public abstract class CmdD3DImportBaseObsolete : BasePointCommand
	{
		/// <summary>ImportForm shall be only a transparent Proxy to the used StudioDataRow </summary>
		public IImportForm ImportForm;

		#region ---------- protected/private members ------------
		/// <summary>
		/// Groups of occurrences created by the import; Undo detaches each group and Redo adds it
		/// back.
		/// </summary>
		protected List<SortedOccurrences> _undolist;
		protected FlexDesigner _organizer;
		protected TaskList _tasks;
		/// <summary>
		/// One relation snapshot per _undolist group, filled by Undo and emptied by Redo, so every
		/// Redo relies on the Undo before it.
		/// </summary>
		private List<Dictionary<BaseOccurrence, RelSnapshot>> _relsnap;
		protected TaskList _outputTasks;
		protected TaskList _studioTasks;

		/// <summary>
		/// Stays null unless ClearAll runs, and _deleteNotInList stays null unless AfterImport
		/// runs, which is why Undo, Redo and Dispose check both for null.
		/// </summary>
		protected CmdDeleteOcc _deleteAll = null;
		protected CmdDeleteOcc _deleteNotInList = null;
		protected CmdOccMultiCmdHandler _replaces;
		/// <summary>
		/// Number of occurrences handed to _deleteNotInList, including any extras from
		/// GetAdditionalOccsToDelete.
		/// </summary>
		protected int _delCnt = 0;

		/// <summary>
		/// Message texts are read from the LRS singleton under the Studio section each time an
		/// instance is built.
		/// </summary>
		protected string _lrs_cannotfindInLib = Singleton<LRS>.Instance["Studio", "cannotfindInLib", "cannotfindInLib"];
		protected string _lrs_imported = Singleton<LRS>.Instance["Studio", "imported_item", "imported_item"];
		protected string _lrs_foundCheckVersion = Singleton<LRS>.Instance["Studio", "foundCheckVer", "foundCheckVer"];
		protected string _lrs_foundOtherPart = Singleton<LRS>.Instance["Studio", "foundOtherPart", "foundOtherPart"];
		protected string _lrs_Cannotreplace = Singleton<LRS>.Instance["Studio", "cannotReplace", "cannotReplace"];
		protected string _lrs_CannotBeEmpty = Singleton<LRS>.Instance["Studio", "cannotbeEmpty", "cannotbeEmpty"];

		/// <summary>
		/// Occurrence type that both SetUpImportDelegate and ClearAll query; it is not assigned in
		/// this class.
		/// </summary>
		protected Type _typeToClear;
		protected bool _DelNotInlist, _update, _checkversion, _useRapidProto, _caseSensitiveNames;
		/// <summary>
		/// Maps occurrence IDs that existed before the import to a counter that starts at 0;
		/// AfterImport deletes every ID whose value is still 0.
		/// </summary>
		protected Dictionary<string, int> _prevState;
        #endregion
		#region ---------- constructor, dispose & co ------------

		/// <summary> c'tor </summary>
		public CmdD3DImportBaseObsolete(FlexDesigner designer, IImportForm impf, TaskList importInfo)
		 : base(designer.CurrentView, null)
		{
			_repeatable = false;
			_organizer = designer;
			_undolist = new List<SortedOccurrences>();
			_tasks = importInfo;

			_relsnap = new List<Dictionary<BaseOccurrence, RelSnapshot>>();

			_outputTasks = new TaskList();
			_studioTasks = designer.Tasks;

            
                // Tree view updates are turned on for this handler, and Dispose releases it.
                _replaces = new CmdOccMultiCmdHandler(_organizer, false, true, false)
                {
                    HandleTreeviewUpdate = true
                };
            
            
			ImportForm = impf;
		}

		/// <summary> d'tor </summary>
		public override void Dispose()
		{
			// Only the first Dispose call releases the sub-commands; the base Dispose runs on
			// every call.
			if (!_disposed)
			{
                _replaces.Dispose();
                if (_deleteNotInList != null) { _deleteNotInList.Dispose(); }
                if (_deleteAll != null) { _deleteAll.Dispose(); }
			}
			base.Dispose();
		}
		#endregion

		/// <summary> Undo steps forward </summary>
		public override void Undo()
		{
			// Deletes are undone before the imported groups are removed, and Redo re-applies them
			// in the reverse order.
			if (_deleteNotInList != null) { _deleteNotInList.Undo(); }
			if (_deleteAll != null) { _deleteAll.Undo(); }

          
            // Selection-change events are switched off while groups are detached, and the previous
            // flag is put back afterwards.
            bool raiseSelChanged = _organizer.SelectSet.RaiseSelChanged;
           
			_organizer.SelectSet.RaiseSelChanged = false;

			foreach (var sortOccs in _undolist)
			{
				// The snapshot must be taken before DetachAndRemove, because Redo needs it to
				// rebuild the relations the group had.
				_relsnap.Add(_organizer.CreateRelationSnapshot1Level(sortOccs));
				BaseRecordableOccCommand.DetachAndRemove(_organizer, sortOccs);
			}

			_organizer.SelectSet.RaiseSelChanged = raiseSelChanged;

			// Clearing and re-adding the current selection after events are switched back on
			// refreshes the selection.
			var tomake = _organizer.SelectSet.GetSelectionArray();
			_organizer.SelectSet.Clear();
			_organizer.SelectSet.Add(tomake);

			base.Undo();
			
            RenderControl();
            EnableTreeViewUpdate();
		}

		/// <summary> Redo steps back </summary>
		public override void Redo()
		{
            if (_deleteAll != null) { _deleteAll.Redo(); }
			if (_deleteNotInList != null) { _deleteNotInList.Redo(); }

			foreach (var sortOccs in _undolist)
			{
				BaseRecordableOccCommand.AddAndAttach(_organizer, sortOccs, null, null);

			}

			// Relations are restored only after every group is attached again, so relations
			// between groups can find both ends. The snapshots are then cleared so the next Undo
			// records new ones.
			foreach (var snap in _relsnap)
			{
				_organizer.RestoreRelationSnapshotOcc(snap, null);
				snap.Clear();
			}
			_relsnap.Clear();

			base.Redo();

            RenderControl();
            EnableTreeViewUpdate();
		}

		/// <summary> Break the process </summary>
		public override void Break()
		{
			// Aborting rolls back everything done so far through the normal Undo path.
			Undo();

			base.Break();
		}
		/// <summary> clone command </summary>
		public override object Clone()
		{
			return null;
		}

		/// <summary>
		/// Stores the import options. When delete-not-in-list is set, it also registers each
		/// current _typeToClear occurrence at 0, so it must run before the import. For example, if
		/// A and B exist and only A's entry is changed during the import, AfterImport deletes B.
		/// </summary>
		protected virtual void SetUpImportDelegate(bool DelNotInlist, bool update, bool checkversion, bool useRapidPrototypes, bool caseSensitiveNames)
		{
			_DelNotInlist = DelNotInlist;
			_update = update;
			_checkversion = checkversion;
			_useRapidProto = useRapidPrototypes;
			_caseSensitiveNames = caseSensitiveNames;

			if (_DelNotInlist)
			{
                _prevState = new Dictionary<string, int>();
				foreach (var occ in _organizer.GetOrganizerOccurrences(_typeToClear))
				{
					_prevState[occ.ID] = 0;
				}
            }
		}

		protected virtual void AfterImport()
		{
			if (!_DelNotInlist)
				return;

			var lst = new List<BaseOccurrence>();
			// Each ID still at 0 is resolved back to its occurrence instance by FindInstance.
			lst.AddRange(_prevState.Where(kvp => kvp.Value == 0).Select(kvp => SelfControler<BaseOccurrence>.FindInstance(kvp.Key)));
			// The hook sees the list built so far and can add dependent occurrences to it.
			lst.AddRange(GetAdditionalOccsToDelete(lst));

			_delCnt = lst.Count;
			_deleteNotInList = new CmdDeleteOcc(_organizer, _graphicsControl, lst, false);
			_deleteNotInList.Execute();
		}

		protected virtual IEnumerable<BaseOccurrence> GetAdditionalOccsToDelete(List<BaseOccurrence> todel)
		{
			return Enumerable.Empty<BaseOccurrence>();
		}

		/// <summary>
		/// Deletes only the independent occurrences of _typeToClear, through one undoable
		/// CmdDeleteOcc.
		/// </summary>
		protected void ClearAll()
		{
			var toClear = new List<BaseOccurrence>();
			foreach (var occ in _organizer.GetOrganizerOccurrences(_typeToClear))
			{
				if (occ.Independent)
				{
					toClear.Add(occ);
				}
			}

			_deleteAll = new CmdDeleteOcc(_organizer, _graphicsControl, toClear, false);
			_deleteAll.Execute();
		}

		/// <summary>
		/// Library lookup by part number and variant that follows the case-sensitivity option set
		/// in SetUpImportDelegate.
		/// </summary>
		protected GUIDVer getLibent(string partname, string variant, params CATEGORY[] cat)
		{
			return ProjectLibPool.GetGVByPartNumberCat(partname, variant, _caseSensitiveNames, true, cat);
		}

		/// <summary>
		/// Splits optiondef on '|' and collects the Id of every project electric option whose name
		/// matches one of the pieces. Given "A|B", options named A and B both end up enabled on w.
		/// One piece can match several options, and duplicate Ids are not removed. The method
		/// returns null when nothing matches.
		/// </summary>
		protected CmdPropertyChange setOption(BaseOccurrence w, string optiondef)
		{
			// turn the option def into a list of strings
			string[] options = optiondef.Split('|');

			// turn the options into a list of option indices (if any were found)
			List<string> optionIndices = new List<string>();
			foreach (string enabledOpt in options)
			{
				foreach (ElectricOption o in FlexProject.CurrentProject.ElOptions)
				{
					if (o.Name.Match(enabledOpt, true, true))
						optionIndices.Add(o.Id);
				}
			}

			// as long as something needs enabling
			if (optionIndices.Count > 0)
			{
				// create the new option: all listes as enabled
				var newOption = new ExchElOptions(optionIndices, w);

				CmdPropertyChange comp = new CmdPropertyChange(_organizer.CurrentView, false, false);
				// The old ElOptions value is cloned, so the change command holds its own copy to
				// restore on undo.
				comp.AddChangedItem(new ChangedItem(w, "ElOptions", w.ElOptions.Clone(), newOption, false));

				comp.Execute();
				
                return comp;
			}
			else
				return null;

		}
		protected void PropagateTasks(bool raiseDataChange)
		{
			PropagateTasks(_outputTasks, _studioTasks, raiseDataChange);
		}

		protected void UnpropagateTasks(bool raiseDataChange)
		{
			UnpropagateTasks(_outputTasks, _studioTasks, raiseDataChange);
		}

		/// <summary>
		/// Adds each task of the source list to the master list; UnpropagateTasks removes the same
		/// instances again.
		/// </summary>
		private static void PropagateTasks(TaskList source, TaskList masterTaskList, bool raiseDataChange)
		{
			foreach (TaskInfo taskInfo in source)
			{
				masterTaskList.Add(taskInfo);
			}
		}

		private static void UnpropagateTasks(TaskList source, TaskList masterTaskList, bool raiseDataChange)
		{
			foreach (TaskInfo taskInfo in source)
			{
				masterTaskList.Remove(taskInfo);
			}
		}

		protected IEqualityComparer<string> GetStringComparer()
		{
			return GetStringComparer(_caseSensitiveNames);
		}

		protected IEqualityComparer<string> GetStringComparer(bool caseSensitive)
		{
			// Both comparers use current-culture rules; the flag only decides whether case counts.
			return caseSensitive ? StringComparer.CurrentCulture : StringComparer.CurrentCultureIgnoreCase;

		}

		/// <summary>
		/// Converts a vector into the default unit of the given class by dividing each component by
		/// that unit's Ratio. With Ratio 1000, (2000, 500, 0) becomes (2, 0.5, 0).
		/// </summary>
		protected Vector3 ScaleVector(Vector3 val, UNIT_CLASS uClass)
		{
			Unit defaultUnit = Core.Settings.Settings.GetUnits().GetDefaultUnit(uClass.ToUnitClass());

			double scale = 1 / defaultUnit.Ratio;
			return new Vector3(
				(float)(val.x * scale),
				(float)(val.y * scale),
				(float)(val.z * scale));
		}
	}
}
