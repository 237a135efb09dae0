/*
 * Builds a new complex entity from a list of occurrences in two stages. First, a
 * CmdD3DComplexEntityCreateDynamic sub-command creates and registers an empty entity without a
 * tree view entry. Second, a CmdD3DComplexEntityAdd command adds the occurrences. When that add
 * command ends, its AfterExecute handler either breaks the whole creation on cancel, or files the
 * add command as a sub-command, loads the entity into the tree view and finishes. Undo and Redo
 * replay the collected sub-commands. While the add command exists, the exposed actions come from
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;

namespace QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities
{
	public class CmdD3DComplexEntityCreate
		: BaseCommands.CmdD3DBase<OccComplexEntity>
	{
		#region Private members & constructors

		/// <summary>
		/// A copy taken at construction, so later changes to the caller's sequence have no effect;
		/// a null sequence makes ToList throw.
		/// </summary>
		private List<BaseOccurrence> _occs2add;
		private CmdOccMultiCmdHandler _subCmds;

		/// <summary>
		/// Kept apart from _subCmds until it succeeds, so Break can still detach its handler and
		/// break it.
		/// </summary>
		private CmdD3DComplexEntityAdd __addOccs; //putable subcommand

		private OccComplexEntity _ce;

		#endregion Protected members & constructors

		#region Constructor

		public CmdD3DComplexEntityCreate(FlexDesigner dsg, IEnumerable<BaseOccurrence> occs2add) : base(dsg)
		{
			_occs2add = occs2add.ToList();

			_subCmds = new CmdOccMultiCmdHandler(dsg, true, true)
			{
                HandleTreeviewUpdate = true
			};
		}

		#endregion Constructor

		#region Override methods

		public override void Execute()
		{
			base.Execute();
			this._subCmds.Execute();

			// false keeps the new entity out of the tree view; AddCEtoTreeview loads it only after
			// the occurrences were added.
			var dynamicCmd = new CmdD3DComplexEntityCreateDynamic(Designer, false);
			_subCmds.AddCommand(dynamicCmd);
            dynamicCmd.Execute();
			_ce = dynamicCmd.Occurrence as OccComplexEntity;

			__addOccs = new CmdD3DComplexEntityAdd(Designer, (OccComplexEntity)dynamicCmd.Occurrence, _occs2add);
			__addOccs.ParentInvoker = null;

			// Subscribed before Execute, so completion that happens within that call still reaches
			// the handler.
			__addOccs.AfterExecute += addOccs_AfterExecute;

			this.__addOccs.Execute();

			// If the command is still working after the add command started, the action list is
			// rebuilt so that the add command's actions become visible.
			if (IsWorking)
				this.ReloadActions();
		}

		private void addOccs_AfterExecute(object sender, CommandBaseEventArgs e)
		{
			CmdD3DComplexEntityAdd cmd = sender as CmdD3DComplexEntityAdd;
			// Unsubscribing first makes the handler run at most once for this add command.
			cmd.AfterExecute -= addOccs_AfterExecute;

			if (cmd.IsCanceled)
			{
				// A canceled add breaks the whole creation, and Break undoes the entity creation
				// already in _subCmds.
				this.Break();
			}
			else
			{
                AddCEtoTreeview(_ce);

                // The add command joins the replay list only here, so Undo and Redo include the
                // additions only when they succeeded.
                _subCmds.AddCommand(cmd);

				this.Finish();
			}
		}

		public override void Undo()
		{
			var selset = Designer.SelectSet;
			// Members of the entity that are still selected are deselected before the sub-commands
			// remove them.
			_ce.GetAllOccurrences().Where(selset.Selected).ForEach(selset.Remove);

            _subCmds.Undo();

			base.Undo();
		}

		public override void Redo()
		{
            // Order mirrors Undo: base first, then the replayed sub-commands, which bring the entity
            // and its members back; the tree view entry is loaded last, as Execute loads it.
            base.Redo();

			_subCmds.Redo();
			AddCEtoTreeview(_ce);
		}

		/// <summary>
		/// Undoes whatever sub-commands already ran. The handler is removed before the pending add
		/// command is broken, so it can no longer run for that command.
		/// </summary>
		public override void Break()
		{
			if (_subCmds != null)
				_subCmds.Undo();

			if (__addOccs != null)
			{
				__addOccs.AfterExecute -= addOccs_AfterExecute;
				__addOccs.Break();
			}

			base.Break();
		}
		public override void Dispose()
		{
			if (_subCmds != null)
				_subCmds.Dispose();
			base.Dispose();
		}

		/// <summary>
		/// Returns the add command's actions once it exists; before that, the list is empty.
		/// </summary>
		protected override List<ActionControlBase> CreateExposedActionList()
		{
			if (__addOccs != null)
				return __addOccs.GetExposedActions();

			return new List<ActionControlBase>();
		}

		protected override IEnumerable<ActionControlBase> GetAditionalExposedActions()
		{
			if (__addOccs != null)
				return __addOccs.GetAditionalExposedActs();
			return new ActionControlBase[0];
		}

        /// <summary>
        /// Raises Occ_Added first, then reloads the entity in the tree view with this command's
        /// update setting while tree view updates are disabled.
        /// </summary>
        private void AddCEtoTreeview(OccComplexEntity ce)
        {
            // add the oc to the treeview
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Added, this, ce);
            DisableTreeViewUpdate();
            base.Designer.ReloadOccInTreeview(ce, this.HandleTreeviewUpdate);
            EnableTreeViewUpdate();
        }

		#endregion Override methods
	}

	/// <summary>
	/// Dynamic Command for Complex Entity creation.
	/// </summary>
	public class CmdD3DComplexEntityCreateDynamic
		: CmdD3DComplexEntityDynamicBase
	{
		public CmdD3DComplexEntityCreateDynamic(FlexDesigner designer)
			: this(designer, true)
		{ }

		private bool _addToTreeview = true;

		public CmdD3DComplexEntityCreateDynamic(FlexDesigner designer, bool addToTreeview)
			: base(designer, null)
		{
			_addToTreeview = addToTreeview;
		}

		#region Command members

		public override void Execute()
		{
			base.Execute();
			Redo();
			Finish();
		}

		/// <summary>
		/// The entity is created on the first run only. Each later Redo re-adds the same instance,
		/// so references held by other commands stay valid.
		/// </summary>
		public override void Redo()
		{
			if (_complexEnt == null)
				this._complexEnt = new OccComplexEntity(this.Designer);

			this.Designer.AddOccurrence(_complexEnt, this._addToTreeview);

			base.Redo();
		}

		public override void Undo()
		{
			this.Designer.RemoveOccurrence(_complexEnt);

			base.Undo();
		}

		/// <summary>
		/// The entity is disposed only when the command is in its undone state, when the designer
		/// no longer holds it; the field is cleared in every case.
		/// </summary>
		public override void Dispose()
		{
			if (_unDone && _complexEnt != null)
				_complexEnt.Dispose();
			_complexEnt = null;

			base.Dispose();
		}

		#endregion Command members
	}
}
