using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Common.Extensions
{
    /// <summary>
    /// Sequence helpers.
    /// </summary>
    public static class EnumerableExtension
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }

        /// <summary>The items whose type is exactly T (subclasses left out).</summary>
        public static IEnumerable<T> ExactType<T>(this IEnumerable source)
        {
            foreach (object item in source)
            {
                if (item != null && item.GetType() == typeof(T))
                    yield return (T)item;
            }
        }

        /// <summary>The items that are none of the given types (nor derive from them).</summary>
        public static IEnumerable<T> WhereNotIsType<T>(this IEnumerable<T> source, params Type[] types)
        {
            return source.Where(item => item == null || !types.Any(t => t.IsInstanceOfType(item)));
        }

        /// <summary>Adds the item unless the collection holds it already; true when it was added.</summary>
        public static bool AddIfNotPresent<T>(this ICollection<T> collection, T item)
        {
            if (collection.Contains(item))
                return false;
            collection.Add(item);
            return true;
        }

        /// <summary>Adds the items in order.</summary>
        public static void AddRange<T>(this ICollection<T> list, params T[] items)
        {
            foreach (T item in items)
            {
                list.Add(item);
            }
        }

        /// <summary>Adds the items of a sequence in order (e.g. to an observable collection, which has no AddRange).</summary>
        public static void AddRange<T>(this ICollection<T> list, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                list.Add(item);
            }
        }

        /// <summary>The items of an untyped sequence (e.g. a control collection), each cast to T, as a list.</summary>
        public static List<T> ToList<T>(this IEnumerable source)
        {
            var result = new List<T>();
            foreach (object item in source)
            {
                result.Add((T)item);
            }
            return result;
        }

        /// <summary>Runs the action on each item as it is enumerated (lazily) and passes the item on.</summary>
        public static IEnumerable<T> BeforeEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
                yield return item;
            }
        }

        /// <summary>Empty when the source is null, else the value (empty when the value is null).</summary>
        public static IEnumerable<TResult> EmptyIfNull<T, TResult>(this T source, IEnumerable<TResult> value)
        {
            return source == null ? Enumerable.Empty<TResult>() : value ?? Enumerable.Empty<TResult>();
        }

        public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T> source)
        {
            return source ?? Enumerable.Empty<T>();
        }

        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        /// <summary>The items that are <typeparamref name="T"/>, given as <typeparamref name="LT"/> (null where an item is no LT).</summary>
        public static IEnumerable<LT> OfType<T, LT>(this IEnumerable source) where LT : class
        {
            foreach (object item in source)
            {
                if (item is T)
                {
                    yield return item as LT;
                }
            }
        }

        /// <summary>The results of <paramref name="func"/> called for the indexes 0 .. count-1 (a new item per call).</summary>
        public static IEnumerable<T> RepeatCall<T>(Func<int, T> func, int count)
        {
            for (int i = 0; i < count; i++)
            {
                yield return func(i);
            }
        }

        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> source)
        {
            return source.Where(item => item != null);
        }

        public static IEnumerable<T> WhereNot<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return source.Where(item => !predicate(item));
        }

        /// <summary>The items that are of any of the three types, as the first type (the others derive from it).</summary>
        public static IEnumerable<T1> OfTypes<T1, T2, T3>(this IEnumerable<object> source)
        {
            return source.Where(item => item is T1 || item is T2 || item is T3).OfType<T1>();
        }

        /// <summary>The items whose runtime type any of the comparers matches (null items dropped).</summary>
        public static IEnumerable<T> OfTypes<T>(this IEnumerable<T> source, IEnumerable<Reflection.TypeComparer> types)
        {
            return source.Where(item => item != null && types.Any(t => t.Match(item.GetType())));
        }

        public static IEnumerable<T> Flatten<T>(this IEnumerable<IEnumerable<T>> source)
        {
            return source.SelectMany(items => items);
        }

        /// <summary>The one item (matching the predicate); default when there is none or more than one.</summary>
        public static T SingleOrDefaultSafe<T>(this IEnumerable<T> source, Func<T, bool> predicate = null)
        {
            T found = default(T);
            int count = 0;
            foreach (T item in source)
            {
                if (predicate != null && !predicate(item))
                {
                    continue;
                }
                if (++count > 1)
                {
                    return default(T);
                }
                found = item;
            }
            return found;
        }

        /// <summary>Whether both hold the same items as often, in any order.</summary>
        public static bool ContentEquals<T>(this IEnumerable<T> first, IEnumerable<T> second)
        {
            if (first == null || second == null)
            {
                return ReferenceEquals(first, second);
            }
            var counts = new Dictionary<T, int>();
            int nulls = 0;
            foreach (T item in first)
            {
                if (item == null)
                {
                    nulls++;
                    continue;
                }
                int c;
                counts.TryGetValue(item, out c);
                counts[item] = c + 1;
            }
            foreach (T item in second)
            {
                if (item == null)
                {
                    nulls--;
                    continue;
                }
                int c;
                if (!counts.TryGetValue(item, out c) || c == 0)
                {
                    return false;
                }
                counts[item] = c - 1;
            }
            return nulls == 0 && counts.Values.All(c => c == 0);
        }

        public static IEnumerable<T> ToEnumerable<T>(this T[] array)
        {
            return array;
        }

        public static IEnumerable<T> ToEnumerable<T>(this Array array)
        {
            return array.Cast<T>();
        }

        /// <summary>The items of a non-generic collection (e.g. a tree's node collection), in order.</summary>
        public static IEnumerable<object> ToEnumerable(this IEnumerable collection)
        {
            return collection.Cast<object>();
        }

        public static void AddRange<T>(this HashSet<T> set, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                set.Add(item);
            }
        }

        /// <summary>The value of the key, or default when the key is missing.</summary>
        public static TValue TryGet<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            return key != null && dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }

        /// <summary>A new list; items that are ICloneable are cloned.</summary>
        public static List<T> Clone<T>(this List<T> list)
        {
            return list.Select(item => item is ICloneable ? (T)((ICloneable)item).Clone() : item).ToList();
        }

        /// <summary>An enumerator over the list by index, so items appended while enumerating are visited too.</summary>
        public static IEnumerator<T> GetAppendableEnumerator<T>(this List<T> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                yield return list[i];
            }
        }

        /// <summary>An enumerator over the list by its nodes, so items appended (AddLast) while enumerating are visited too.</summary>
        public static IEnumerator<T> GetAppendableEnumerator<T>(this LinkedList<T> list)
        {
            for (var node = list.First; node != null; node = node.Next)
            {
                yield return node.Value;
            }
        }

        /// <summary>All items except those equal to the item.</summary>
        public static IEnumerable<T> Except<T>(this IEnumerable<T> source, T item)
        {
            return source.Where(x => !EqualityComparer<T>.Default.Equals(x, item));
        }

        public static IOrderedEnumerable<T> OrderBy<T>(this IEnumerable<T> source, IComparer<T> comparer)
        {
            return source.OrderBy(item => item, comparer);
        }

        /// <summary>The first item of each key.</summary>
        public static IEnumerable<T> Distinct<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            var seen = new HashSet<TKey>();
            foreach (T item in source)
            {
                if (seen.Add(keySelector(item)))
                {
                    yield return item;
                }
            }
        }

        /// <summary>The items joined with the separator.</summary>
        public static string Aggregate(this IEnumerable<string> source, char separator)
        {
            return string.Join(separator.ToString(), source);
        }

        public static string Aggregate(this IEnumerable<string> source, string separator)
        {
            return string.Join(separator, source);
        }

        /// <summary>Aggregate that gives default (null) for an empty sequence instead of throwing.</summary>
        public static T AggregateSafe<T>(this IEnumerable<T> source, Func<T, T, T> func)
        {
            using (IEnumerator<T> e = source.GetEnumerator())
            {
                if (!e.MoveNext())
                {
                    return default(T);
                }
                T result = e.Current;
                while (e.MoveNext())
                {
                    result = func(result, e.Current);
                }
                return result;
            }
        }

        /// <summary>Position of the item (-1 when missing).</summary>
        public static int IndexOf<T>(this IEnumerable<T> source, T item)
        {
            int i = 0;
            foreach (T x in source)
            {
                if (EqualityComparer<T>.Default.Equals(x, item))
                {
                    return i;
                }
                i++;
            }
            return -1;
        }

        /// <summary>The groups as a dictionary of key and list of the group's items.</summary>
        public static Dictionary<TKey, List<TValue>> ToDictionary<TKey, TValue>(this IEnumerable<IGrouping<TKey, TValue>> groups)
        {
            return groups.ToDictionary(g => g.Key, g => g.ToList());
        }

        /// <summary>The pairs as a dictionary (Item1 the key, Item2 the value).</summary>
        public static Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this IEnumerable<Tuple<TKey, TValue>> pairs)
        {
            return pairs.ToDictionary(p => p.Item1, p => p.Item2);
        }

        /// <summary>Whether the sequence has exactly n items (stops after n + 1).</summary>
        public static bool CountIs<T>(this IEnumerable<T> source, int n)
        {
            return source.Take(n + 1).Count() == n;
        }

        /// <summary>Whether the sequence has at least n items (stops after n).</summary>
        public static bool CountAtLeast<T>(this IEnumerable<T> source, int n)
        {
            return source.Take(n).Count() == n;
        }

        /// <summary>A copy of the items as a list (empty for null), safe to iterate while the source changes.</summary>
        public static List<T> ToListSafe<T>(this IEnumerable<T> source)
        {
            return source == null ? new List<T>() : new List<T>(source);
        }

        /// <summary>The smallest selected value, or whenEmpty for an empty (or null) sequence.</summary>
        public static float MinSafe<T>(this IEnumerable<T> source, Func<T, float> selector, float whenEmpty)
        {
            return source != null && source.Any() ? source.Min(selector) : whenEmpty;
        }

        /// <summary>The largest selected value, or whenEmpty for an empty (or null) sequence.</summary>
        public static float MaxSafe<T>(this IEnumerable<T> source, Func<T, float> selector, float whenEmpty)
        {
            return source != null && source.Any() ? source.Max(selector) : whenEmpty;
        }

        /// <summary>Removes the item; a null collection or item removes nothing.</summary>
        public static bool RemoveSafe<T>(this ICollection<T> collection, T item)
        {
            return collection != null && item != null && collection.Remove(item);
        }

        public static IReadOnlyList<T> ToReadOnlyList<T>(this IEnumerable<T> source)
        {
            return source.ToList().AsReadOnly();
        }

        public static bool NotContains<T>(this IEnumerable<T> source, T item)
        {
            return !source.Contains(item);
        }

        /// <summary>The index of the first item that matches, -1 when none does.</summary>
        public static int IndexOfFirst<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            int i = 0;
            foreach (T item in source)
            {
                if (predicate(item))
                    return i;
                i++;
            }
            return -1;
        }

        public static T[] ToOneItemArray<T>(this T item)
        {
            return new[] { item };
        }

        /// <summary>Runs the action on every item now and returns the source.</summary>
        public static IEnumerable<T> ForEachChainable<T>(this IEnumerable<T> source, Action<T> action)
        {
            List<T> items = source.ToList();
            foreach (T item in items)
                action(item);
            return items;
        }

        /// <summary>Passes each item on (lazily) and runs the action after it was taken.</summary>
        public static IEnumerable<T> AfterEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                yield return item;
                action(item);
            }
        }

        public static IOrderedEnumerable<T> OrderDescending<T>(this IEnumerable<T> source)
        {
            return source.OrderByDescending(x => x);
        }

        /// <summary>The largest item by the comparer (the first of equal ones); default for an empty sequence.</summary>
        public static T MaxElement<T>(this IEnumerable<T> source, IComparer<T> comparer)
        {
            bool any = false;
            T max = default(T);
            foreach (T item in source)
            {
                if (!any || comparer.Compare(item, max) > 0)
                {
                    max = item;
                    any = true;
                }
            }
            return max;
        }

        /// <summary>The items in reverse order.</summary>
        public static IEnumerable<T> ToInverseOrder<T>(this IEnumerable<T> source)
        {
            return source.Reverse();
        }

        /// <summary>For each item: the items of many(item) where the condition holds, else single(item).</summary>
        public static IEnumerable<TR> SelectManyConditional<T, TR>(this IEnumerable<T> source, Func<T, bool> condition,
            Func<T, IEnumerable<TR>> many, Func<T, IEnumerable<TR>> single)
        {
            foreach (T item in source)
            {
                foreach (TR result in condition(item) ? many(item) : single(item))
                    yield return result;
            }
        }

        /// <summary>The index of the first item equal to item by the comparer, -1 when none is.</summary>
        public static int IndexOf<T>(this IEnumerable<T> source, T item, IEqualityComparer<T> comparer)
        {
            int i = 0;
            foreach (T x in source)
            {
                if (comparer.Equals(x, item))
                    return i;
                i++;
            }
            return -1;
        }

        /// <summary>The items as a list made with room for capacity items.</summary>
        public static List<T> ToList<T>(this IEnumerable<T> source, int capacity)
        {
            var list = new List<T>(capacity);
            list.AddRange(source);
            return list;
        }

        /// <summary>The items without fromStart items at the start and fromEnd items at the end.</summary>
        public static IEnumerable<T> Skip<T>(this IEnumerable<T> source, int fromStart, int fromEnd)
        {
            List<T> items = source.ToList();
            int count = items.Count - fromStart - fromEnd;
            return count <= 0 ? new List<T>() : items.GetRange(fromStart, count);
        }

        /// <summary>count items after the first skip items (025 OccControlPath: Take(1, 1) is the second point).</summary>
        public static IEnumerable<T> Take<T>(this IEnumerable<T> source, int skip, int count)
        {
            return source.Skip(skip).Take(count);
        }

        public static bool IsNotNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source != null && source.Any();
        }

        /// <summary>A read-only view of the items (a copy of them, e.g. of a HashSet).</summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<T> AsReadOnly<T>(this IEnumerable<T> source)
        {
            return new List<T>(source).AsReadOnly();
        }

        /// <summary>Enumerates the (lazy) sequence to its end, for the side effects of its items.</summary>
        public static void Run<T>(this IEnumerable<T> source)
        {
            foreach (T item in source)
            {
            }
        }

        /// <summary>The items now, as a list (before a loop changes the sequence's source).</summary>
        public static List<T> Evaluate<T>(this IEnumerable<T> source)
        {
            return new List<T>(source);
        }

        /// <summary>Each id through the map (a renumbering); ids the map lacks stay.</summary>
        public static IEnumerable<Guid> Replace(this IEnumerable<Guid> ids, IDictionary<Guid, Guid> map)
        {
            foreach (Guid id in ids)
                yield return map != null && map.TryGetValue(id, out Guid mapped) ? mapped : id;
        }

        /// <summary>Adds the entries of other whose keys the dictionary does not hold yet.</summary>
        public static void AddRangeIfNotExists<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey, TValue>> other)
        {
            foreach (var kv in other)
            {
                if (!dictionary.ContainsKey(kv.Key))
                    dictionary.Add(kv.Key, kv.Value);
            }
        }

        /// <summary>Adds each item under the key the selector gives it (a key held already throws, as Add does).</summary>
        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<TValue> items, Func<TValue, TKey> keySelector)
        {
            foreach (TValue item in items)
                dictionary.Add(keySelector(item), item);
        }

        public static LinkedList<T> ToLinkedList<T>(this IEnumerable<T> source) => new LinkedList<T>(source);

        /// <summary>The sequence followed by the items of another.</summary>
        public static IEnumerable<T> Append<T>(this IEnumerable<T> source, IEnumerable<T> items) => source.Concat(items);

        /// <summary>The sequence followed by the given items.</summary>
        public static IEnumerable<T> Append<T>(this IEnumerable<T> source, params T[] items) => source.Concat(items);

        /// <summary>The items first, then the sequence.</summary>
        public static IEnumerable<T> Prepend<T>(this IEnumerable<T> source, params T[] items) => items.Concat(source);

        /// <summary>The items that are none of the given types (as <see cref="WhereNotIsType{T}"/>).</summary>
        public static IEnumerable<T> WhereNotOfType<T>(this IEnumerable<T> source, params Type[] types) => source.WhereNotIsType(types);

        /// <summary>The last <paramref name="count"/> items (all of them when there are fewer), in order.</summary>
        public static IEnumerable<T> GetLast<T>(this IEnumerable<T> source, int count)
        {
            var list = source as IList<T> ?? source.ToList();
            return list.Skip(Math.Max(0, list.Count - count));
        }

        /// <summary>The sequence, or <paramref name="fallback"/> when it has no items.</summary>
        public static IEnumerable<T> IfEmpty<T>(this IEnumerable<T> source, IEnumerable<T> fallback)
        {
            var list = source.ToList();
            return list.Count > 0 ? list : fallback;
        }

        /// <summary>The item with the least key (the first of equals); the default value for no items.</summary>
        public static T MinElement<T, TKey>(this IEnumerable<T> source, Func<T, TKey> key) where TKey : IComparable<TKey>
        {
            bool any = false;
            T best = default(T);
            TKey bestKey = default(TKey);
            foreach (T item in source)
            {
                TKey k = key(item);
                if (!any || k.CompareTo(bestKey) < 0)
                {
                    best = item;
                    bestKey = k;
                    any = true;
                }
            }
            return best;
        }

        /// <summary>Runs the action on each item with its index.</summary>
        public static void ForEachWithIndex<T>(this IEnumerable<T> source, Action<T, int> action)
        {
            int i = 0;
            foreach (T item in source)
                action(item, i++);
        }
    }
}
