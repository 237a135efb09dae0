/*
 * Records property changes as parent, property name, old value and new value, and writes them back
 * by reflection for Undo and Redo. Undo writes every old value in insertion order and Redo every
 * new value; each then passes the same step to an attached multi-command and renders when
 * _forceRender is set. Execute runs DoExecute, executes the attached multi-command, then finishes
 * with _finishStatus. The base DoExecute writes no values itself; with relation handling on, it
 * turns translation and magnitude changes into a separate multi-command, built in HandleTransform,
 * that also carries the commands produced by related objects.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
#endregion

namespace QUADATO.Harness.Actuator.Commands.Common
{
	/// <summary>
	/// Command - Property Storage
	/// </summary>
	public class CmdPropertyStorage : BasePointCommand, IPropertyStorage
	{
		#region Protected Fields
			protected object _ParentObject;
			protected BaseMultiCmdHandlerCmd _multiCmd;
		#endregion

		#region Public Constructors
		public CmdPropertyStorage(IGraphicsControl GraphicsControl, object ParentObject, string ChangedProperty,
				object OldValue, object NewValue) : this(GraphicsControl)
		{
			AddChangedItem(new ChangedItem(ParentObject, ChangedProperty, OldValue, NewValue, false));
		}

		protected List<ChangedItem> _changedItems = new List<ChangedItem>();
		/// <summary>
		/// Defaults to true, so the one-argument and five-argument constructors render after Undo
		/// and Redo; only the forceRender constructor can turn it off.
		/// </summary>
		protected bool _forceRender = true;
		protected CommandStatus _finishStatus = CommandStatus.FINISHED_SUCCESSFUL;
		/// <summary>
		/// Read only by DoExecute; it defaults to true here, while CmdPropertyChange sets it from
		/// its own arguments.
		/// </summary>
		protected bool _handleRelations = true;

		public CmdPropertyStorage(IGraphicsControl GraphicsControl, bool forceRender)
			: base(GraphicsControl,null)
		{
			_repeatable = false;
			_forceRender = forceRender;
		}
		public CmdPropertyStorage(IGraphicsControl GraphicsControl)
			: base(GraphicsControl,null)
		{
			_repeatable = false;
		}

		#endregion

		#region IPropertyStorage Interface

		public void AddChangedItem(object parent,string propertyName, object oldValue, object newValue)
		{
			AddChangedItem(new ChangedItem(parent,propertyName,oldValue,newValue,false));
		}
		public void AddChangedItem(ChangedItem ChangedItem)
		{
			_changedItems.Add(ChangedItem);
			// The undo description follows the last item added through this method;
			// AddChangedItems adds items without changing it.
			_UndoDescription = ChangedItem.PropertyName;
		}

		public void AddChangedItems(IEnumerable<ChangedItem> items)
		{
			_changedItems.AddRange(items);
		}

		#endregion
		#region Disposable

		public override void Dispose()
		{
			_ParentObject = null;
			_multiCmd = null;
			_changedItems.Clear();
			_changedItems = null;
			base.Dispose ();
		}

		#endregion

		#region Public Methods

		public override void Execute()
		{
			base.Execute();
			DoExecute();
			if (_multiCmd!= null)
				_multiCmd.Execute();
			base.Finish(_finishStatus);
		}

		public List<ChangedItem> ChangedItems
		{
			get { return _changedItems; }
		}

		public override void Undo ()
		{
			base.Undo ();
			foreach (var item in _changedItems) {
				SetValue (item, item.OldValue);
			}

			if (_multiCmd != null) {
				_multiCmd.Undo ();
			}

			if (_forceRender)
				_graphicsControl.Render();
		}
		public override void Redo()
		{
			base.Redo();
			foreach (var item in _changedItems)
			{
				SetValue(item, item.NewValue);
			}

			if (_multiCmd != null)
				_multiCmd.Redo();

			if (_forceRender)
				_graphicsControl.Render();
		}
		public override Object Clone() { return null; }

		// helpers

		private static void SetValue(ChangedItem chIt, object value)
		{
			// The property is looked up among the public and non-public instance properties of the
			// parent's runtime type.
			var pInfo = chIt.ParentObject.GetType().GetProperty(chIt.PropertyName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

			// Null is written only to reference-type and nullable properties; for another value type
			// the failure is reported and the property keeps its current value.
			if (value == null)
			{
				if (!pInfo.PropertyType.IsValueType || Nullable.GetUnderlyingType(pInfo.PropertyType) != null)
				{
					pInfo.SetValue(chIt.ParentObject, null, null);
					return;
				}
				RedPillMod.FailByPET("Could not set NULL to property {0}.{1}".FormatMe(pInfo.DeclaringType?.Name ?? string.Empty, pInfo.Name));
				return;
			}
			// The check uses the value's runtime type with no conversion: for example, a boxed int
			// given for a long property fails IsAssignableFrom and is reported instead of written.
			if (pInfo.PropertyType.IsAssignableFrom(value.GetType()))
			{
				pInfo.SetValue(chIt.ParentObject, value, null);
				return;
			}

			RedPillMod.FailByPET("Could not set value of type [{0}] to property {2}.{1}".FormatMe(value.GetType().Name, pInfo.Name, pInfo.DeclaringType.Name));
		}

		#region Multicommand

		/// <summary>
		/// Set MultiCmdHandlerCommand, which is executed, undone and redone along with this command
		/// </summary>
		/// <param name="multiCmd"></param>
		public void SetMultiCommand(BaseMultiCmdHandlerCmd multiCmd)
		{
			_multiCmd = multiCmd;
		}

		#endregion

		#endregion

		#region Protected Methods

		protected virtual void DoExecute()
		{
			if (_handleRelations)
			{
				var dynItem = new List<ChangedItem>();
				foreach (var ch in _changedItems)
				{
					// Example: a Translation_VH change on a transform renderable whose old list
					// holds NumVal 1, 2, 3 becomes a Translation change with old value Vector3(1,
					// 2, 3); each list must hold at least three ValueHolders. Magnitude_VH items
					// pass through unchanged, and other properties are left out.
					if (ch.PropertyName == "Translation_VH" && ch.ParentObject is R3DBaseTransformRenderable)
					{
						Vector3 oldValue = new Vector3((float)(ch.OldValue as List<ValueHolder>)[0].NumVal, (float)(ch.OldValue as List<ValueHolder>)[1].NumVal, (float)(ch.OldValue as List<ValueHolder>)[2].NumVal);
						Vector3 newValue = new Vector3((float)(ch.NewValue as List<ValueHolder>)[0].NumVal, (float)(ch.NewValue as List<ValueHolder>)[1].NumVal, (float)(ch.NewValue as List<ValueHolder>)[2].NumVal);
						dynItem.Add(new ChangedItem(ch.ParentObject, "Translation", oldValue, newValue, false));
					}
					else if (ch.PropertyName == "Magnitude_VH")
					{
						dynItem.Add(ch);
					}
				}

				// When nothing qualifies, no multi-command is built and Execute keeps its usual
				// finish status.
				if (dynItem.Count > 0)
					HandleTransform(dynItem);
			}
		}

		#endregion

		#region Private Methods
		#region Transform

		private void HandleTransform(List<ChangedItem> ChangedItems)
		{
			var changedItemDictionary = new Dictionary<IRenderable, List<ChangedItem>>();
			var cmdPropChange = new CmdPropertyChange(_graphicsControl);
			CmdMultiCmdHandler cMultiCmd = new CmdMultiCmdHandler(_graphicsControl);

			// Every item goes into one CmdPropertyChange and is also grouped by its parent
			// renderable, so the relations of each parent are invoked once with all of its
			// changes.
			foreach (ChangedItem item in ChangedItems)
			{
				cmdPropChange.AddChangedItem(item);

				if (!changedItemDictionary.TryGetValue((item.ParentObject as IRenderable), out List<ChangedItem> cItems))
				{
					cItems = new List<ChangedItem>();
					changedItemDictionary.Add((item.ParentObject as IRenderable), cItems);
				}

				cItems.Add(item);
			}

			List<DynamicCommandItem> lResult = new List<DynamicCommandItem>();
			// Each parent renderable asks its relations for the ChildrenPropertyChanged follow-up
			// items, which are collected across all parents.
			foreach (IRenderable trItem in changedItemDictionary.Keys)
				lResult.AddRange(_graphicsControl.SceneManager.Relations.InvokeRelatedObjects(trItem, trItem.ID, RelationAction.ChildrenPropertyChanged, changedItemDictionary[trItem]));
			
			// The property change is added before the relation commands, and the whole
			// multi-command is run through the invoker rather than directly.
			cMultiCmd.AddCommand(cmdPropChange);
			cMultiCmd.CreateCommandsFromRelActionItem(lResult);
			this._invoker.ExecuteCommand(cMultiCmd);
			this._finishStatus = CommandStatus.FINISHED_SUCCESSFUL;
		}

		#endregion
		#endregion
	}
}
