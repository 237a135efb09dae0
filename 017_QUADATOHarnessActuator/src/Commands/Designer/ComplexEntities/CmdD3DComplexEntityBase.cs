/*
 * Abstract base for designer commands that act on one complex entity. It pairs that entity with a
 * multi-command handler that collects sub-commands while a subclass executes. Undo, Redo and
 * Dispose first forward to that handler and then to the base command, so the sub-commands are
 * reverted before the command's own state. CouldGenerateName turns a selection into a ready,
 * unexecuted rename command for the entity.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.ComplexEntities;
using QUADATO.Harness.ProjectCore.Exceptions;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.Core.Serialization.FlexStream;
using System.Windows.Forms;
using QUADATO.Harness.IO;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Core.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities
{
	public abstract class CmdD3DComplexEntityBase
		: BaseCommands.CmdD3DBaseWithOp
	{
		#region Properties & members

		/// <summary>
		/// Created in the constructor with tree view update handling on and PropagateBreak set;
		/// subclasses add their sub-commands here during Execute.
		/// </summary>
		protected CmdOccMultiCmdHandler _subCommands;
		protected OccComplexEntity ComplexEntity { get; set; }

		protected RelationSolver Solver
		{
			// Each access returns the same process-wide singleton, so subclasses share solver
			// state with the rest of the program.
			get { return Singleton<RelationSolver>.Instance; }
		}

		#endregion Properties & members

		#region Constructors

		/// <summary>
		/// cpxEntity may be null; CouldGenerateName then reports false and produces no rename.
		/// </summary>
		protected CmdD3DComplexEntityBase(FlexDesigner designer, OccComplexEntity cpxEntity = null) : base(designer)
		{
			_subCommands = new CmdOccMultiCmdHandler(designer, false, true)
			{
				HandleTreeviewUpdate = true,
				PropagateBreak = true
			};
			this.ComplexEntity = cpxEntity;
		}

		#endregion Constructors

		#region Overriden methods

		/// <summary>
		/// The sub-commands are undone before the base command, the reverse of the order in which
		/// they were built on top of it.
		/// </summary>
		public override void Undo()
		{
			if (_subCommands != null)
				_subCommands.Undo();
			base.Undo();
		}

		public override void Redo()
		{
			if (_subCommands != null)
				_subCommands.Redo();
			base.Redo();
		}
		public override void Dispose()
		{
			if (_subCommands != null)
				_subCommands.Dispose();
			base.Dispose();
		}
		#endregion Overriden methods

		#region Protected methods

		/// <summary>
		/// Returns true only when an entity is set and the entity itself can derive a new name from
		/// selectedOccs. renameCmd then changes Name from the current value to the generated one.
		/// The rename is only built here, so the caller must execute or queue it for the name to
		/// change.
		/// </summary>
		protected bool CouldGenerateName(IList<BaseOccurrence> selectedOccs, out CmdPropertyChange renameCmd)
		{
			renameCmd = null;
			string newComplexEntityName;
			if (ComplexEntity != null && ComplexEntity.CouldGenerateName(selectedOccs, out newComplexEntityName))
			{
				renameCmd = new CmdPropertyChange(_graphicsControl);
				renameCmd.AddChangedItem(new ChangedItem(ComplexEntity, "Name", ComplexEntity.Name, newComplexEntityName));

				return true;
			}
			else
				return false;
		}

		#endregion Protected methods
	}
}
