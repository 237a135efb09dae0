/*
 * Pastes the clipboard's serialized scene nodes under a given parent renderable. Execute calls
 * FromClipBrd, which loads a temp copy of the clipboard file with forced renumbering and maps the
 * cut/copy custom data from old IDs to the new ones, then runs Redo to attach the nodes. Redo and
 * Undo add or remove the loaded nodes, skipping any that the type filter matches. Redo also
 * restores pin types, pin info and parent transforms. With no compatible data or an empty path,
 * the command ends with status UNDONE.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using System.Collections.Generic;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Actuator.Commands.Common
{
	/// <summary>
	///     A command to paste renderables into the SceneNode
	/// </summary>
	public class CmdPasteObjectIncl : BasePointCommand
	{
		protected const string ADD_DATA = "FileRenderable";

		protected bool _SelectAfterPaste;
		/// <summary>
		/// Used as a set of types, with the byte values unused; an empty filter excludes nothing.
		/// </summary>
		private Dictionary<System.Type, byte> _typeFilter;
		/// <summary>
		/// When true, a renderable is also excluded if any descendant's type is in the filter.
		/// </summary>
		private bool _checkFilterRecursive;

		private SceneLoaderFlex _loader;

		/// <summary>
		/// Keyed by the renumbered IDs that the pasted renderables carry; filled in FromClipBrd.
		/// </summary>
		private Dictionary<string, Matrix4> _corrMatrixes = new Dictionary<string, Matrix4>();
		private readonly Dictionary<string, List<PinInfo>> _pinInfos = new Dictionary<string, List<PinInfo>>();
		private readonly Dictionary<string, PinType> _pinTypes = new Dictionary<string, PinType>();

		#region Constructor

		public CmdPasteObjectIncl(IGraphicsControl GraphicsControl, IRenderable parent)
			: this(GraphicsControl, parent, true)
		{
		}



		public CmdPasteObjectIncl(IGraphicsControl GraphicsControl, IRenderable parent, bool SelectAfterPaste)
			: this(GraphicsControl, parent, SelectAfterPaste, false, null)
		{
		}


		/// <summary>
		///     A command to paste renderables into the SceneNode
		/// </summary>
		public CmdPasteObjectIncl(IGraphicsControl GraphicsControl, IRenderable parent, bool SelectAfterPaste, bool checkFilterRecursive, HashSet<System.Type> filter)
			: base(GraphicsControl, null)
		{
			_UndoName = "Paste";
			_parentNode = parent;
			_SelectAfterPaste = SelectAfterPaste;
			_typeFilter = new Dictionary<System.Type, byte>();
			_repeatable = false;

			if (filter != null)
			{
				foreach (System.Type type in filter)
					_typeFilter.Add(type, 0);
			}
			RequiresWaitCursor = true;
			_checkFilterRecursive = checkFilterRecursive;
		}

		#endregion Constructor

		#region Overwrite methods

		public override void Execute()
		{
			base.Execute();
			if (FromClipBrd())
			{
				Finish();
				return;
			}
			_cmdStatus = CommandStatus.UNDONE;
			OnAfterExecute(new CommandBaseEventArgs());
		}

		public override object Clone()
		{
			return null;
		}


		public override void Undo()
		{
			base.Undo();
			if (_loader != null)
			{
				_graphicsControl.SelectSet.RaiseSelChanged = false;
				foreach (SceneNode n in _loader.Nodes)
				{
					if(FilterContains(n.Renderable))
						continue;
					
					_graphicsControl.SelectSet.Remove(n.Renderable);
					_parentNode.Remove(n.Renderable);
				}
				_graphicsControl.KeyPoints.ClearChildren();
				_graphicsControl.SelectSet.RaiseSelChanged = true;
				_graphicsControl.SelectSet.OnSelectionChanged(null);
			}
			_graphicsControl.Render();
		}

		public override void Redo()
		{
			base.Redo();
			var control = _graphicsControl;
			var sset = _graphicsControl.SelectSet;
			sset.RaiseSelChanged = false;
			if (_SelectAfterPaste)
				sset.Clear();
			// The cast throws if the parent passed to the constructor is not a BaseRenderable_New.
			SceneNode parent = ((BaseRenderable_New) _parentNode).Node;
			foreach (SceneNode n in _loader.Nodes)
			{
				if(FilterContains(n.Renderable))
					continue;
				
				AddRenderable(n, parent, sset);
			}
			if (_SelectAfterPaste)
			{
				sset.RaiseSelChanged = true;
				sset.OnSelectionChanged(null);
			}
			_graphicsControl.SelectSet.RaiseSelChanged = true;
			_graphicsControl.SelectSet.OnSelectionChanged(null);
			_graphicsControl.Render();
		}

		private void AddRenderable(SceneNode n, SceneNode parent, SelectionSet sset)
		{
			n.Loader = _loader;
			var r = n.Renderable;

			// The pin type applies to any R3DPinBase; pin info goes to an R3DPin as the first list
			// entry, or to an R3DSuperPin as the whole list.
			if (r is R3DPinBase pin)
			{
				if (_pinTypes.TryGetValue(r.ID, out var pType))
					pin.PinType = pType;
			}
			if (_pinInfos.TryGetValue(r.ID, out var pinInfo))
			{
				if (r is R3DPin p)
					p.PinInfo = pinInfo[0];
				else if (r is R3DSuperPin pins)
					pins.SetPins(pinInfo);
			}

			parent.Renderable.Add(r);
			r.TransferSelection = false;

			// Looked up by renumbered ID; a node with no matching mtx_ entry throws
			// KeyNotFoundException.
			n.ApplyParentTransform(_corrMatrixes[r.ID]);

			r.ForEach(B => { if (B is IRenderableGroup) (B as IRenderableGroup).Owner = _graphicsControl; });

			if (_SelectAfterPaste)
			{
				sset.Add(r);
			}
		}



		public override void Dispose()
		{
		}

		private bool FromClipBrd()
		{
			if (FlexClipboard.ContainsCompatibleData(_graphicsControl.SupportedClipBoardTypeIn))
			{
				var clpFilePath = FlexClipboard.GetCompatibleFilePath(_graphicsControl.SupportedClipBoardTypeIn);
				if (clpFilePath.IsNullOrEmpty())
				{
					return false;
				}
				string copiedPath = TempFileManager.GenerateTempFileName();
				FlexIOBase.CopyFile(clpFilePath, copiedPath, OVER_MODE.NO_OVERWRITE);

				// ForceRenumber gives the pasted nodes new IDs; RndRenumberDict maps each old ID
				// string to its new one, so every custom entry key must be translated through it.
				_loader = new SceneLoaderFlex(copiedPath, CmdCutCopyObjectIncl.CLPBRD, true) {ForceRenumber = true};
				_loader.LoadData(SerializerLifetime.ViewTemporary, true, _graphicsControl.LoadingContext);
				var resultOrientations = new Dictionary<string, Matrix4>();
				var customData = _loader.LoadCustomSettings();
				foreach (var kvp in (Dictionary<string, object>) customData)
				{
					// Example: key "mtx_" followed by an ID leaves just the ID after the prefix is
					// removed, and that ID is still the old one.
					if (kvp.Key.StartsWith("mtx_"))
					{
						resultOrientations.Add(kvp.Key.Replace("mtx_", ""), ((Matrix4) kvp.Value));
					}
					else if (kvp.Key.StartsWith("pinInfo_"))
					{
						var id = kvp.Key.Replace("pinInfo_", "");
						// The indexer throws if the old ID has no renumber entry; a duplicate new
						// ID makes Add throw.
						_pinInfos.Add(_loader.RndRenumberDict[id], (List<PinInfo>) kvp.Value);
					}
					else if (kvp.Key.StartsWith("superPinInfo_"))
					{
						var id = kvp.Key.Replace("superPinInfo_", "");
						_pinInfos.Add(_loader.RndRenumberDict[id], (List<PinInfo>) kvp.Value);
					}
					else if (kvp.Key.StartsWith("pintype_"))
					{
						var id = kvp.Key.Replace("pintype_", "");
						_pinTypes.Add(_loader.RndRenumberDict[id], (PinType) kvp.Value);
					}
				}

				// Moves the matrices from old-ID keys to new-ID keys to match the pin
				// dictionaries.
				_corrMatrixes = Renumber(resultOrientations, _loader.RndRenumberDict);

				Redo();
				return true;
			}
			return false;
		}

		private Dictionary<string, Matrix4> Renumber(Dictionary<string, Matrix4> old, Dictionary<string, string> ren)
		{
			var res = new Dictionary<string, Matrix4>();

			foreach (var o in old)
			{
				res.Add(ren[o.Key], o.Value);
			}

			return res;
		}

		/// <summary>
		/// Example: with the filter holding R3DPin and the recursive check on, a renderable whose
		/// child is an R3DPin is skipped. With the recursive check off, only the root's own type is
		/// tested.
		/// </summary>
		private bool FilterContains(IRenderable root)
		{
			if(_typeFilter == null || _typeFilter.Count == 0)
				return false;
			
			if(_typeFilter.ContainsKey(root.GetType()))
				return true;
			
			if(!_checkFilterRecursive)
				return false;
			
			foreach (var child in root.Children)
			{
				if(FilterContains(child))
					return true;
			}
			return false;
		}
		#endregion Overwrite methods
	}
}
