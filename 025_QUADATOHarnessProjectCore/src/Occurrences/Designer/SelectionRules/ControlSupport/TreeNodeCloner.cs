/*
 * Deep-copies a node tree in two passes. The first pass clones the root and every descendant from
 * ChildrenFlat, keeping an original-to-clone map. The second pass rewrites each clone's parent,
 * children, referees and reference to point at clones through that map. Links to nodes outside the
 * copied tree become null or are dropped. The map is rebuilt on each CloneTree call.
 */
#nullable enable

using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport.NodeMappers;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport
{
    internal class TreeNodeCloner
    {
        private readonly TreeNode _root;
        private Dictionary<TreeNodeBase, TreeNodeBase>? _map;

        public TreeNodeCloner(TreeNode root)
        {
            _root = root;
        }

        public TreeNode? CloneTree()
        {
            _map = new Dictionary<TreeNodeBase, TreeNodeBase>();
            // ToArray forces the lazy Select to run, so the map is complete before any references
            // are rewritten.
            _root.ChildrenFlat().Prepend(_root).Select(CloneTreeNode).ToArray();

            var cloneRoot = GetClonedTreeNode(_root) as TreeNode;
            foreach (var clone in _map!.Values)
            {
                RemapReferences(clone);
            }

            return cloneRoot;
        }

        private TreeNodeBase CloneTreeNode(TreeNodeBase node)
        {
            var clone = node.AssertNotNullRedPill("dev.user", null).CloneNode();
            _map![node] = clone;
            return clone;
        }

        private void RemapReferences(TreeNodeBase clone)
        {
            clone.Parent = GetClonedTreeNode(clone.Parent);
            // A child missing from the map becomes a null entry rather than being removed.
            clone.Children = clone.Children.Select(GetClonedTreeNode).ToList();

            if (clone is TreeNode treeNode)
            {
                // Referees outside the copied tree are dropped.
                treeNode.Referees = treeNode.Referees.Select(GetClonedTreeNode)
                    .WhereNotNull();
            }

            if (clone is TreeNodeRef treeNodeRef)
            {
                // FillClone copied the original target, so this setter call retargets the
                // reference to its cloned node, or to null when the target was not copied.
                treeNodeRef.Reference = GetClonedTreeNode(treeNodeRef.Reference) as TreeNode;
            }
        }

        private TreeNodeBase? GetClonedTreeNode(TreeNodeBase node)
        {
            if (node == null || !_map!.TryGetValue(node, out var clone))
            {
                return null;
            }

            return clone;
        }
    }
}
