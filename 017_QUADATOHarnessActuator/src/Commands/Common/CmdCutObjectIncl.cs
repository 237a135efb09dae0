/*
 * Cut variant: sets `_cut`, so the base Execute writes the clipboard, detaches the stored nodes
 * through InternalRedo and then finishes. Undo reattaches each node to its recorded parent and
 * resets group owners to this control. Redo detaches the nodes again.
 */
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Common
{
	public class CmdCutObjectIncl : CmdCutCopyObjectIncl
	{
		public CmdCutObjectIncl(IGraphicsControl graphicsControl, SceneNode node, FlexClipboard.Type clpType)
			: base(graphicsControl, node, clpType)
		{
			_cut = true;
		}


		public CmdCutObjectIncl(IGraphicsControl graphicsControl, IEnumerable<SceneNode> nodes, FlexClipboard.Type type)
			: base(graphicsControl, nodes, type)
		{
			_cut = true;
		}

		public override void Undo()
		{
			base.Undo();
			foreach (ClipboardItem clipItem in _dataStore.Values)
			{
				// Uses the parent recorded in the ClipboardItem because the renderable was removed
				// from its own parent by InternalRedo.
				clipItem.Parent.Renderable.Add(clipItem.Item.Renderable);
				if (clipItem.Item is IRenderableGroup)
					((IRenderableGroup) clipItem.Item).Owner = _graphicsControl;
				// Every renderable group inside the restored subtree is pointed back at this
				// control.
				clipItem.Item.Renderable.ForEach(B => { if (B is IRenderableGroup) (B as IRenderableGroup).Owner = _graphicsControl; });
			}
			_graphicsControl.Render();
		}

		public override void Redo()
		{
			base.Redo();
			InternalRedo();
		}

		protected override void InternalRedo()
		{
			// Selection events are suppressed during the removals, then raised once after all
			// nodes are gone.
			_graphicsControl.SelectSet.RaiseSelChanged = false;
			if (_dataStore != null)
			{
				foreach (ClipboardItem clipItem in _dataStore.Values)
				{
					_graphicsControl.SelectSet.Remove(clipItem.Item.Renderable);
					clipItem.Item.Renderable.Parent.Remove(clipItem.Item.Renderable);
				}
				_graphicsControl.KeyPoints.ClearChildren();
			}
			_graphicsControl.SelectSet.RaiseSelChanged = true;
			_graphicsControl.SelectSet.OnSelectionChanged(null);
			_graphicsControl.Render();
		}
	}
}
