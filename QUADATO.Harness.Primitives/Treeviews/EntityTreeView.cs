// A tree of entities (e.g. the renderables of a scene): one node per entity, kept by its ID, under fixed group nodes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevComponents.AdvTree;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Primitives.Treeviews
{
    /// <summary>
    /// Shows the children of a root entity (<see cref="LoadNodes"/>) as a tree, one node per entity whose node is
    /// visible, after the fixed group nodes a subclass makes (<see cref="CreateSpecialNodes"/>). Nodes are kept by
    /// the entity's ID (group nodes by their name) in <see cref="_nodes"/>. Subclasses choose where a node goes
    /// (<see cref="getParentCollForAdd"/>), how nodes sort and whether a drag may drop.
    /// </summary>
    public class EntityTreeView<T> : MultiSelectTreeView where T : class, ITreeEntityDescriptor<T>
    {
        /// <summary>Where a dragged node may be dropped.</summary>
        protected enum AllowDropResult
        {
            NoAllowed,
            Allowed,
            /// <summary>Only onto free space (not into a group).</summary>
            OnlyFree
        }

        /// <summary>Nodes by entity ID, and the group nodes by their name.</summary>
        protected readonly Dictionary<string, TreeNodeAdv> _nodes = new Dictionary<string, TreeNodeAdv>();

        /// <summary>The fixed group nodes (no entity), shown first.</summary>
        protected readonly List<DatTreeNode<T>> _specialNodes = new List<DatTreeNode<T>>();

        /// <summary>The entity whose children are shown.</summary>
        protected T _loadedFrom;

        /// <summary>Whether a node is sorted among its siblings when it is added or changed.</summary>
        protected bool _allowSort = true;

        /// <summary>Shows the children of <paramref name="root"/> (not the root itself) after the group nodes.</summary>
        protected void LoadNodes(T root)
        {
            ClearNodes();
            _nodes.Clear();
            _loadedFrom = root;
            _specialNodes.Clear();
            CreateSpecialNodes();
            foreach (DatTreeNode<T> special in _specialNodes)
            {
                Nodes.Add(special);
                if (!string.IsNullOrEmpty(special.Name))
                    _nodes[special.Name] = special;
            }
            if (root == null)
                return;
            foreach (T child in root.Children)
                AddNode(child, getParentCollForAdd(child, Nodes));
            if (_allowSort)
                SortNodes();
        }

        /// <summary>Makes the group nodes (into <see cref="_specialNodes"/>); none by default.</summary>
        protected virtual void CreateSpecialNodes()
        {
        }

        /// <summary>
        /// Adds a node for <paramref name="data"/> and its children to <paramref name="parent"/>; null (nothing added)
        /// for a null entity, one whose node is hidden or one that has a node already.
        /// </summary>
        protected DatTreeNode<T> AddNode(T data, NodeCollection parent)
        {
            if (data == null || !data.TreeNodeVisible || (data.ID != null && _nodes.ContainsKey(data.ID)))
                return null;
            var n = new DatTreeNode<T>(data.Name, data);
            if (data.ID != null)
                _nodes[data.ID] = n;
            parent.Add(n);
            AfterAddNode(data, n);
            foreach (T child in data.Children)
                AddNode(child, getParentCollForAdd(child, n.Nodes));
            return n;
        }

        /// <summary>The collection a node for <paramref name="what"/> goes into; <paramref name="tn"/> (the one proposed) by default.</summary>
        protected virtual NodeCollection getParentCollForAdd(T what, NodeCollection tn)
        {
            return tn;
        }

        /// <summary>Called after the node of <paramref name="data"/> was added.</summary>
        protected virtual void AfterAddNode(T data, TreeNodeAdv n)
        {
        }

        /// <summary>Called for each entity whose node is removed.</summary>
        protected virtual void OnRemoveNode(T data)
        {
        }

        /// <summary>Whether <paramref name="dragged"/> may be dropped onto <paramref name="target"/> (null: free space); never by default.</summary>
        protected virtual AllowDropResult AllowDragDrop(DatTreeNode<T> dragged, DatTreeNode<T> target)
        {
            return AllowDropResult.NoAllowed;
        }

        /// <summary>
        /// An entity was added (its handler: e.Data[0] is the entity): its node goes under its parent's node, or at
        /// the top when the parent is the loaded root or has no node.
        /// </summary>
        protected virtual void T_Added(object sender, EPEventArg e)
        {
            if (!(e?.Data != null && e.Data.Length > 0 && e.Data[0] is T what))
                return;
            T parent = what.Parent;
            NodeCollection coll = parent != null && !ReferenceEquals(parent, _loadedFrom) && parent.ID != null
                                  && _nodes.TryGetValue(parent.ID, out TreeNodeAdv parentNode)
                ? parentNode.Nodes
                : Nodes;
            AddNode(what, getParentCollForAdd(what, coll));
        }

        /// <summary>Removes the node of <paramref name="what"/> and of its descendants.</summary>
        public virtual void RemoveNode(T what)
        {
            if (what?.ID == null || !_nodes.TryGetValue(what.ID, out TreeNodeAdv n))
                return;
            RemoveRecursive(n);
            n.Remove();
        }

        /// <summary>Shows the entity's current name (and re-reads whether its node is visible).</summary>
        public virtual void UpdateNode(T what)
        {
            if (what?.ID == null || !_nodes.TryGetValue(what.ID, out TreeNodeAdv n))
                return;
            n.Text = what.Name;
            n.Visible = what.TreeNodeVisible;
        }

        /// <summary>Sorts the node among its siblings (<see cref="MultiSelectTreeView.CompareNodes"/>).</summary>
        protected void SortSiblings(TreeNodeAdv node)
        {
            NodeCollection siblings = node?.Parent != null ? node.Parent.Nodes : Nodes;
            siblings.Sort(new SiblingComparer(this));
        }

        public override void ClearNodes()
        {
            foreach (TreeNodeAdv n in _nodes.Values.ToList())
            {
                if (n is DatTreeNode<T> d && d.Data != null)
                    OnRemoveNode(d.Data);
            }
            _nodes.Clear();
            base.ClearNodes();
        }

        private void RemoveRecursive(TreeNodeAdv n)
        {
            foreach (TreeNodeAdv child in n.Nodes.OfType<TreeNodeAdv>().ToList())
                RemoveRecursive(child);
            if (n is DatTreeNode<T> d && d.Data != null)
            {
                if (d.Data.ID != null)
                    _nodes.Remove(d.Data.ID);
                OnRemoveNode(d.Data);
            }
        }

        private sealed class SiblingComparer : IComparer
        {
            private readonly EntityTreeView<T> _tree;

            public SiblingComparer(EntityTreeView<T> tree)
            {
                _tree = tree;
            }

            public int Compare(object x, object y) => _tree.CompareNodes(x as TreeNodeAdv, y as TreeNodeAdv, true);
        }
    }
}
