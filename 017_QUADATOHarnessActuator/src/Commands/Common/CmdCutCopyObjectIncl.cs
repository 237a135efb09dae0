/*
 * Serializes a set of scene nodes to a clipboard library file and registers that file with
 * FlexClipboard, as the shared base for cut and copy. The constructors record each selected node
 * as a ClipboardItem in `_GraphObj`. Execute then builds `_dataStore` from items with no selected
 * ancestor, writes them with ToClipBrd and calls the subclass InternalRedo. A copy drops the store
 * and ends with status UNDONE instead of calling Finish, while a cut goes on to Finish. Each
 * stored node's parent matrix and pin data are written as custom entries keyed by the node ID.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Serializers;

namespace QUADATO.Harness.Actuator.Commands.Common
{
	public abstract class CmdCutCopyObjectIncl : BasePointCommand
	{
		public CmdCutCopyObjectIncl(IGraphicsControl graphicsControl, SceneNode node, FlexClipboard.Type type)
			: this(graphicsControl, type)
		{
			FillGraphObj(new SceneNode[] { node });
		}

		public CmdCutCopyObjectIncl(IGraphicsControl graphicsControl, IEnumerable<SceneNode> nodes, FlexClipboard.Type type)
			: this(graphicsControl, type)
		{
			FillGraphObj(nodes);
		}


		/// <summary>
		/// Shared setup for both public constructors; the parent entity is captured only when the
		/// control is a 3D library control.
		/// </summary>
		private CmdCutCopyObjectIncl(IGraphicsControl graphicsControl, FlexClipboard.Type type)
			: base(graphicsControl, null)
		{
			_ClpBrdType = type;
			_UndoName = "Cut/copy Incl";
			_repeatable = false;
			RequiresWaitCursor = true;
			if (graphicsControl is IGraphicsControl3DLib)
			{
				_parentEntity = ((IGraphicsControl3DLib)graphicsControl).Entity;
			}
		}

		protected abstract void InternalRedo();

		/// <summary>
		/// Set by the subclass constructors after this base constructor has run; read in Execute
		/// and ToClipBrd.
		/// </summary>
		protected bool _cut;

		protected FlexClipboard.Type _ClpBrdType;
		private const string ADD_DATA = "FileRenderable";

		internal const string CLPBRD = "clipboard";

		/// <summary>
		/// Keyed by the selected SceneNode; the value holds the node actually stored, which may be
		/// the selected node's parent, together with that stored node's parent.
		/// </summary>
		private Dictionary<object, ClipboardItem> _GraphObj = new Dictionary<object, ClipboardItem>();
		protected Dictionary<object, ClipboardItem> _dataStore = new Dictionary<object, ClipboardItem>();

		private LibEntity _parentEntity;

		/// <summary>
		/// Writes the nodes first, then the serialization flag, then one custom data dictionary;
		/// the paste command reads these entries back by stripping the key prefixes.
		/// </summary>
		private void ToClipBrd()
		{
			var flexWriter = FileManager.OpenUpdate(FlexClipboard.LibraryFileName, FlexStreamFileType.Misc, false, 512, true, 500f);
			var serializer = SceneNodeSerializerFactory.GetIFlexSerializer(flexWriter, CLPBRD);
			var customData = new Dictionary<string, object>();
			var nodes = new List<SceneNode>();
			foreach (var clItem in _dataStore.Values)
			{
				nodes.Add(clItem.Item);
				// The parent's matrix is what the paste command later passes to
				// ApplyParentTransform for the node with this ID.
				customData.Add("mtx_" + clItem.Item.ID.ToString("N"), clItem.Parent.NetMatrix);
				if (clItem.Item.RenderableType == RENDERABLE_TYPE.PIN)
				{
					var pin = clItem.Item.Renderable as R3DPin;
					if (pin != null)
					{
						// A single pin is stored as a one-element list, which is why the paste
						// command reads entry 0 for an R3DPin.
						var pInfo = new List<PinInfo> {pin.PinInfo};
						customData.Add("pinInfo_" + clItem.Item.ID.ToString("N"), pInfo);
						customData.Add("pintype_" + clItem.Item.ID.ToString("N"), pin.PinType);
					}
				}
				else if (clItem.Item.RenderableType == RENDERABLE_TYPE.SUPER_PIN)
				{
					var superPin = clItem.Item.Renderable as R3DSuperPin;
					if (superPin != null)
					{
						var pInfo = new List<PinInfo>();
						for (int i = 0; i < superPin.Pins.Count; i++)
						{
							pInfo.Add(superPin.Pins[i]);
						}

						customData.Add("superPinInfo_" + clItem.Item.ID.ToString("N"), pInfo);
						customData.Add("pintype_" + clItem.Item.ID.ToString("N"), superPin.PinType);
					}
				}
			}
			serializer.Serialize(nodes);
			flexWriter.Write<string>("NEW_SER_FLAG", ControlSceneManager.NEW_SER_FLAG_BIN, true);
			serializer.SerializeCustomData(customData, "Custom");
			FileManager.FinalizeWriterStream(flexWriter, true);
			FlexClipboard.SetClipboardData(_ClpBrdType, flexWriter.FilePath);
			// A cut keeps the store so InternalRedo can detach the nodes and Undo can reattach
			// them; a copy has no further use for it.
			if (!_cut)
			{
				_dataStore = null;
			}
		}


		/// <summary>
		/// Example: if node A and its child B are both selected, B's parent A is a key in
		/// `_GraphObj`, so B is skipped and travels inside A's subtree. A node reached twice is
		/// also added only once.
		/// </summary>
		private void CreatePreList()
		{
			_dataStore = new Dictionary<object, ClipboardItem>();
			foreach (ClipboardItem clItem in _GraphObj.Values)
			{
				if (!ParentInList(clItem.Parent) && !_dataStore.ContainsKey(clItem.Item.ID))
				{
					// Keyed by node ID; two selections that resolve to the same node are stored
					// once.
					_dataStore.Add(clItem.Item.ID, clItem);
				}
			}
		}


		/// <summary>
		/// Walks up the ancestors and returns true as soon as one of them is a key in `_GraphObj`.
		/// The walk stops at a null parent or at a parent that is not a SceneNode.
		/// </summary>
		private bool ParentInList(object Parent)
		{
			if (Parent == null)
			{
				return false;
			}
			if (_GraphObj.ContainsKey(Parent))
			{
				return true;
			}
			if (Parent is SceneNode && ((SceneNode)Parent).Parent != null)
			{
				if (ParentInList(((SceneNode)Parent).Parent))
				{
					return true;
				}
				return false;
			}
			return false;
		}


		private void FillGraphObj(IEnumerable<SceneNode> lst)
		{
			if (_GraphObj == null)
			{
				_GraphObj = new Dictionary<object, ClipboardItem>();
			}
			foreach (SceneNode sceneNode in lst)
			{
				// When TransferManeuvre is set, the node's parent is stored in place of the node
				// itself; the key stays the selected node.
				var parent = sceneNode.Renderable.TransferManeuvre ? sceneNode.Parent : sceneNode;

				ClipboardItem clItem = new ClipboardItem(parent.Parent, parent);
				// Dictionary.Add throws ArgumentException if the same node appears twice in the
				// input.
				_GraphObj.Add(sceneNode , clItem);
			}
		}


		public override void Execute()
		{
			base.Execute();
			CreatePreList();
			// Every item had a selected ancestor or the input was empty, so nothing is written to
			// the clipboard.
			if (_dataStore.Count == 0)
			{
				_cmdStatus = CommandStatus.UNDONE;
				OnAfterExecute(new CommandBaseEventArgs());
				return;
			}
			ToClipBrd();
			InternalRedo();
			if (!_cut)
			{
				_cmdStatus = CommandStatus.UNDONE;
				OnAfterExecute(new CommandBaseEventArgs());
				return;
			}
			Finish();
		}

		public override object Clone()
		{
			return null;
		}
	}
}
