/*
 * Extends the generic data tree node with extra settings for each node. These are deletable,
 * independent and selectable-data flags, an occurrence category, a parent ID, a priority, an image
 * index and a nullable accessory-occurrence flag. The constructors chain: the protected one stores
 * the three flags, and the public overloads add a parent ID, an image index, or an image index
 * plus a category. Each value is also a read/write property, so it can be set after the node is
 * built. A value that is never set keeps its type's default.
 */
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.AppCore.StudioCommon.TreeView
{
    public class DatTreeNodeEx<T> : DatTreeNode<T>
    {
        private bool _deletable, _independent, _selectableData;
        private OCC_TYPE _category;
        private string _parentID;
        private int _priority;
        /// <summary>
        /// Nullable, so null (never set) can be told apart from an explicit false.
        /// </summary>
        private bool? _isAccessoryOccurrence;

        /// <summary>
        /// Node with text only; its data is T's default, which is null for reference types.
        /// </summary>
        public DatTreeNodeEx(string text)
            : base(text, default(T))
        {
        }

        public DatTreeNodeEx(string text, T data)
            : base(text, data)
        {
        }

        public DatTreeNodeEx(string name, string text, T data)
            : base(name, text, data)
        {
        }

        /// <summary>A node with a name (its key) and text but no data, e.g. a group node.</summary>
        public DatTreeNodeEx(string name, string text)
            : base(name, text, default(T))
        {
        }

        /// <summary>
        /// Stores the deletable, independent and selectableData flags.
        /// </summary>
        protected DatTreeNodeEx(string name, string text, T data, bool deletable, bool independent, bool selectableData)
            : base(name, text, data)
        {
            _deletable = deletable;
            _independent = independent;
            _selectableData = selectableData;
        }

        /// <summary>
        /// Sets the parent ID but no image index or category; those keep their defaults.
        /// </summary>
        public DatTreeNodeEx(string name, string text, T data, bool deletable, bool independent, bool selectableData, string parentID)
            : this(name, text, data, deletable, independent, selectableData)
        {
            _parentID = parentID;
        }

        /// <summary>
        /// Leaves the category at its default, which is the first value of OCC_TYPE.
        /// </summary>
        public DatTreeNodeEx(string name, string text, T data, bool deletable, bool independent, bool selectableData, int imgIndex)
            : this(name, text, data, deletable, independent, selectableData)
        {
            ImageIndex = imgIndex;
        }

        /// <summary>
        /// Chains through the image-index overload, so the flags and the image index are set before
        /// the category.
        /// </summary>
        public DatTreeNodeEx(string name, string text, T data, bool deletable, bool independent, bool selectableData, int imgIndex,
            OCC_TYPE category)
            : this(name, text, data, deletable, independent, selectableData, imgIndex)
        {
            _category = category;
        }

        /// <summary>
        /// Only stored here; nothing in this class uses it for ordering.
        /// </summary>
        public int Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        public bool SelectableData
        {
            get { return _selectableData; }
            set { _selectableData = value; }
        }

        /// <summary>
        /// Reads and writes the deletable flag that the constructors take.
        /// </summary>
        public bool Deletable1
        {
            get { return _deletable; }
            set { _deletable = value; }
        }

        public bool Independent
        {
            get { return _independent; }
            set { _independent = value; }
        }

        public OCC_TYPE Category
        {
            get { return _category; }
            set { _category = value; }
        }

        public string ParentID
        {
            get { return _parentID; }
            set { _parentID = value; }
        }

        public bool? IsAccessoryOccurrence
        {
            get { return _isAccessoryOccurrence; }
            set { _isAccessoryOccurrence = value; }
        }
    }
}
