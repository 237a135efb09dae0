/*
 * Deletes a set of scene renderables as one undoable command and restores them on Undo. The
 * constructors skip objects whose Delete action is disabled, build the undo description and wrap
 * each remaining object with its parent in a RemoveItem. Execute removes them through
 * DeleteObjects. Redo repeats the removal and also drops relations and loads step data. Undo walks
 * the list backwards and re-adds each item to its parent. Selection events and tree view updates
 * are held back around each pass, the view is rendered at the end, and four empty virtual hooks
 * let subclasses act around each delete and restore.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;

namespace QUADATO.Harness.Actuator.Commands.Common
{
	public class CmdDeleteGraph : BasePointCommand
	{
		/// <summary>
		/// Records one removed object and the parent it was taken from, both by reference and by
		/// ID, so Undo knows where to re-add it.
		/// </summary>
		protected class RemoveItem
		{
			protected string _parent = null;
			protected IRenderable _parentR = null;

			protected string _item = null;
			protected IRenderable _itemR = null;

			//additional
			protected string _prevRndrId = null;
			protected string _nextRndrId = null;

			/// <summary>
			/// Returns whatever RenderableConfig.Find gives for the stored ID, and falls back to
			/// the reference captured at construction only when that lookup returns null.
			/// </summary>
			public IRenderable Parent
			{
				get
				{
					if (RenderableConfig.Find(this._parent) != null)
					{
						return (RenderableConfig.Find(this._parent));
					}
					return this._parentR;
				}
			}

			/// <summary>
			/// Resolved the same way as Parent: lookup by stored ID first, captured reference
			/// second.
			/// </summary>
			public IRenderable Item
			{
				get
				{
					if (RenderableConfig.Find(this._item) != null)
					{
						return (RenderableConfig.Find(this._item));
					}
					return this._itemR;
				}
			}

			public string PrevRndrID
			{
				get { return this._prevRndrId; }
				set { this._prevRndrId = value; }
			}

			public string NextRndrID
			{
				get { return this._nextRndrId; }
				set { this._nextRndrId = value; }
			}

			/// <summary>
			/// Both arguments must be non-null because their ID is read here.
			/// </summary>
			public RemoveItem(IRenderable parent, IRenderable item)
			{
				this._parentR = parent;
				this._itemR = item;

				this._parent = parent.ID;
				this._item = item.ID;
				this._prevRndrId = this._nextRndrId = null;
			}
		}

		/// <summary>
		/// Objects to delete in processing order; DeleteObjects sorts it and appends emptied file
		/// renderables, and Undo walks it backwards.
		/// </summary>
		protected List<RemoveItem> _GraphObj;
		/// <summary>
		/// Created anew on each DeleteObjects call and executed after the main removal loop.
		/// </summary>
		private CmdMultiCmdHandler _multiCmdHandler;
		private LibEntity _entity;

		#region constructors

		public CmdDeleteGraph(LibEntity entity, IGraphicsControl GraphicsControl, IRenderable GraphObject)
			: this(entity, GraphicsControl, new IRenderable[] { GraphObject })
		{
			this._repeatable = false;
		}

		public CmdDeleteGraph(IGraphicsControl GraphicsControl, IRenderable GraphObject)
			: this(null, GraphicsControl, new IRenderable[] { GraphObject })
		{
			this._repeatable = false;
		}

		/// <summary>
		/// The description is built before the list is filled, and both skip the same
		/// delete-disabled objects, so the count in the description matches the entries.
		/// </summary>
		public CmdDeleteGraph(LibEntity entity, IGraphicsControl GraphicsControl, IEnumerable<IRenderable> GraphObjects)
			: this(entity, GraphicsControl)
		{
			this.GenerateUndoName(GraphObjects);
			this.FillGraphObj(GraphObjects);
		}

		public CmdDeleteGraph(IGraphicsControl GraphicsControl, IEnumerable<IRenderable> GraphObjects)
			: this(null, GraphicsControl, GraphObjects)
		{ }

		private CmdDeleteGraph(LibEntity entity, IGraphicsControl GraphicsControl)
			: base(GraphicsControl, null)
		{
			this._repeatable = false;
			this._UndoName = "Delete";
			this.RequiresWaitCursor = true;
			this._entity = entity;
		}
		#endregion

		#region CmdDeleteGrapgh_Props

		public bool CheckRelations
		{
			set { this._checkRelations = value; }
			get { return this._checkRelations; }
		}

		#endregion CmdDeleteGrapgh_Props

		#region CmdDeleteGraph_Methods

		/// <summary>
		/// The first deletion goes through DeleteObjects, not Redo.
		/// </summary>
		public override void Execute()
		{
			base.Execute();
			this.DeleteObjects();
			this.Finish();
		}

		public override object Clone()
		{
			return null;
		}

		/// <summary>
		/// Reverse order matters: DeleteObjects appends emptied file renderables after their
		/// children, so walking backwards re-adds a file renderable before its children are put
		/// back into it. Objects that are still attached are not re-added, but the hooks still run
		/// for them.
		/// </summary>
		public override void Undo()
		{
			_graphicsControl.SelectSet.Clear();
			this.DisableTreeViewUpdate();

			for (int i = this._GraphObj.Count - 1; i >= 0; i--)
			{
				RemoveItem items = this._GraphObj[i];
				IRenderable obj = items.Item;
				this.BeforeDeleteUndo(items);
				obj.BeforeDeleteUndo();
				if (!obj.Attached)
				{
					items.Parent.Add(obj);
				}

				//--adding-post-processing
				obj.AfterDeleteUndo();
				this.AfterDeleteUndo(items);
			}

			this._graphicsControl.Render();
			this.EnableTreeViewUpdate();
			base.Undo();
		}

		public override void Redo()
		{
			this.DisableTreeViewUpdate();
			_graphicsControl.SelectSet.RaiseSelChanged = false;

			if (this._GraphObj != null)
			{
				LibEntity entity = null;
				int fid = -1;

				// Step data is loaded only for a 3D library view that has an entity; fid stays -1
				// otherwise, or when StorageRead is null, and then loading is skipped.
				if (this._graphicsControl is IGraphicsControl3DLib)
				{
					entity = ((IGraphicsControl3DLib)this._graphicsControl).Entity;

					if (entity != null)
					{
						fid = LibrarySystem.Provider.StorageRead?.StorageOpenRead(entity.GuidVer) ?? -1;
					}
				}

				foreach (RemoveItem item in this._GraphObj)
				{
					this._graphicsControl.SelectSet.Remove(item.Item);
					// Unlike the first pass in DeleteObjects, Redo also removes the item's
					// relations and reloads step data before the removal.
					this._graphicsControl.SceneManager.Relations.RemoveRelations(item.Item.ID);

					this.BeforeDelete(item);
					item.Item.BeforeDelete();

					if (fid != -1)
					{
						// Loads step data into every element that has a StepGUID, using the
						// storage handle opened above, while the item is still in its parent.
						item.Item.ForEach(b =>
						{
							if (b.StepGUID != null)
								b.LoadStepData(fid, LibrarySystem.Provider);
						});
					}
					item.Parent.Remove(item.Item);
					item.Item.AfterDelete();
					this.AfterDelete(item);
				}

				this._graphicsControl.KeyPoints.ClearChildren();

				// The read handle is closed only after every item has been processed.
				if (fid != -1)
				{
					LibrarySystem.Provider.StorageRead?.StorageClose(fid, false);
				}
			}
			// Notifications were held back during the loop, so one change event with null is
			// raised for the whole batch.
			_graphicsControl.SelectSet.RaiseSelChanged = true;
			_graphicsControl.SelectSet.OnSelectionChanged(null);
			this._graphicsControl.Render();
			this.EnableTreeViewUpdate();
			base.Redo();
		}

		public override void Break()
		{
			this._invoker.AwakeSuspendCommands(this);
			base.Break();
		}

		/// <summary>
		/// Only when the command is not undone are removed objects that are no longer attached
		/// disposed; after an Undo they are back in the scene and stay alive.
		/// </summary>
		public override void Dispose()
		{
			if (!this._unDone)
			{
				foreach (RemoveItem item in this._GraphObj)
				{
					if (!item.Item.Attached)
					{
						item.Item.Dispose();
					}
				}
			}
		}

		#endregion CmdDeleteGraph_Methods

		#region protected_methods

		/// <summary>
		/// For a TransferManeuvre object its parent is deleted instead, and the grandparent is the
		/// parent to restore into. Objects with Delete disabled are skipped.
		/// </summary>
		private void FillGraphObj(IEnumerable<IRenderable> lst)
		{
			if (this._GraphObj == null)
			{
				this._GraphObj = new List<RemoveItem>();
			}
			RemoveItem remItem;
			IRenderable parentRndr;
			foreach (IRenderable i in lst)
			{
				if (Utils.TestFlag((int)i.DisabledActions, (int)RenderableActionType.Delete))
				{
					continue;
				}
				parentRndr = (i.TransferManeuvre ? i.Parent : i);
				remItem = new RemoveItem(parentRndr.Parent, parentRndr);
				this._GraphObj.Add(remItem);
			}
		}

		/// <summary>
		/// Sets the undo description to the single object's name, or to the count; for example,
		/// three deletable objects give "3". A TransferManeuvre object counts as its parent.
		/// </summary>
		private string GenerateUndoName(IEnumerable<IRenderable> lst)
		{
			List<IRenderable> delete = new List<IRenderable>();
			foreach (IRenderable i in lst)
			{
				if (Utils.TestFlag((int)i.DisabledActions, (int)RenderableActionType.Delete))
				{
					continue;
				}
				if (i.TransferManeuvre)
				{
					delete.Add(i.Parent);
				}
				else
				{
					delete.Add(i);
				}
			}
			if (delete.Count == 1)
			{
				this._UndoDescription = (delete[0]).Name;
			}
			else
			{
				this._UndoDescription = delete.Count.ToString();
			}

			return null;
		}

		private void DeleteObjects()
		{
			List<RemoveItem> extraRItems = new List<RemoveItem>();

			this._multiCmdHandler = new CmdMultiCmdHandler(this._graphicsControl);

			if (this._GraphObj != null)
			{
				this.DisableTreeViewUpdate();
				this._graphicsControl.SelectSet.RaiseSelChanged = false;
				// The comparison moves R3DLeadingPath items after all others, so they are removed
				// last and restored first by Undo. List.Sort is unstable, so the order among the
				// other items may change.
				this._GraphObj.Sort((ri1, ri2) =>
				{
					if (ri1.Item is R3DLeadingPath && !(ri2.Item is R3DLeadingPath))
						return 1;
					if (ri2.Item is R3DLeadingPath && !(ri1.Item is R3DLeadingPath))
						return -1;
					return 0;
				});
				foreach (RemoveItem item in this._GraphObj)
				{
					this._graphicsControl.SelectSet.Remove(item.Item);
					this.BeforeDelete(item);
					item.Item.BeforeDelete();
					item.Parent.Remove(item.Item);
					item.Item.AfterDelete();
					this.AfterDelete(item);
					// A file renderable left with no children is queued for removal too. For
					// example, deleting both children A and B of file F queues F after B.
					if (item.Parent is R3DFileRenderable && item.Parent.ChildCount == 0 && item.Parent.Parent != null)
					{
						extraRItems.Add(new RemoveItem(item.Parent.Parent, item.Parent));
					}
				}
				this._multiCmdHandler.Execute();

				//do that so that undo recreates
				//in proper order
				//not more 2 R3DFileRenderables!!!
				foreach (RemoveItem i in extraRItems)
				{
					// Queued file renderables are removed without the hooks and appended, giving
					// [A, B, F], so Undo re-adds F before B and A.
					this._graphicsControl.SelectSet.Remove(i.Item);
					i.Parent.Remove(i.Item);
					this._GraphObj.Add(i);
				}

				this._graphicsControl.SelectSet.RaiseSelChanged = true;
				this._graphicsControl.SelectSet.OnSelectionChanged(null);
				this._graphicsControl.KeyPoints.ClearChildren();
				this.EnableTreeViewUpdate();
			}

			// The view is rendered even when there was nothing to delete.
			this._graphicsControl.Render();
		}

		protected virtual void BeforeDelete(RemoveItem rItem) { }

		protected virtual void AfterDelete(RemoveItem rItem) { }

		protected virtual void BeforeDeleteUndo(RemoveItem rItem) { }

		protected virtual void AfterDeleteUndo(RemoveItem rItem) { }

		#endregion
	}
}
