/*
 * Exposes the sub-part children of a cable entry and flattens its whole sub-part tree into a
 * lookup from sub-part occurrence to sorted entry.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Organization.Support
{
    /// <summary>
    /// Contains cable and structure occurrences structured for get possibility iterate over it
    /// I. subordered
    /// </summary>
    public class SortedOccsCableSubpartBase : SortedOccsControlPath
    {

        public IEnumerable<SortedOccsCableSubpart> Subparts => Subordered.EmptyIfNull().OfType<SortedOccsCableSubpart>();

        public void GeneratedSortedSubPartsDict(Dictionary<IOccCablesSubpart, SortedOccsCableSubpart> sortedSubparts)
        {
            GeneratedSortedSubPartsDict(sortedSubparts, null);
        }
        /// <summary>
        /// The walk is depth-first. Each child is added before recursing because the recursive call
        /// looks up its own entry in the dictionary, and the root entry itself is never added.
        /// Dictionary.Add throws if an occurrence is already a key, and the cast throws if an
        /// occurrence is not an IOccCablesSubpart.
        /// </summary>
        private void GeneratedSortedSubPartsDict(Dictionary<IOccCablesSubpart, SortedOccsCableSubpart> sortedSubparts, IOccCablesSubpart parent)
        {
            var current = parent != null ? sortedSubparts[parent] : this;

            foreach (var subpart in current.Subparts)
            {
                sortedSubparts.Add((IOccCablesSubpart)subpart.Occurrence, subpart);
                GeneratedSortedSubPartsDict(sortedSubparts, (IOccCablesSubpart)subpart.Occurrence);
            }
        }
    }
}
