/*
 * Copy variant of the shared cut/copy command: both constructors clear `_cut`, so executing it
 * writes the nodes to the clipboard and leaves the scene unchanged, because InternalRedo does
 * nothing.
 */
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Common
{
	public class CmdCopyObjectIncl : CmdCutCopyObjectIncl
	{

		public CmdCopyObjectIncl(IGraphicsControl graphicsControl, SceneNode node, FlexClipboard.Type clpType)
			: base(graphicsControl, node, clpType)
		{
			_cut = false;
		}


		public CmdCopyObjectIncl(IGraphicsControl graphicsControl, IEnumerable<SceneNode> nodes, FlexClipboard.Type type)
			: base(graphicsControl, nodes, type)
		{
			_cut = false;
		}

		protected override void InternalRedo()
		{
		}
	}
}
