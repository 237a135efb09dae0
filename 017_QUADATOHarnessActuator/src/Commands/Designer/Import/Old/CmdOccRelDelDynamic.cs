/*
 * Undoable commands that remove or add one relation between a master occurrence and another
 * occurrence. CmdOccRelDelDynamic removes the stored relation in Redo and adds it back in Undo,
 * keeping its order, supported actions and tree-view visibility. CmdOccRelAddDynamic swaps the two
 * directions. Execute calls the type's own Redo and marks the command finished, so a delete
 * command removes the relation and an add command adds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using FD = QUADATO.Harness.ProjectCore.FlexDesigner;


namespace QUADATO.Harness.Actuator.Commands.Designer.Import.Old
{
	public class CmdOccRelDelDynamic : Core.Commands.Command
	{
		protected FlexBaseOrganizer _org;
		protected IRelation _rel;
		protected BaseOccurrence _master;

		/// <summary>
		/// The relation object is kept so Undo can re-create it with the same properties after
		/// removal.
		/// </summary>
		public CmdOccRelDelDynamic(FlexBaseOrganizer org, IRelation rel, BaseOccurrence master)
		{
			_org = org;
			_master = master;
			_rel = rel;
		}

		/// <summary>
		/// Removes the master's relation of the given type to the slave.
		/// </summary>
		public CmdOccRelDelDynamic(FlexBaseOrganizer org, BaseOccurrence master, BaseOccurrence slave, RelationType relType)
			: this(org, org.GetSlaveRelationsOcc(master).FirstOrDefault(r => r.Type == relType && r.ID == slave.ID), master)
		{
		}

		public override void Execute()
		{
			Redo();
			_cmdStatus = CommandStatus.FINISHED_SUCCESSFUL;
		}

		public override void Undo()
		{
			BaseUndo();
			// Restoring re-uses the stored order, actions and tree-view flag, so the relation
			// returns where it was.
			_org.AddOccOccRelation(_master, _rel.GetObject() as BaseOccurrence, _rel.Type, _rel.Order, _rel.RelationSupportedActions, _rel.TreeViewVisible);
		}

		public override void Redo()
		{
			BaseRedo();
			// Removal matches the master, the related occurrence and the relation type, not the
			// relation instance.
			_org.RemoveOccRelations(_master, _rel.GetObject() as BaseOccurrence, _rel.Type);
		}

		/// <summary>
		/// These helpers let the subclass run Command.Undo and Command.Redo while still replacing
		/// this class's relation handling.
		/// </summary>
		protected void BaseUndo()
		{
			base.Undo();
		}

		protected void BaseRedo()
		{
			base.Redo();
		}

		/// <summary>
		/// No undo name or description is shown, and assignments are ignored.
		/// </summary>
		public override string UndoName { get { return ""; } set { } }
		public override string UndoDescription { get { return ""; } set { } }

		public override void Suspend() { }
		public override void Awake() { }
		public override object Clone() { return null; }
	}

	/// <summary>
	/// Command for saving child-parent relatoions ...
	/// </summary>
	public class CmdOccRelAddDynamic : CmdOccRelDelDynamic
	{
		/// <summary>
		/// Builds the relation from the slave's ID and type, then sets its order, tree-view
		/// visibility and a copy of the actions.
		/// </summary>
		public CmdOccRelAddDynamic(FlexBaseOrganizer org, BaseOccurrence master, BaseOccurrence slave, RelationType relType, int order, IEnumerable<RelationAction> actions, bool AddToTreeView)
			: base(org, null, master)
		{
            _rel = new OccurrenceRelation(slave.ID, relType)
            {
                TreeViewVisible = AddToTreeView,
                RelationSupportedActions = new List<RelationAction>(actions),
                Order = order
            };
		}

		/// <summary>
		/// Adds the relation at the given order, shown in the tree view.
		/// </summary>
		public CmdOccRelAddDynamic(FlexBaseOrganizer org, BaseOccurrence master, BaseOccurrence slave, RelationType relType, IEnumerable<RelationAction> actions, int index)
			: this(org, master, slave, relType, index, actions, true)
		{
		}

		/// <summary>
		/// Adds the given relation to the master.
		/// </summary>
		public CmdOccRelAddDynamic(FlexBaseOrganizer org, BaseOccurrence master, IRelation rel)
			: base(org, rel, master)
		{
		}
		/// <summary>
		/// Adding is undone by removing the relation by master, related occurrence and type.
		/// </summary>
		public override void Undo()
		{
			BaseUndo();
			_org.RemoveOccRelations(_master, _rel.GetObject() as BaseOccurrence, _rel.Type);
		}

		/// <summary>
		/// Redo, which Execute also calls, adds the relation with its stored order, actions and
		/// tree-view flag.
		/// </summary>
		public override void Redo()
		{
			BaseRedo();
			_org.AddOccOccRelation(_master, _rel.GetObject() as BaseOccurrence, _rel.Type, _rel.Order, _rel.RelationSupportedActions, _rel.TreeViewVisible);
		}
	}
}
