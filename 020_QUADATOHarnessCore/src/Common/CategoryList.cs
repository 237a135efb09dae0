/*
 * Keeps categories keyed by their upper-cased path and hands them out in a display order set by a
 * custom comparer. CategoryList is a sorted dictionary, but its Iterator and First ignore the
 * dictionary's own key order. They re-sort by that comparer: accessory lists come first,
 * uncategorized entries come last, and everything else follows culture-aware key order. Storage<T>
 * is a generic collection that pairs a list, used for order and enumeration, with a dictionary
 * keyed by each item's hash code, used for Contains and Remove. Subclasses can react to adds and
 * removes through the OnAfterAdd and OnAfterRemove hooks.
 */
using QUADATO.Harness.Core.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Common
{
    [Serializable]
    [SerializedClass("catlist")]
    public class CategoryList : SortedDictionary<string, Category>, IReportable<Category>
    {
        public CategoryList() { }

        /// <summary>
        /// Each category goes through Add, so paths that differ only in letter case collapse to the
        /// last one given.
        /// </summary>
        public CategoryList(IEnumerable<Category> categories)
            : this()
        {
            categories.ForEach(Add);
        }

        /// <summary>
        /// First in the custom display order, or null when the list is empty.
        /// </summary>
        public Category First { get { return Iterator.FirstOrDefault(); } }

        public void Add(Category c)
        {
            // Keys are upper-cased so lookups by path ignore case; an existing key is replaced,
            // not duplicated.
            this[c.Path.ToUpper()] = c;
        }
        
        /// <summary>
        /// Nothing in this class calls this; owners raise it after changing the contents.
        /// </summary>
        public void OnDataChange()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }

        /// <summary>
        /// Orders entries for Iterator: null key or value first, then AccessoryList, then ordinary
        /// categories by culture-aware key order, then Uncategorized last.
        /// </summary>
        private class CategoryComparer : IComparer<KeyValuePair<string, Category>>
        {
            public int Compare(KeyValuePair<string, Category> x, KeyValuePair<string, Category> y)
            {
                // A pair with a null key or value sorts ahead of every complete pair, and two such
                // pairs count as equal.
                var xcatnull = x.Key == null || x.Value == null;
                var ycatnull = y.Key == null || y.Value == null;

                if (xcatnull)
                {
                    if (ycatnull)
                        return 0;
    
                    {
                        return -1;
                    }
                }
                
                if (ycatnull)
                    return 1;
    
                // Two accessory-list entries compare equal, and RedPillMod.Fail is called when
                // they are different instances.
                if (Equals(CategoryType.AccessoryList, x.Value.Type) && Equals(CategoryType.AccessoryList, y.Value.Type))
                {
                    if(x.Value != y.Value)
                        RedPillMod.Fail("dev.reviewer", "Only one Accessory Lists category path should exist at any given time.", false);

                    return 0;
                }
                
                if (Equals(CategoryType.AccessoryList, x.Value.Type))
                {
                    return -1;
                }
                
                if (Equals(CategoryType.AccessoryList, y.Value.Type))
                {
                    return 1;
                }
    
                // For example, keys "B" (Uncategorized) and "A" (ordinary) give 1, so "B" follows
                // "A" even though neither is an accessory list.
                var xUncategorized = x.Value.Type == CategoryType.Uncategorized;
                var yUncategorized = y.Value.Type == CategoryType.Uncategorized;
                if (xUncategorized && !yUncategorized)
                    return 1;
                if (!xUncategorized && yUncategorized)
                    return -1;
    
                // Reached only when both pairs are ordinary or both are Uncategorized.
                return StringComparer.CurrentCulture.Compare(x.Key, y.Key);
            }
        }

        /// <summary>
        /// Re-sorted on every read, so each enumeration costs a full sort of the dictionary.
        /// </summary>
        public IEnumerable<Category> Iterator
        {
            get
            {
                return
                    this.OrderBy(CustomComparer).Select(kvp => kvp.Value);
            }
        }
        public event EventHandler DataChanged;

        private static readonly CategoryComparer CustomComparer = new CategoryComparer();
    }


    /// <summary>
    /// List and hash-keyed dictionary kept side by side; the list gives order and indexing, the
    /// dictionary gives Contains.
    /// </summary>
    public class Storage<T> : IEnumerable<T>
    {
        private List<T> _l;
        /// <summary>
        /// Keyed by GetHashCode, so two different items whose hash codes match count as the same
        /// item for Contains and Remove.
        /// </summary>
        private Dictionary<int, T> _d;

        public Storage()
        {
            _l = new List<T>();
            _d = new Dictionary<int, T>();
        }

        public T this[int index]
        {
            get
            {
                // Out-of-range indexes, negative ones included, return default(T) instead of
                // throwing.
                if ((index >= _l.Count) || (index < 0))
                    return default(T);
                else
                    return _l[index];
            }
        }

        public int Count { get { return _l.Count; } }

        /// <summary>
        /// Called after item is added
        /// </summary>
        protected virtual void OnAfterAdd(T item) { }

        protected virtual void OnAfterRemove(T item) { }

        /// <summary>
        /// Adds a pre-initialised category to the internal structures
        /// </summary>
        public void Add(T item)
        {
            // Add does not check for duplicates: adding the same item twice stores it twice in the
            // list while the dictionary keeps a single entry.
            _d[item.GetHashCode()] = item;
            _l.Add(item);
            OnAfterAdd(item);
        }

        /// <summary>
        /// Skips the item when any stored item has the same hash code.
        /// </summary>
        public void AddIfNeeded(T item)
        {
            if (!Contains(item))
                Add(item);
        }

        public void AddRange(params T[] items)
        {
            foreach (T item in items)
                Add(item);
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
                Add(item);
        }

        /// <summary>
        /// Clears all internal structures
        /// </summary>
        public void Clear()
        {
            // Clear empties both structures without calling OnAfterRemove for the items it drops.
            _l.Clear();
            _d.Clear();
        }

        public void Remove(T item)
        {
            if (_d.ContainsKey(item.GetHashCode()))
            {
                _d.Remove(item.GetHashCode());
                // Removes the first list entry that Equals the item, which need not be the one
                // whose hash was matched.
                _l.Remove(item);
                OnAfterRemove(item);
            }
        }

        public bool Contains(T item)
        {
            return _d.ContainsKey(item.GetHashCode());
        }

        /// <summary>
        /// Sorting reorders only the list; the dictionary has no order, so it stays valid.
        /// </summary>
        public void Sort()
        {
            _l.Sort();
        }

        public void Sort(IComparer<T> c)
        {
            _l.Sort(c);
        }

        public void Sort(Comparison<T> c)
        {
            _l.Sort(c);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _l.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _l.GetEnumerator();
        }
    }
}
