/*
 * SimpleTreeNode links nodes in both directions and allows several parents per node, so the shape
 * is a graph without cycles rather than a strict tree. SimpleTree keeps a flat list of nodes plus
 * a lookup from each node's Data to the node. Edges are made on the nodes themselves through
 * AddChild, which refuses any link that would close a cycle. Nodes must be registered with AddNode
 * before GetNode, GetLeaves or GetNodes can see them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Common
{
    public class SimpleTree<T>
    {
        private List<SimpleTreeNode<T>> _nodes;
        /// <summary>
        /// Data must be unique across the tree: adding a second node with equal Data makes
        /// Dictionary.Add throw, after the node has already been appended to _nodes.
        /// </summary>
        private Dictionary<T, SimpleTreeNode<T>> _dataToNodes;

        public SimpleTree()
        {
            _nodes = new List<SimpleTreeNode<T>>();
            _dataToNodes = new Dictionary<T, SimpleTreeNode<T>>();
        }

        public void AddNode(SimpleTreeNode<T> node)
        {
            _nodes.Add(node);
            _dataToNodes.Add(node.Data, node);
        }

        public void RemoveNode(SimpleTreeNode<T> node)
        {
            _nodes.Remove(node);
            // Unlinks the node from every parent's child list and drops those parents from its
            // parent list, but the node's own child list stays as it is.
            _nodes.ForEach(n => n.RemoveChild(node));
            // Frees the data key, so a new node with the same data can be added afterwards.
            _dataToNodes.Remove(node.Data);
        }

        public SimpleTreeNode<T> GetNode(T data)
        {
            // Throws KeyNotFoundException for data that has not been added.
            return _dataToNodes[data];
        }

        public bool IsEmpty()
        {
            return _nodes.IsEmpty();
        }
        
        public List<SimpleTreeNode<T>> GetLeaves()
        {
            // Any registered node without children counts, including one with no links at all.
            return _nodes.Where(n => n.Children.IsEmpty()).ToList();
        }

        public List<SimpleTreeNode<T>> GetNodes(Predicate<SimpleTreeNode<T>> predicate = null)
        {
            // A null predicate returns every node; the result is always a new list.
            return _nodes.Where(n => predicate == null || predicate(n)).ToList();
        }
    }

    public class SimpleTreeNode<T>
    {
        public T Data;
        private readonly List<SimpleTreeNode<T>> _parents;
        private readonly List<SimpleTreeNode<T>> _children;

        public IEnumerable<SimpleTreeNode<T>> Parents => _parents;

        public IEnumerable<SimpleTreeNode<T>> Children => _children;

        public SimpleTreeNode(T data)
        {
            this.Data = data;
            this._children = new List<SimpleTreeNode<T>>();
            this._parents = new List<SimpleTreeNode<T>>();
        }

        /// <summary>
        /// Refuses self-links and links to any ancestor, which would form a cycle: with A over B,
        /// B.AddChild(A) returns false. An existing child returns true without being added twice;
        /// otherwise both sides are linked.
        /// </summary>
        public bool AddChild(SimpleTreeNode<T> node)
        {
            if (node == this || GetAllParents().Contains(node))
            {
                return false;
            }

            if (_children.Contains(node))
            {
                return true;
            }

            node._parents.Add(this);
            this._children.Add(node);
            return true;
        }

        public void RemoveChild(SimpleTreeNode<T> node)
        {
            if (_children.Remove(node))
            {
                node._parents.Remove(this);
            }
        }

        /// <summary>
        /// Enumerate all objects further up in the hierarchy this node is a part of
        /// </summary>
        /// <returns>An enumerable providing access to all ancestors of this object</returns>
        public IEnumerable<SimpleTreeNode<T>> GetAllParents()
        {
            // Walks upward lazily and recursively. In a diamond, where two parents share an
            // ancestor, that ancestor is yielded once for each path.
            foreach (var parent in Parents)
            {
                yield return parent;
                foreach (var c in parent.GetAllParents())
                {
                    yield return c;
                }
            }
        }
    }
}
