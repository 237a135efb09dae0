/*
 * Removes a node from a parent-to-children map: its key and each descendant's key are dropped
 * recursively, then the node is taken out of every remaining child list.
 */
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Core.Extensions
{
	public static class DirectoryExtension
	{
		public static void RemoveRecursive<T>(this Dictionary<T, List<T>> dict, T item)
		{
			if (dict.ContainsKey(item))
			{
				foreach (var itemChild in dict[item].ToList())
				{
					dict.RemoveRecursive(itemChild);
				}

				dict.Remove(item);
			}

			foreach (var k in dict.Keys.Where(k => dict[k].Contains(item)).ToList())
			{
				dict[k].Remove(item);
			}
		}
	}
}
