/*
 * Builds a filtered copy of a group tree for display. ReorganizeTree clones the tree with
 * TreeNodeCloner and then changes only the clone. It first works bottom-up, replacing each hidden
 * node with its children, merging siblings that share a group ID and sorting them. It then works
 * top-down, dropping leaves whose group already appears among the siblings of the node or of any
 * of its ancestors.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport.NodeMappers;


namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport
{
    internal static class GroupNodeFilter
    {
        public static TreeNode? ReorganizeTree(TreeNode root)
        {
            var cloner = new TreeNodeCloner(root);
            var cloned = cloner.CloneTree();

            // Hidden nodes are lifted first, so the duplicate pass compares the visible nodes that
            // take their places.
            FilterHiddenNodes(cloned!);
            // The root has no ancestors, so it starts with an empty list of nodes already met.
            FilterDuplicates(cloned!, new TreeNodeBase[0]);
            return cloned;
        }

        private static void FilterHiddenNodes(TreeNodeBase parent)
        {
            // Children are processed before their parent. If hidden node A holds hidden node B,
            // which holds C, then B has already been replaced by C when A is handled, so C moves
            // up to A's parent.
            parent.Children.ForEach(FilterHiddenNodes);
            // Nodes with the same linked group ID collapse to the first one met. The rest are
            // ordered by their group's Superior occurrence, and each is re-parented to this node.
            parent.Children = parent.Children.SelectMany(GetVisibleRepresentants)
                .Distinct(NodeComparerInner.Instance)
                .OrderBy(NodeComparerInner.Instance)
                .BeforeEach(ch => ch.Parent = parent)
                .ToArray();
        }

        private static TreeNodeBase[] GetVisibleRepresentants(TreeNodeBase node)
        {
            return node.TreeNodeVisible ? node.ToOneItemArray() : node.Children.ToArray();
        }

        private static void FilterDuplicates(TreeNodeBase parent, TreeNodeBase[] alreadyMetChildren)
        {
            // Each child gets the nodes already met plus its own siblings, so every level adds its
            // children to the set that deeper levels check against.
            var aggregatedCh = alreadyMetChildren.Concat(parent.Children).ToArray();
            parent.Children.ForEach(ch => FilterDuplicates(ch, aggregatedCh));

            var childHash = alreadyMetChildren.ToHashSet(NodeComparerInner.Instance);
            // Example: the root holds G1 and G2, and G2 holds a leaf for G1. That leaf is removed
            // because G1 was met one level up. Null children are dropped too.
            parent.Children = parent.Children.WhereNot(ch => IsDuplicitLeaf(ch, childHash));
        }

        private static bool IsDuplicitLeaf(TreeNodeBase? node, HashSet<TreeNodeBase> alreadyMetChildrenHash)
        {
            return node == null || node.IsLeaf && alreadyMetChildrenHash.Contains(node);
        }

        /// <summary>
        /// Equality uses the linked group's ID. Ordering compares the groups' Superior occurrences:
        /// first by Type, then by Name under the current culture, with null first.
        /// </summary>
        public class NodeComparerInner
            : IEqualityComparer<TreeNodeBase>, IComparer<TreeNodeBase>, IComparer<BaseOccurrence>
        {
            public static readonly NodeComparerInner Instance = new NodeComparerInner();


            public bool Equals(TreeNodeBase? x, TreeNodeBase? y)
            {
                return x!.LinkedObject != null && y!.LinkedObject != null &&
                       x.LinkedObject.ID == y.LinkedObject.ID;
            }

            public int GetHashCode(TreeNodeBase obj)
            {
                return obj.LinkedObject!.GetHashCode();
            }

            public int Compare(TreeNodeBase? x, TreeNodeBase? y)
            {
                return Compare(x!.LinkedObject!.Superior, y!.LinkedObject!.Superior);
            }

            public int Compare(BaseOccurrence? x, BaseOccurrence? y)
            {
                if (x != null && y != null)
                {
                    if (x.Type != y.Type)
                    {
                        // The enum difference orders occurrences by Type value, so a lower Type
                        // sorts first.
                        return (int)x.Type - (int)y.Type;
                    }

                    return StringComparer.CurrentCulture.Compare(x.Name, y.Name);
                }

                // A non-null occurrence sorts after a null one.
                if (x is not null)
                {
                    return +1;
                }

                if (y is not null)
                {
                    return -1;
                }

                return 0;
            }
        }
    }
}
