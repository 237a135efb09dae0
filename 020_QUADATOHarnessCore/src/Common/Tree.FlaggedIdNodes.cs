/*
 * These classes form a serializable tree of string IDs, each carrying an integer flags value.
 * PrTreeNL is the list type that holds a node's children. Calling Clone on either class copies the
 * whole subtree recursively, so a copy shares no node objects with the source. Enumerating a node
 * yields its direct children only.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Common
{
    [Serializable]
    [SerializedClass("prtreenl")]
    public class PrTreeNL : List<ID_flag_TreeNode>
    {
        public PrTreeNL()
        {
        }

        public PrTreeNL(int capacity) : base(capacity)
        {
        }

        public PrTreeNL(IEnumerable<ID_flag_TreeNode> collection) : base(collection)
        {
        }

        /// <summary>
        /// Presets the capacity to the current count, then recursively clones each node into the
        /// new list.
        /// </summary>
        public PrTreeNL Clone()
        {
            PrTreeNL retVal = new PrTreeNL(Count);
            this.ForEach(n => retVal.Add(n.Clone()));
            return retVal;
        }
    }

    [Serializable]
    [SerializedClass("id_flag_treenode")]
    public class ID_flag_TreeNode : IEnumerable<ID_flag_TreeNode>
    {
        /// <summary>
        /// Holds the value exposed through Flags.
        /// </summary>
        [Serialized("p")] private int _p;
        [Serialized("id", true)] private string _id;
        [Serialized("children")] protected PrTreeNL _Chld;

        public ID_flag_TreeNode()
        {
            _Chld = new PrTreeNL();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the node starts with its own empty child
        /// list.
        /// </summary>
        public ID_flag_TreeNode(string id, int flag)
            : this()
        {
            ID = id;
            _p = flag;
        }

        public void ClearChildren()
        {
            this._Chld.Clear();
        }

        public void AddChild(ID_flag_TreeNode what)
        {
            this._Chld.Add(what);
        }

        public void RemoveChild(ID_flag_TreeNode what)
        {
            // ID_flag_TreeNode does not override Equals, so this removes the first entry with the
            // same reference and does nothing if there is none.
            this._Chld.Remove(what);
        }

        public ID_flag_TreeNode Clone()
        {
            // The initializer replaces the empty list created by the constructor with a deep copy
            // of the children.
            return new ID_flag_TreeNode(ID, _p) {_Chld = _Chld.Clone()};
        }

        public int Flags
        {
            get => _p;
            set => _p = value;
        }

        public int ChildCount => _Chld.Count;

        public string ID
        {
            get => _id;
            set => _id = value;
        }

        public IEnumerable<ID_flag_TreeNode> Children => _Chld;

        public IEnumerator<ID_flag_TreeNode> GetEnumerator()
        {
            return _Chld.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _Chld.GetEnumerator();
        }
    }
}
