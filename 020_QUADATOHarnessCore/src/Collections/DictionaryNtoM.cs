using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Collections
{
    /// <summary>
    /// Many-to-many map kept as two indexes, first to seconds and second to firsts, so lookups from
    /// either side cost one dictionary hit. Both indexes must be changed together; a pair is never
    /// in one without the other.
    /// </summary>
    public class DictionaryNtoM<TFirst, TSecond> : IEnumerable, IEnumerable<Pair<TFirst,TSecond>> 
    {
		#region protected fields

		protected Dictionary<TFirst, HashSet<TSecond>> _dict;
		protected Dictionary<TSecond, HashSet<TFirst>> _revDict;

		#endregion protected fields

		#region ctor-s

		public DictionaryNtoM() : base() 
		{
			_dict = new Dictionary<TFirst, HashSet<TSecond>>();
			_revDict = new Dictionary<TSecond, HashSet<TFirst>>();
		}

		public DictionaryNtoM(IEnumerable<Pair<TFirst, TSecond>> seq) : this()
		{
			// Duplicate pairs in the sequence collapse into one, because Add keeps sets on both
			// sides.
			seq.ForEach(Add);
		}

		#endregion ctor-s

		#region public methods
		/// <summary>
		/// Add new pair to the dictionary
		/// </summary>
		/// <param name="pair">the pair of values</param>
		public void Add(Pair<TFirst, TSecond> pair)
		{
			Add(pair.First, pair.Second);
		}

		/// <summary>
		/// Add new pair to the dictionary
		/// </summary>
		/// <param name="first">the first value</param>
		/// <param name="second">the second value</param>
		public void Add(TFirst first, TSecond second)
		{
			HashSet<TSecond> col;
			// first dictionary
			if (!_dict.TryGetValue(first, out col))
			{
				// The empty set is created and registered in one step, so the Contains and Add
				// below always work on the stored instance.
				_dict.Add(first, col = new HashSet<TSecond>());
			}
			// HashSet.Add already ignores duplicates; the check only skips a redundant call.
			if (!col.Contains(second))
			{
				col.Add(second);
			}
			// second dictionary
			HashSet<TFirst> rev;
			// The reverse index is filled the same way, so a pair (a, b) makes ContainsFirst(a)
			// and ContainsSecond(b) both true.
			if (!_revDict.TryGetValue(second, out rev))
			{
				_revDict.Add(second, rev = new HashSet<TFirst>());
			}
			if (!rev.Contains(first))
			{
				rev.Add(first);
			}
		}
		/// <summary>
		/// Does the first value have records in the dictionary?
		/// </summary>
		/// <param name="first"></param>
		/// <returns>True - yes, False - no</returns>
		public bool ContainsFirst(TFirst first)
		{
			return _dict.ContainsKey(first);
		}

		/// <summary>
		/// Does the second value have records in the dictionary?
		/// </summary>
		/// <param name="second"></param>
		/// <returns>True - yes, False - no</returns>
		public bool ContainsSecond(TSecond second)
		{
			return _revDict.ContainsKey(second);
		}

		/// <summary>
		/// Gets all (second) values of the dictionary, which have the given first valu
		/// </summary>
		/// <param name="first">the first value</param>
		/// <param name="item">all connected second values</param>
		/// <returns>True - the value was found, False - no</returns>
		public bool TryGetByFirst(TFirst first, out TSecond[] item)
		{
			HashSet<TSecond> col;
			if (_dict.TryGetValue(first, out col))
			{
				// A copy is returned, so the caller can change the array without touching the
				// stored set.
				item = col.ToArray();
				return true;
			}
			// On a miss the out value is an empty array, never null, so callers can iterate it
			// without checking the result.
			item = new TSecond[] { };
			return false;
		}

		/// <summary>
		/// Gets all (first) values of the dictionary, which have the given second valu
		/// </summary>
		/// <param name="second">the second value</param>
		/// <param name="item">all connected first values</param>
		/// <returns>True - the value was found, False - no</returns>
		public bool TryGetBySecond(TSecond second, out TFirst[] item)
		{
			HashSet<TFirst> col;
			if (_revDict.TryGetValue(second, out col))
			{
				item = col.ToArray();
				return true;
			}
			item = new TFirst[] { };
			return false;
		}

		#endregion public methods

		#region IEnumerable

		private IEnumerable<Pair<TFirst, TSecond>> Enumerate()
		{
			// Pairs are produced lazily from the forward index only; changing the dictionary while
			// enumerating throws from the underlying Dictionary or HashSet.
			return _dict.SelectMany((KeyValuePair<TFirst, HashSet<TSecond>> kvp) => {
				return kvp.Value.Select((TSecond v) => new Pair<TFirst, TSecond>(kvp.Key, v)); });
		}

		/// <summary>
		/// Returns an enumerator that iterates through the dictionary
		/// </summary>
		/// <returns>Enumerator of all pairs</returns>
		IEnumerator<Pair<TFirst, TSecond>> IEnumerable<Pair<TFirst, TSecond>>.GetEnumerator()
		{
			return Enumerate().GetEnumerator();
		}

		/// <summary>
		/// Returns an enumerator that iterates through the dictionary
		/// </summary>
		/// <returns>Enumerator of all pairs</returns>
		public IEnumerator GetEnumerator()
        {
			return Enumerate().GetEnumerator();
        }
		#endregion IEnumerable

	}
}
