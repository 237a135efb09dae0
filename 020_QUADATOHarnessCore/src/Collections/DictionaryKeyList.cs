using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Core.Collections
{
    /// <summary>
    /// 1:N dictionary with lists as values to be used for circular references and when creating HarnessTypes, where circular reference is checked
    /// </summary>
    /// <typeparam name="TFirst">first value in the dictionary pair</typeparam>
    /// <typeparam name="TSecond">second value in the dictionary pair</typeparam>
    public class DictionaryKeyList<TFirst, TSecond> : Dictionary<TFirst, List<TSecond>>
    {
        /// <summary>
        /// Adds pair to the dictionary, if the pair does not exist already. else no pair is created.
        /// </summary>
        /// <param name="key">the first value</param>
        /// <param name="value">second value to associate with key</param>
        public void Add(TFirst key, TSecond value)
        {
            // 1:N map that keeps each value once per key; a List is used, so order of insertion is
            // kept.
            List<TSecond> entry;
            if (!TryGetValue(key, out entry))
            {
                entry = new List<TSecond>();
                base.Add(key, entry);
            }
            // List.Contains is a linear scan, so adding to a key with n values costs O(n).
            if (!entry.Contains(value)) entry.Add(value);
        }
    }
}
