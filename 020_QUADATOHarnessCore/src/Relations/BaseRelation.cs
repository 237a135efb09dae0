/*
 * Abstract base for relations that carry an identifier, a relation type, an ordering value, tree
 * visibility, an arbitrary payload and a list of supported actions. Every field except the
 * validity flag has a Serialized attribute with a short stored name; _valid is marked
 * NonSerialized and starts as true. Clone copies this base state into a blank instance that the
 * subclass supplies.
 */
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Relations
{
    public abstract class BaseRelation : IRelation
    {
   #region Fields
        [QUADATO.Harness.Common.Persistence.Serialized("id", true)]
        protected String _ID;

        [QUADATO.Harness.Common.Persistence.Serialized("reltyp")]
        protected RelationType _relationType;

        [QUADATO.Harness.Common.Persistence.Serialized("order")]
        protected Int32 _order;

        [QUADATO.Harness.Common.Persistence.Serialized("treevis")]
        protected bool _treeViewVisible = true;

        [QUADATO.Harness.Common.Persistence.Serialized("data")]
        protected Object _data;

        [QUADATO.Harness.Common.Persistence.Serialized("relacts")]
        protected List<RelationAction> _relationSupportedActions;

        [NonSerialized]
        protected bool _valid = true;
   #endregion Fields

        /// <summary>
        /// Every constructor chains here, so a newly built relation starts with an empty, non-null
        /// action list.
        /// </summary>
        public BaseRelation()
        {
            _relationSupportedActions = new List<RelationAction>();
        }

        public BaseRelation(string id) : this()
        {
            _ID = id;
        }

        public BaseRelation(string id, RelationType type) : this(id)
        {
            _relationType = type;
        }

        public virtual String ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public virtual RelationType Type
        {
            get { return _relationType; }
            set { _relationType = value; }
        }

        public virtual Int32 Order
        {
            get { return _order; }
            set { _order = value; }
        }

        public virtual Object Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public bool TreeViewVisible
        {
            get { return _treeViewVisible;  }
            set { _treeViewVisible = value; }
        }

        public List<RelationAction> RelationSupportedActions
        {
            get { return _relationSupportedActions; }
            set { _relationSupportedActions = value; }
        }

        public bool IsValid
        {
            get { return _valid; }
            set { _valid = value;  }
        }

        /// <summary>
        /// The action list is copied into a new list, so adding or removing actions on the clone
        /// leaves the original alone. _data and the RelationAction items are shared by reference.
        /// </summary>
        public IRelation Clone()
        {
            BaseRelation relation = CreateCloneInstance();

            relation._ID = _ID;
            relation._order = _order;
            relation.TreeViewVisible = _treeViewVisible;
            relation._data = _data;
            relation._relationSupportedActions = new List<RelationAction>(_relationSupportedActions);
            relation._valid = _valid;
            relation._relationType = _relationType;

            return relation;
        }

        public abstract object GetObject();

        /// <summary>
        /// Subclasses return a new instance of their own type. Clone fills in only the base fields,
        /// so any subclass state has to be copied there.
        /// </summary>
        protected abstract BaseRelation CreateCloneInstance();
    }
}
