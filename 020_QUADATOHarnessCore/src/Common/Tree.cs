/*
 * TreeItem is a parent-linked node that wraps any data object and copies its ID and Name when the
 * data provides them. Tree stores values under key paths, each a sequence of TKey. Adding a path
 * also registers every shorter prefix as a child of its parent, up to an empty Root key. Prefixes
 * can therefore exist in the structure without a value of their own, and the query methods map
 * keys back to values and drop or keep the missing ones as each requires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Common
{
    public class TreeItem : ITreeEntity<TreeItem>, IIDentifiable, IParentOf<TreeItem>, IChildOf<TreeItem>, INameable
    {
        private TreeItem _parent;
        private readonly object _data;
        private readonly List<TreeItem> _children;
        private string _id;

        /// <summary>
        /// The item is added to the parent's children before its own fields are set. ID and Name
        /// are copied once here and do not follow later changes to the data.
        /// </summary>
        public TreeItem(TreeItem parent, object data)
        {
            _parent = parent;
            if (parent != null)
            {
                parent.AddChild(this);
            }

            _data = data;
            _children = new List<TreeItem>();

            if (data is IIDentifiable identifiable)
            {
                ID = identifiable.ID;
            }

            if (data is INameable nameable)
            {
                Name = nameable.Name;
            }
        }

        public string ID
        {
            get => _id;
            protected set => _id = value;
        }

        public string Name { get; set; }

        public TreeItem Parent
        {
            get => _parent;
            protected set => _parent = value;
        }

        public IEnumerable<TreeItem> Children => _children;

        public int ChildCount => _children.Count;

        public object Data => _data;

        /// <summary>
        /// Sets the child's parent but does not take it out of a previous parent's list, and does
        /// not check for duplicates.
        /// </summary>
        public void AddChild(TreeItem subItem)
        {
            _children.Add(subItem);
            subItem._parent = this;
        }

        /// <summary>
        /// The removed child's Parent still points to this item.
        /// </summary>
        public void RemoveChild(TreeItem child)
        {
            _children.Remove(child);
        }

        /// <summary>
        /// Items are equal only when their data match and their parents are equal in turn, all the
        /// way up. The same data at different positions is therefore not equal, while two roots
        /// with matching data are.
        /// </summary>
        public bool Equals(TreeItem other)
        {
            if (other == null)
            {
                return false;
            }

            if (!DataEquals(other))
            {
                return false;
            }
                
            return Parent == null && other.Parent == null || Parent != null && Parent.Equals(other.Parent);
        }

        public virtual bool DataEquals(TreeItem other)
        {
            // == on object compares references; a subclass overrides this method to compare data
            // by value.
            return _data == other._data;
        }

        public T GetDataAs<T>() where T : class
        {
            // Returns null when Data is null or not a T.
            return Data as T;
        }
    }

    public class Tree<TKey, TValue> : ICloneable
        where TValue : class
    {
        /// <summary>
        /// Every key points to a list of keys which are lower in the hierarchy
        /// </summary>
        private readonly Dictionary<Key, List<Key>> _tree;
        
        /// <summary>
        /// Every key has a value stored in this dictionary (not all Tree Keys are children with a value type of TypeValue!)
        /// </summary>
        private readonly Dictionary<Key, TValue> _values;

        /// <summary>
        /// An empty key; GetParentKey returns null for keys of zero or one element, and TryAddKey
        /// maps that null to this key.
        /// </summary>
        private Key Root; //<-- general parent node of all the top-level nodes

        public Tree()
        {
            _tree = new Dictionary<Key, List<Key>>();
            _values = new Dictionary<Key, TValue>();
            Root = new Key(0); 
        }

        /// <summary>
        /// Returns null when no value is stored for that exact path, including for intermediate
        /// prefixes.
        /// </summary>
        public TValue this[IEnumerable<TKey> key] => _values.TryGetValue(new Key(key), out var ret) ? ret : null;

        public void Add(IEnumerable<TKey> key, TValue value) => Add(new Key(key), value);

        internal void Add(Key key, TValue value)
        {
            // A duplicate path throws here, before TryAddKey runs, so the structure is left
            // unchanged.
            _values.Add(key, value);
            TryAddKey(key);
        }

        /// <summary>
        /// Returns all tree nodes which have no parent
        /// </summary>
        /// <returns> IEnumerable containing all top-level trees</returns> 
        public IEnumerable<TValue> GetTopLevel()
        {
            // Top-level means a key listed directly under Root. Entries without a value are
            // removed by WhereNotNull.
            if (!_tree.TryGetValue(Root, out var list))
            {
                return Enumerable.Empty<TValue>();
            }

            return list.Distinct().Select(k => this[k]).WhereNotNull();
        }

        public IEnumerable<TValue> GetChildren(IEnumerable<TKey> key)
        {
            if (!_tree.TryGetValue(new Key(key), out var list))
            {
                return Enumerable.Empty<TValue>();
            }
            
            // Unlike GetTopLevel, nulls for prefixes without a value are kept in the result.
            return list.Distinct().Select(k=>this[k]);
        }

        public IEnumerable<TValue> GetLeafs()
        {
            // A leaf is any key listed under some parent that has no child list of its own; leaves
            // without a value are dropped.
            return _tree.Values.SelectMany(list => list).Distinct().WhereNot(_tree.ContainsKey).Select(k => this[k])
                .WhereNotNull();
        }

        public object Clone()
        {
            Tree<TKey, TValue> t = new Tree<TKey, TValue>();
            // Rebuilds the structure by adding each value again under a copied key. The values
            // themselves are the same object references.
            _values.ForEach(kvp => t.Add(new Key(kvp.Key), kvp.Value));
            return t;
        }

        /// <summary>
        /// Adding [a,b,c] puts [a,b,c] under [a,b], [a,b] under [a] and [a] under Root, then stops.
        /// A later [a,b,d] adds [a,b] and [a] again, so these lists hold repeats, which the readers
        /// remove with Distinct.
        /// </summary>
        private void TryAddKey(Key k)
        {
            Key parent;
            do
            {
                parent = k.GetParentKey() ?? Root;
                if (!_tree.TryGetValue(parent, out List<Key> list))
                {
                    _tree.Add(parent, list = new List<Key>());
                }

                list.Add(k);
                k = parent;
            } while (parent != Root);
        }


        /// <summary>
        /// Key is a list of TKey with element-by-element equality and hashing, so that paths can be
        /// used as dictionary keys. A key must not change after it is stored, because its hash
        /// depends on its contents.
        /// </summary>
        internal class Key : List<TKey>, IEquatable<Key>
        {
            public Key()
            {
            }

            public Key(int capacity) : base(capacity)
            {
            }

            public Key(IEnumerable<TKey> collection) : base(collection)
            {
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (ReferenceEquals(this, obj))
                {
                    return true;
                }

                if (obj.GetType() != GetType())
                {
                    return false;
                }

                return Equals((Key) obj);
            }

            public override int GetHashCode()
            {
                int hashCode = 0;
                for (int i = 0; i < Count; i++)
                {
                    // Folds the element hashes with the multiplier 397, counting a null element as
                    // 0; an empty key hashes to 0.
                    hashCode = (hashCode * 397) ^ (this[i] != null ? this[i].GetHashCode() : 0);
                }

                return hashCode;
            }

            public bool Equals(Key other)
            {
                // Keys of different length are never equal; otherwise each position is compared
                // with object.Equals.
                if (other == null || other.Count != Count)
                {
                    return false;
                }

                for (int i = 0; i < Count; i++)
                {
                    if (this[i] == null && other[i] != null || this[i] != null && other[i] == null)
                    {
                        return false;
                    }


                    if (!Equals(this[i], other[i]))
                    {
                        return false;
                    }
                }
                
                return true;
            }

            public Key GetParentKey()
            {
                if (Count <= 1) 
                    return null;
                // Drops the last element: [a,b,c] gives [a,b].
                return new Key(GetRange(0, Count - 1));
            }
        }
    }
}
