/*
 * Commands that change which group renderables belong to, built on the AddGroup, RemoveGroup and
 * RemoveFormGroup helpers of cmdGroupBase. Each command records the affected items as GroupItem
 * entries at construction, applies the change in Redo and applies the inverse in Undo, with the
 * list reversed through ToReverse. CmdDeleteGroup removes a whole group, CmdChangeGroup moves
 * items into a group and CmdMoveFromGroup moves them out of one.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Commands.Common
{
	public class CmdDeleteGroup : cmdGroupBase
	{
		private IRenderableGroup _grouptoDelete = null;
		private List<GroupItem> _itemsinGroup = null;

		/// <summary>
		/// The children are recorded here, so Undo restores the members the group had when the
		/// command was built. A null group leaves every field null, and Execute then does nothing.
		/// </summary>
		public CmdDeleteGroup(IGraphicsControl ctrl, IRenderableGroup grouptoDelete) : base(ctrl)
		{
			this._UndoName = "Remove group";
			if (grouptoDelete != null)
			{//single only
				this._grouptoDelete = grouptoDelete;
				var i = grouptoDelete as IRenderable;
				this._parentNode = grouptoDelete.Parent;
				this._UndoDescription = $"Removing a group {i.Name}. Items {i.ChildCount}.";
				this._itemsinGroup = new List<GroupItem>();
				foreach (IRenderable rndr in i.Children)
				{
					this._itemsinGroup.Add(new GroupItem(rndr));
				}
			}
		}

		/// <summary>
		/// The group is re-attached to its old parent before its items are added back into it, in
		/// reverse order of the recorded list.
		/// </summary>
		public override void Undo()
		{
			base.Undo();

			//add to parent
			this._parentNode.Add(this._grouptoDelete);

			//add items to new group graphobj
			this.AddGroup(this._grouptoDelete, ToReverse(this._itemsinGroup));
		}

		public override void Redo()
		{
			base.Redo();

			//remove buisness objs
			this.RemoveGroup(this._grouptoDelete, this._itemsinGroup);
		}

		/// <summary>
		/// With no group, the command reports success at once and raises the after-execute event
		/// without touching the scene.
		/// </summary>
		public override void Execute()
		{
			if (this._grouptoDelete != null)
			{
				base.Execute();
			}
			else
			{
				this._cmdStatus = CommandStatus.FINISHED_SUCCESSFUL;
				this.OnAfterExecute(new CommandBaseEventArgs());
			}
		}

		public override object Clone()
		{
			return null;
		}
	}

	public class CmdChangeGroup : cmdGroupBase
	{
		private IRenderableGroup _where = null;
		private IRenderable _from = null;
		private List<GroupItem> _items = null;

		public CmdChangeGroup(IGraphicsControl ctrl, IRenderable from, IRenderableGroup where, params IRenderable[] items)
			: this(ctrl, from, where, (IEnumerable<IRenderable>)items)
		{}

		public CmdChangeGroup(IGraphicsControl ctrl, IRenderable from, IRenderableGroup where, IEnumerable<IRenderable> items) : base(ctrl)
		{
			this._from = from;
			this._where = where;
			this._items = new List<GroupItem>();

			foreach (IRenderable rndr in items)
			{
				this._items.Add(new GroupItem(rndr));
			}
		}

		/// <summary>
		/// Inverse of Redo: items go from the target group back to their source, walked in reverse.
		/// </summary>
		public override void Undo()
		{
			base.Undo();
			this.RemoveFormGroup(this._where, this._from, ToReverse(this._items));
		}

		/// <summary>
		/// Raises the before-execute event itself instead of calling base.Execute. If any item has
		/// Translate disabled, the whole move is broken off before anything changes; otherwise the
		/// change is applied through Redo.
		/// </summary>
		public override void Execute()
		{
			this.OnBeforeExecute(new CommandBaseEventArgs());

			this._cmdStatus = CommandStatus.WORKING;
			foreach (GroupItem item in this._items)
			{
				if (Utils.TestFlag((int)item.ItemRndr.DisabledActions, (int)RenderableActionType.Translate))
				{
					this.Break();
					return;
				}
			}
			this.Redo();
			this.Finish();
		}

		public override void Redo()
		{
			base.Redo();
			this.AddGroup(this._where, this._items);
		}
	}

	public class CmdMoveFromGroup : cmdGroupBase
	{
		private IRenderableGroup _from = null;
		private IRenderable _where = null;
		private List<GroupItem> _items = null;

		public CmdMoveFromGroup(IGraphicsControl ctrl, IRenderableGroup from, IRenderable where, params IRenderable[] items) : this(ctrl, from, where, (IEnumerable<IRenderable>)items)
		{
		}

		public CmdMoveFromGroup(IGraphicsControl ctrl, IRenderableGroup from, IRenderable where, IEnumerable<IRenderable> items) : base(ctrl)
		{
			this._from = from;
			this._where = where;
			this._items = new List<GroupItem>();

			foreach (IRenderable rndr in items)
			{
				this._items.Add(new GroupItem(rndr));
			}
		}

		/// <summary>
		/// Puts the items back into the source group in reverse order.
		/// </summary>
		public override void Undo()
		{
			base.Undo();
			this.AddGroup(this._from, ToReverse(this._items));
		}

		public override void Redo()
		{
			base.Redo();
			this.RemoveFormGroup(this._from, this._where, this._items);
		}
	}

	/// <summary>
	/// Per-item record for group commands. The neighbor IDs start as null and the matrix starts as
	/// Matrix4Transform.Invalid.
	/// </summary>
	public class GroupItem
	{
		public IRenderable ItemRndr;
		public string PrevRndrId;
		public string NextRndrId;
		public Matrix4Transform Mtx;

		public GroupItem(IRenderable item)
		{
			this.ItemRndr = item;
			this.PrevRndrId = this.NextRndrId = null;
			this.Mtx = Matrix4Transform.Invalid;
		}
	}
}
