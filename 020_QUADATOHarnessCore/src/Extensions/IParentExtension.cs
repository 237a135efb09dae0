/*
 * Flattens a tree depth-first in pre-order without the root: children A (with child A1) and B
 * yield A, A1, B; a null root yields nothing.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Extensions
{
	public static class IParentExtension
	{
		public static IEnumerable<T> ChildrenFlat<T>(this IParentOf<T> desc) where T : IParentOf<T>
		{
			if (desc == null)
			{
				yield break;
			}

			foreach (var ch in desc.Children)
			{
				yield return ch;

				foreach (var chch in ch.ChildrenFlat())
				{
					yield return chch;
				}
			}
		}
	}
}
