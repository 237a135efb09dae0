/*
 * Equality comparer for occurrences keyed on ID: equal IDs mean equal occurrences, and the hash is
 * the hash of the ID.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Tools
{
    public class OccurrenceIDComparer : IEqualityComparer<BaseOccurrence>
    {
        public bool Equals(BaseOccurrence x, BaseOccurrence y)
        {
            return (x.ID == y.ID);
        }

        public int GetHashCode(BaseOccurrence obj)
        {
            return obj.ID.GetHashCode();
        }
    }
}
