/*
 * Turns TreeItem structures into tree-control nodes. Each node carries its occurrence as data and
 * an icon index from the injected IconProvider.
 */
using System.Collections.Generic;
using System.Linq;
using DevComponents.AdvTree;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore.Tools.Designer.PGTreeView
{
	public class AdvTreeNodeFactory : ITreeNodeFactory
	{
		private readonly IconProvider _iconProvider;

		public AdvTreeNodeFactory(IconProvider iconProvider)
		{
			this._iconProvider = iconProvider;
		}

		public object CreateTreeNode(TreeItem item, bool recursive = true)
		{
			var occ = item.GetDataAs<BaseOccurrence>();
			var tnode = new DatTreeNode<BaseOccurrence>(item.ID, item.Name, occ) { ImageIndex = this._iconProvider.GetImageIndex(occ) };

			// Children are built with the default recursive flag, so one recursive call converts
			// the whole subtree. With false, only this single node is made.
			if (recursive)
				tnode.Nodes.AddRange(item.Children
					.Select(ch => this.CreateTreeNode(ch)).Cast<TreeNodeAdv>()
					.ToArray());

			return tnode;
		}
	}
}
