/*
 * Adds an OrderBy overload that sorts by a System.Version key. Its comparer defers to
 * Version.CompareTo, so the order follows major, minor, build and revision in turn.
 */
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Core.Extensions
{
    /// <summary>
    /// Extending of <see cref="System.Version"/>.
    /// </summary>
    public static class VersionExtension
    {
        public static IOrderedEnumerable<TSource> OrderBy<TSource>(this IEnumerable<TSource> enumerable, System.Func<TSource, System.Version> keySelector)
        {
            return enumerable.OrderBy(keySelector, new VersionComparer());
        }

        private class VersionComparer : Comparer<System.Version>
        {
            public override int Compare(System.Version a, System.Version b)
            {
                return a.CompareTo(b);
            }
        }
    }
}
