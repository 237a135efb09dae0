/*
 * Abstract tree node that ties a SelectionGroup to a position in a parent/child tree and exposes
 * it through ISelectable. Derived types supply the linked group, the selection and visibility
 * state, and a fresh instance for cloning. Reference nodes hold no children: Add ignores them, and
 * Children and ChildCount report none. Most interface members read through LinkedObject and fall
 * back to placeholder values, while setters such as Name, Visible and SetVisibility accept values
 * and discard them.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport.NodeMappers
{
    [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
    public abstract class TreeNodeBase : ISelectable<TreeNodeBase>, IDebuggerDisplayable
    {
        protected TreeNodeBase _parentNode;
        protected List<TreeNodeBase> _children;

        #region node's translatable properties
        public abstract SelectionGroup LinkedObject { get; }

        public abstract bool IsSelected {get; set;}

        public abstract bool TreeNodeVisible
        {
            get;
            set;
        }
        #endregion

        //for clone;
        protected TreeNodeBase()
        {
            // Created here so that Add, IsLeaf and ChildCount work on a new node before any
            // children are assigned.
            _children = new List<TreeNodeBase>();
        }
        protected abstract TreeNodeBase CreateInstance();
        /// <summary>
        /// When a derived type returns true, Add becomes a no-op, and any existing children are
        /// hidden from Children and ChildCount.
        /// </summary>
        public virtual bool IsReference { get { return false; } }
        public bool IsRoot { get { return _parentNode == null; } }
        public bool IsLeaf { get { return _children.Count == 0; } }
        public string DebuggerDisplay
        {
            get { return "{0}: {1}".FormatMe(GetType().Name, LinkedObject != null ? LinkedObject.Name : "NULL"); }
        }
        /// <summary>
        /// Adds a child node to current node object.
        /// </summary>
        /// <param name="childNode">node to child add to current node</param>
        public void Add(TreeNodeBase childNode)
        {
            // Returning early leaves the child's Parent unchanged, so a rejected child is not
            // half-attached.
            if (IsReference)
                return;
            _children.Add(childNode);
            childNode.Parent = this;
        }
        public override string ToString()
        {
            return LinkedObject.ToString();
        }
        public bool HasParentRecursive(TreeNode p)
        {
            return Parent != null && (Parent == p || Parent.HasParentRecursive(p));
        }
        #region Cloneable node implementation        
        public object Clone() { return CloneNode(); }
        public TreeNodeBase CloneNode()
        {
            // CreateInstance yields a blank node of the derived type, and FillClone copies the
            // base state onto it.
            return FillClone(CreateInstance());
        }
        protected virtual TreeNodeBase FillClone(TreeNodeBase node)
        {
            if (node != null)
            {
                node.Selectable = Selectable;
                node._parentNode = _parentNode;
                // Only the list is new; it holds the same child objects, whose Parent still refers
                // to the original node.
                node._children = _children.ToList();
            }
            return node;
        }

        #endregion
        #region ISelectable implementation

        public string Name {
            get
            {
                return LinkedObject == null ? "XXX" : LinkedObject.Name;
            }
            set
            {
                // just satisfy the interface requirements; no implementation needed
            }
        }

        public IEnumerable<TreeNodeBase> Children
        {
            get
            {
                return IsReference || _children == null ? Enumerable.Empty<TreeNodeBase>() : _children;
            }
            set
            {
                // Copies value into a new list but, unlike Add, does not set each child's Parent;
                // a null value throws ArgumentNullException.
                _children = new List<TreeNodeBase>(value);
            }
        }

        public void SetVisibility(bool visible, object caller)
        {
            // it is not required to implement interface functionality;
        }

        public bool Visible
        {
            get
            {
                return LinkedObject == null ? true : LinkedObject.Visible;
            }
            set
            {
                //for interface only
            }
        }

        /// <summary>
        /// Handlers are discarded when added, so subscribers are never notified.
        /// </summary>
        public event EventHandler VisibleChanged
        {
            add {  }
            remove {  }
        }

        public int ChildCount
        {
            get
            {
                return IsReference || _children == null ? 0 : _children.Count;
            }
        }
        public TreeNodeBase Parent
        {
            get { return _parentNode; }
            set { _parentNode = value; }
        }
        public string ID
        {
            get
            {
                return LinkedObject == null ? "x1234x" : LinkedObject.ID;
            }
        }

        public void OnSelect()
        {
            // Selection goes through the abstract IsSelected, so each derived type decides what
            // selecting changes.
            IsSelected = true;
        }

        public void OnDeselect()
        {
            IsSelected = false;
        }

        public bool Selectable
        {            
            get;
            set;
        }
        #endregion
    }
}
