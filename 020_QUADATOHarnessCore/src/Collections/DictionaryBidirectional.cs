using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Collections
{
    /// <summary>
    /// A 1:1 dictionary, where the first and the second values are unique
    /// </summary>
    /// <typeparam name="TFirst">The type of the first value</typeparam>
    /// <typeparam name="TSecond">The type of the second value</typeparam>
    [Serializable]
    public class DictionaryBidirectional<TFirst, TSecond> : IEnumerable<Pair<TFirst, TSecond>>
    {
        /// <summary>
        /// Both dictionaries are NonSerialized, so after binary deserialization they are null and
        /// every member that uses them throws until they are rebuilt.
        /// </summary>
        [NonSerialized]
        protected Dictionary<TFirst, TSecond> _dict;
        [NonSerialized]
        private Dictionary<TSecond, TFirst> _rev;

        /// <summary>
        /// Default ctor
        /// </summary>
        public DictionaryBidirectional() : this(5) { }

        /// <summary>
        /// ctor with capacity
        /// </summary>
        /// <param name="capacity"></param>
        public DictionaryBidirectional(int capacity)
        {
            InitDicts(capacity);
        }

        /// <summary>
        /// ctor with values
        /// </summary>
        /// <param name="items"></param>
        public DictionaryBidirectional(IEnumerable<Pair<TFirst, TSecond>> items)
        {
            // The sequence is materialized once so it can build both directions; a duplicate First
            // or a duplicate Second makes ToDictionary throw.
            var arr = items.ToArray();
            InitDicts(arr.Length);
            // InitDicts above sizes dictionaries that are then replaced here, so its capacity has
            // no effect in this constructor.
            _dict = arr.ToDictionary(p => p.First, p => p.Second);
            _rev = arr.ToDictionary(p => p.Second, p => p.First);
        }

        /// <summary>
        /// Returns the number of elements in the dictionary
        /// </summary>
        public int Count => _dict.Count;

        /// <summary>
        /// ctor with values
        /// </summary>
        /// <param name="items"></param>
        public DictionaryBidirectional(IEnumerable<Tuple<TFirst, TSecond>> items)
        {
            var arr = items.ToArray();
            InitDicts(arr.Length);
            _dict = arr.ToDictionary(p => p.Item1, p => p.Item2);
            _rev = arr.ToDictionary(p => p.Item2, p => p.Item1);
        }

        /// <summary>
        /// add values to the dictionary
        /// </summary>
        /// <param name="pair"></param>
        public void Add(Pair<TFirst, TSecond> pair) => Add(pair.First, pair.Second);
        /// <summary>
        /// Add values to the dictionary
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        public void Add(TFirst first, TSecond second)
        {
            // Add overwrites by indexer and never throws on duplicates. Re-adding a first with a
            // new second leaves the old second in _rev, pointing at that first; use UpdateByFirst
            // to keep both sides consistent.
            _dict[first] = second;
            _rev[second] = first;
        }
        /// <summary>
        /// Updates the values in the dictionary by first value
        /// </summary>
        /// <param name="first">first value to locate</param>
        /// <param name="second">new second value</param>
        public void UpdateByFirst(TFirst first, TSecond second)
        {
            // The old reverse entry is removed before it is overwritten. Throws
            // KeyNotFoundException if first is absent.
            _rev.Remove(_dict[first]);
            _dict[first] = second;
            _rev[second] = first;
        }

        /// <summary>
        /// Updates the values in the dictionary by second value
        /// </summary>
        /// <param name="first">new first value</param>
        /// <param name="second">second value to locate</param>
        public void UpdateBySecond(TFirst first, TSecond second)
        {
            // Mirror of UpdateByFirst; throws KeyNotFoundException if second is absent.
            _dict.Remove(_rev[second]);
            _dict[first] = second;
            _rev[second] = first;
        }

        /// <summary>
        /// Removes an item with the given first value
        /// </summary>
        /// <param name="first">first value to locate for removal</param>
        public void RemoveByFirst(TFirst first)
        {
            // Removal order matters: the old second must be read from _dict before first is
            // removed. Throws if first is absent.
            _rev.Remove(_dict[first]);
            _dict.Remove(first);
        }

        /// <summary>
        /// Removes an item with the given second value
        /// </summary>
        /// <param name="second">second value to locate for removal</param>
        public void RemoveBySecond(TSecond second)
        {
            _dict.Remove(_rev[second]);
            _rev.Remove(second);
        }

        /// <summary>
        /// Is the first value part of the dictionary?
        /// </summary>
        /// <param name="first">first value to test</param>
        /// <returns>True - yes, False - no</returns>
        public bool ContainsFirst(TFirst first) => _dict.ContainsKey(first);

        /// <summary>
        /// Is the second value part of the dictionary?
        /// </summary>
        /// <param name="second">second value to test</param>
        /// <returns>True - yes, False - no</returns>
        public bool ContainsSecond(TSecond second) => _rev.ContainsKey(second);

        /// <summary>
        /// Gets the first value from the dictionary
        /// </summary>
        /// <param name="first"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool TryGetByFirst(TFirst first, out TSecond item) => _dict.TryGetValue(first, out item);
        /// <summary>
        /// Gets the second value from the dictionary
        /// </summary>
        /// <param name="second"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool TryGetBySecond(TSecond second, out TFirst item) => _rev.TryGetValue(second, out item);
        protected void InitDicts(int capacity)
        {
            _dict = new Dictionary<TFirst, TSecond>(capacity);
            _rev = new Dictionary<TSecond, TFirst>(capacity);
        }

        /// <summary>
        /// returns the enumerator of the dictionary
        /// </summary>
        /// <returns></returns>
        public IEnumerator<Pair<TFirst, TSecond>> GetEnumerator()
        {
            // A snapshot of the pairs is enumerated, so the dictionary may be changed during a
            // foreach.
            var ret = new List<Pair<TFirst, TSecond>>(_dict.Count);
            foreach (var pair in _dict)
                ret.Add((Pair<TFirst, TSecond>)pair);
            return ret.GetEnumerator();
        }

        /// <summary>
        /// returns the enumerator of the dictionary
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// returns the dictionary
        /// </summary>
        /// <param name="dict"></param>
        public static implicit operator Dictionary<TFirst, TSecond>(DictionaryBidirectional<TFirst, TSecond> dict)
        {
            if (dict == null)
                return null;
            // The live inner dictionary is handed out; changes made through it do not reach the
            // reverse index.
            return dict._dict;
        }

        /// <summary>
        /// returns the dictionary, chekc for dups beforehand
        /// </summary>
        /// <param name="dict"></param>
        public static explicit operator DictionaryBidirectional<TFirst, TSecond>(Dictionary<TFirst, TSecond> dict)
        {
            if (dict == null)
                return null;
            var ret = new DictionaryBidirectional<TFirst, TSecond>(dict.Count);
            // Values repeated in the source do not throw, because Add overwrites; the reverse
            // index keeps only the last first for each repeated value.
            dict.ForEach(kvp=> ret.Add(kvp.Key,kvp.Value));
            return ret;
        }

        public void Clear()
        {
            _dict.Clear();
            _rev.Clear();
        }
    }


    /// <summary>
    /// A 1:1 dictionary, that does not differentiate between the first and the second values
    /// </summary>
    /// <typeparam name="T">The type of the values</typeparam>
    [Serializable]
    public class DictionaryBidirectional<T>: DictionaryBidirectional<T,T>
    {
        /// <summary>
        /// Gets the value from the dictionary
        /// </summary>
        /// <param name="key">The key in the dictionary</param>
        /// <param name="value">The associated value</param>
        /// <returns>True if the key was found, False if not</returns>
        public bool TryGet(T key, out T value) => TryGetByFirst(key, out value) || TryGetBySecond(key, out value);
    }

}
