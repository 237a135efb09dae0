using RC = System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

namespace QUADATO.Harness.Core.Collections
{
    /// <summary>
    /// List that builds ILookup indexes on demand. Each index is rebuilt from the whole list on
    /// first use after any Add or Remove, so many changes between reads cost one rebuild.
    /// </summary>
    public class IndexedList<T> : IEnumerable<T> where T:class
    {
        /// <summary>
        /// List of the actual data
        /// </summary>
        private readonly List<T> _data;

        /// <summary>
        /// List containing the lookups and their key selectors
        /// </summary>
        private readonly List<LookupPair<T>> _lookups;

        /// <summary>
        /// marker for recalculation
        /// </summary>
        private bool _dirty;

        /// <summary>
        /// default ctor for list
        /// </summary>
        public IndexedList()
        {
            _data = new List<T>();
            _lookups = new List<LookupPair<T>>();
            // Starts dirty so the first GetLookup clears any cached lookups before building.
            _dirty = true;
        }

        /// <summary>
        /// default ctor for list with initial capacity
        /// </summary>
        public IndexedList(int initCapacity)
        {
            _data = new List<T>(initCapacity);
            _lookups = new List<LookupPair<T>>();
            _dirty = true;
        }

        /// <summary>
        /// Adds another item to the list
        /// </summary>
        /// <param name="item">the item to insert in the data list</param>
        public void Add(T item)
        {
            _data.Add(item);
            _dirty = true;
        }

        /// <summary>
        /// removed anItem from the list
        /// </summary>
        /// <param name="item">item to remove</param>
        public void Remove(T item)
        {
            _data.Remove(item);
            _dirty = true;
        }

        /// <summary>
        /// Cleares the list
        /// </summary>
        public void Clear()
        {
            _data.Clear();
            // Clear drops every cached lookup at once, which leaves the list clean rather than
            // dirty.
            ClearLookups();
        }

        /// <summary>
        /// Axes another index to the list
        /// </summary>
        /// <param name="keySelector">the selector the key will be made of for the index</param>
        /// <returns>the index of the lookup within this list</returns>
        public int AddIndex(Func<T, object> keySelector)
        {
            _lookups.Add(new LookupPair<T> { KeySelector=keySelector });
            // The returned number is the handle for GetLookup; indexes are never removed, so
            // handles stay valid.
            return _lookups.Count-1;
        }

        /// <summary>
        /// Clears the lookup objects, if they were calculated once
        /// </summary>
        protected void ClearLookups()
        {
            foreach(var l in _lookups)
            {
                l.Lookup = null;
            }
            // Resetting the flag here means only GetLookup calls after this point rebuild, one
            // lookup per index, lazily.
            _dirty = false;
        }

        /// <summary>
        /// returns the lookup index
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public ILookup<object,T> GetLookup(int idx)
        {
            if (_dirty)
                ClearLookups();
            // An out-of-range handle gives null instead of throwing.
            if (idx < 0 || idx >= _lookups.Count)
                return null;
            LookupPair<T> pair = _lookups[idx];
            // Example: with 3 items and an index on Name, the first call runs ToLookup over all 3;
            // later calls reuse the cache until the list changes.
            var ret = _lookups[idx].Lookup ?? _data.ToLookup(_lookups[idx].KeySelector);
            pair.Lookup = ret;
            return ret;
        }

        /// <summary>
        /// gets the enumerator for foreach
        /// </summary>
        /// <returns></returns>
        public IEnumerator<T> GetEnumerator()
        {
            return _data.GetEnumerator();
        }

        /// <summary>
        /// gets the enumerator for foreach
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// class for key selector and lookup
        /// </summary>
        /// <typeparam name="T2"></typeparam>
        private class LookupPair<T2>
        {
            public Func<T2,Object> KeySelector { get; set; }
            public ILookup<object, T2> Lookup { get; set; }
        }
    }
}
