/*
 * Helpers for reading from and writing to dictionaries without exceptions on missing keys. Typed
 * reads return a nullable struct or null: GetValue accepts only values already of the target type,
 * while GetValueCast converts with Convert.ChangeType, first with the current culture and then
 * with the invariant culture. Reference reads return null on a missing key, and the selector
 * overloads apply the projection only to a non-null value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Extensions
{
	public static class DictionaryExtension
	{
		public static string GetString<K, V>(this Dictionary<K, V> dict, K key)
		{
			V o;
			// TryGetValue leaves o as default on a miss, and as yields null for any non-string, so
			// both cases return null.
			dict.TryGetValue(key, out o);
			return o as string;
		}

		public static T? GetValue<T>(this Dictionary<string, object> dict, string key) where T : struct
		{
			return dict.GetValue<T, string, object>(key);
		}

		/// <summary>
		/// String values are parsed, e.g. "42" read as int gives 42 and "abc" gives null.
		/// </summary>
		public static T? GetValue<T>(this Dictionary<string, string> dict, string key) where T : struct
		{
			return dict.GetValueCast<T, string, string>(key);
		}

		public static T? GetValue<T, K, V>(this Dictionary<K, V> dict, K key) where T : struct
		{
			V o;
			if (!dict.TryGetValue(key, out o))
			{
				return null;
			}

			// Exact boxed-type check only: a stored int read as long gives null, with no
			// conversion.
			if (!(o is T))
			{
				return null;
			}

			return (T) (object) (o);
		}

		public static T? GetValue<T, K, V>(this Dictionary<K, V> dict, K key, Func<V, T> valueSelector) where T : struct where V : class
		{
			var res = dict.GetValueRef(key);
			if (res == null)
			{
				return null;
			}

			return valueSelector(res);
		}

		public static V GetValueRef<K, V>(this Dictionary<K, V> dict, K key) where V : class
		{
			V o;
			return dict.TryGetValue(key, out o) ? o : default(V);
		}

		public static T GetValueRef<T, K, V>(this Dictionary<K, V> dict, K key, Func<V, T> valueSelector)
			where T : class where V : class
		{
			var res = dict.GetValueRef(key);
			if (res == null)
			{
				return null;
			}

			return valueSelector(res);
		}

		public static T? GetValueCast<T, K, V>(this Dictionary<K, V> dict, K key) where T : struct
		{
			// When V already is T no conversion is needed, so the plain type-checked read is used.
			if (typeof(V) == typeof(T))
			{
				return dict.GetValue<T, K, V>(key);
			}

			V o;
			if (!dict.TryGetValue(key, out o))
			{
				return null;
			}

			try
			{
				// Any failure, including a null value for a value type, falls through to the
				// invariant-culture retry and then to null.
				return (T) Convert.ChangeType(o, typeof(T), CultureInfo.CurrentCulture);
			}
			catch (Exception)
			{
				try
				{
					return (T) Convert.ChangeType(o, typeof(T), CultureInfo.InvariantCulture);
				}
				catch (Exception)
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Returns true when an existing key was overwritten and false when the key was newly
		/// added.
		/// </summary>
		public static bool SetValue<K, V>(this Dictionary<K, V> dict, K key, V value)
		{
			if (dict.ContainsKey(key))
			{
				dict[key] = value;
				return true;
			}

			dict.Add(key, value);
			return false;
		}

		/// <summary>
		/// Keys already in dict keep their value unless rewriteDuplicateKeys is true.
		/// </summary>
		public static void AddRange<TKey, TValue>(
			this Dictionary<TKey, TValue> dict,
			Dictionary<TKey, TValue> otherDictionary,
			bool rewriteDuplicateKeys = false
		)
		{
			foreach (var pair in otherDictionary)
			{
				if (dict.ContainsKey(pair.Key))
				{
					if (rewriteDuplicateKeys)
					{
						dict[pair.Key] = pair.Value;
					}
				}
				else
				{
					dict.Add(pair.Key, pair.Value);
				}
			}
		}

		public static void RemoveWhere<TKey, TValue>(this IDictionary<TKey, TValue> dict,
			Func<TKey, TValue, bool> condition)
		{
			// Keys are snapshotted into a list so removals inside the loop do not disturb
			// enumeration of the dictionary.
			foreach (var key in new List<TKey>(dict.Keys))
			{
				if (condition(key, dict[key]))
				{
					dict.Remove(key);
				}
			}
		}

		public static void RemoveWhere<TKey, TValue>(this IDictionary<TKey, TValue> dict, Predicate<TValue> condition)
		{
			foreach (var key in new List<TKey>(dict.Keys))
			{
				if (condition(dict[key]))
				{
					dict.Remove(key);
				}
			}
		}
	}
}
