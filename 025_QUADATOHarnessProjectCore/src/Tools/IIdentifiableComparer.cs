/*
 * Equality comparer that treats two IIDentifiable objects as the same when their ID strings are
 * equal, and hashes on the ID alone.
 */
using QUADATO.Harness.Common.Interfaces;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Tools
{
    public class IIdentifiableComparer : IEqualityComparer<IIDentifiable>
    {
        public bool Equals(IIDentifiable x, IIDentifiable y)
        {
            return (x.ID == y.ID);
        }

        public int GetHashCode(IIDentifiable obj)
        {
            return obj.ID.GetHashCode();
        }
    }
}
