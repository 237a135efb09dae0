using System.Collections.Generic;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Collections
{
    /// <summary>
    /// One to many dictionary with one list connected to all second values
    /// </summary>
    public class DictionaryMultiMap<TFirst,TSecond>
    {
        /// <summary>
        /// Each second belongs to exactly one first through _rev, while a first owns a list of
        /// seconds.
        /// </summary>
        protected Dictionary<TFirst, List<TSecond>> _dict;
        protected Dictionary<TSecond, TFirst> _rev;

        /// <summary>
        /// Default ctor
        /// </summary>
        public DictionaryMultiMap() : this(5) { }

        /// <summary>
        /// ctor with capacity
        /// </summary>
        /// <param name="capacity"></param>
        public DictionaryMultiMap(int capacity)
        {
            InitDicts(capacity);
        }

        /// <summary>
        /// Add values to the dictionary
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        public virtual void Add(TFirst first, TSecond second)
        {
            List<TSecond> col;
            // first dictionary
            if (!TryGetByFirst(first,out col))
            {
                _dict.Add(first, col = new List<TSecond>());
            }
            // The list is not checked for duplicates, so adding the same pair twice stores the
            // second twice in the list.
            TFirst oldFirst;
            if (_rev.TryGetValue(second, out oldFirst) && !EqualityComparer<TFirst>.Default.Equals(oldFirst, first))
            {
                _dict[oldFirst].Remove(second);
            }
            col.Add(second);
            // second dictionary
            _rev[second]=first;
        }
        /// <summary>
        /// Removes an item with the given first value
        /// </summary>
        /// <param name="first">first value to locate for removal</param>
        public virtual void RemoveByFirst(TFirst first)
        {
            List<TSecond> seconds;
            if (!TryGetByFirst(first, out seconds))
            {
                return;
            }
            // Every second of this first is dropped from the reverse index before the first itself
            // goes.
            seconds.ForEach(s=>
            _rev.Remove(s));
            _dict.Remove(first);
        }

        /// <summary>
        /// Removes an item with the given second value
        /// </summary>
        /// <param name="second">second value to locate for removal</param>
        public virtual void RemoveBySecond(TSecond second)
        {
            TFirst first;
            if (TryGetBySecond(second, out first))
            {
                // Only the first occurrence is removed from the list; a second added twice stays
                // listed once more.
                _dict[first].Remove(second);
            }
            _rev.Remove(second);    
        }

        /// <summary>
        /// Is the first value part of the dictionary?
        /// </summary>
        /// <param name="first">first value to test</param>
        /// <returns>True - yes, False - no</returns>
        public bool ContainsFirst(TFirst first)
        {
            // Dictionary throws on a null key, so null is answered with false here; the other
            // lookups do not guard null.
            if (first == null)
            {
                return false; 
            }
            return _dict.ContainsKey(first);
        }

        /// <summary>
        /// Is the second value part of the dictionary?
        /// </summary>
        /// <param name="second">second value to test</param>
        /// <returns>True - yes, False - no</returns>
        public bool ContainsSecond(TSecond second) => _rev.ContainsKey(second);

        /// <summary>
        /// Gets all second values connected to the first value
        /// </summary>
        /// <param name="first"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool TryGetByFirst(TFirst first, out List<TSecond> item)
        {
            _dict.TryGetValue(first, out item);
            // An absent key and a key stored with a null list both give false.
            return item != null;
        }
        /// <summary>
        /// Gets the first values connected to the second value
        /// </summary>
        /// <param name="second"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool TryGetBySecond(TSecond second, out TFirst item)
        {
            // A miss gives false for value and reference types alike.
            return _rev.TryGetValue(second, out item);
        }

        /// <summary>
        /// Gets all first values in the dictionary.
        /// </summary>
        /// <returns>IEnumerable with all first values</returns>
        public virtual IEnumerable<TFirst> GetAllFirst()
        {
            return _dict.Keys;
        }

        /// <summary>
        /// Gets all second values in the dictionary.
        /// </summary>
        /// <returns>IEnumerable with all second values</returns>
        public virtual IEnumerable<TSecond> GetAllSecond()
        {
            return _rev.Keys;
        }

        /// <summary>
        /// Gets the number of mapped first values in the dictionary.
        /// </summary>
        /// <returns></returns>
        /// <remarks>If there is no mapping in the dictionary, this method will return 0.</remarks>
        public int GetCountOfKeys() => _dict.Keys.Count;


        /// <summary>
        /// Set capacity of dictionraries
        /// </summary>
        /// <param name="capacity"></param>
        protected void InitDicts(int capacity)
        {
            _dict = new Dictionary<TFirst, List<TSecond>>(capacity);
            _rev = new Dictionary<TSecond, TFirst>(capacity);
        }

        /// <summary>
        /// Clears the list connected to the first value
        /// </summary>
        /// <param name="first"></param>
        public void ClearSecond(TFirst first)
        {
            List<TSecond> seconds;
            if (!TryGetByFirst(first, out seconds))
            {
                return;
            }
            // The first stays as a key with an empty list, unlike RemoveByFirst.
            seconds.ForEach(s => _rev.Remove(s));
            seconds.Clear();
        }
    }
}
