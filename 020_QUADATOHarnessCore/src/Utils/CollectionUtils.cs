using System;
using System.Collections;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Utils
{
    /// <summary>
    ///     <para>Helper metody pro kolekce, které konkrétní struktuře nepatří a v obecných strukturách se nenacházejí.</para>
    ///     <para>
    ///         Obsahuje tedy helper metody pro <i>Collections</i>, <i>Linq</i> a další struktury, nesouvisející s daty.
    ///     </para>
    /// </summary>
    public static class CollectionUtils
    {
        /// <summary>
        ///     Přidání rozsahu jmen a hodnot do dictionary.
        /// </summary>
        /// <typeparam name="T">Typ dictionary a současně datového výstupu.</typeparam>
        /// <param name="dict">Dictionary s hodnotami.</param>
        /// <param name="nameVals">Velikost seznamu musí být dělitelná 2</param>
        public static void AddDictionaryRange<T>(IDictionary<string, T> dict, params object[] nameVals)
        {
            // Items come in name, value pairs. An odd length throws on the last index, and a value
            // that is not a T throws on the cast. A repeated name overwrites the earlier value.
            for (int i = 0; i < nameVals.Length; i += 2)
                dict[nameVals[i].ToString()] = (T) nameVals[i + 1];
        }

        /// <summary>
        /// Metoda nad dvěma seznamy vrací aktuální "průnik" obou daných seznamů
        /// </summary>
        public static List<T> GetIntersection<T>(IEnumerable<T> listA, IEnumerable<T> listB) where T : class
        {
            // Both inputs are copied, so each is enumerated only once.
            var firstList = new List<T>(listA);
            var secondList = new List<T>(listB);
            // aktuální hodnoty v listech
            var intersection = new List<T>();

            if (firstList.Count == 0 || secondList.Count == 0)
                return intersection;

            // Every matching pair adds the item, so duplicates multiply: A = {x, x} and B = {x}
            // gives {x, x}. The order follows listA, and an item from listA must not be null.
            foreach (var item in firstList)
            {
                foreach (var testedItem in secondList)
                {
                    if (item.Equals(testedItem))
                        intersection.Add(item);
                }
            }

            return intersection;
        }

        /// <summary> Bezpečné přidání seznamu ke klíči, v případě, že hodnota obsahuje hodnoty, přidají se nové prvky, pokud ne, je vytvořen nový seznam</summary>
        public static void KeyListSafeAdd<TKey, TValue>(this IDictionary<TKey, List<TValue>> dict, TKey key, List<TValue> newList)
        {
            // A null entry is replaced by newList itself, so the caller's list is stored. An
            // existing list only takes values it does not yet contain.
            if (dict.ContainsKey(key))
            {
                if (dict[key] == null)
                {
                    dict[key] = newList;
                    return;
                }
                foreach (var newValue in newList)
                {
                    if (!dict[key].Contains(newValue)) dict[key].Add(newValue);
                }
            }
            else dict.Add(key, newList);
        }

        /// <summary>
        /// Adds one value, creating the set when the key is missing or maps to null.
        /// </summary>
        public static void KeyHashSetSafeAdd<TKey, TValue>(this IDictionary<TKey, HashSet<TValue>> dict, TKey key, TValue newHashValue)
        {
            if (dict.ContainsKey(key))
            {
                if (dict[key] == null) dict[key] = new HashSet<TValue>();
                dict[key].Add(newHashValue);
            }
            else dict[key] = new HashSet<TValue>() { newHashValue };
        }

        /// <summary>
        /// Změní klíč.
        /// </summary>
        public static void UpdateKey<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey fromKey, TKey toKey)
        {
            // Throws KeyNotFoundException when fromKey is missing. An existing value under toKey
            // is overwritten.
            var value = dict[fromKey];
            dict.Remove(fromKey);

            dict[toKey] = value;
        }

        /// <summary>
        /// Shallow copy, so values are shared. Keys and values are walked in parallel, which relies
        /// on both enumerating in the same order.
        /// </summary>
        public static T Copy<T>(this T dict) where T : IDictionary, new()
        {
            var newDict = new T();

            var valueEnum = dict.Values.GetEnumerator();
            var keyEnum = dict.Keys.GetEnumerator();
            for (int i = 0; i < dict.Keys.Count; i++)
            {
                if (valueEnum.MoveNext() && keyEnum.MoveNext() && keyEnum.Current != null)
                    newDict[keyEnum.Current] = valueEnum.Current;
            }

            return newDict;
        }

        /// <summary>
        /// Vrací první nepoužitou hodnotu v HashSetu
        /// </summary>
        /// <param name="set">HashSet položek</param>
        /// <returns>První nepoužitá položka v HashSetu</returns>
        public static int FirstUnusedValue(this HashSet<int> set)
        {
            // Returns the smallest positive int not in the set. Only 1..Count needs scanning,
            // because if all of those are present the answer is Count+1. For example, {1,2,5}
            // gives 3, {1,2,3} gives 4 and an empty set gives 1.
            for (int id = 1; id < set.Count + 1; id++)
                if (!set.Contains(id))
                    return id;
            return set.Count + 1;
        }
    }
}
