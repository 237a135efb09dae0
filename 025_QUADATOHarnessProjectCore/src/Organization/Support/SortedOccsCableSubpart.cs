/*
 * A cable sub-part's sorted entry, adding optional start and end node groups to those of the base.
 * Each override extends the base result with the nodes when they are present.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Organization.Support
{
    /// <summary>
    /// Contains cable and structure occurrences structured for get possibility iterate over it
    /// I. subordered
    /// </summary>
    public class SortedOccsCableSubpart : SortedOccsCableSubpartBase
    {
        public SortedOccurrences StartNode { get; set; }
        public SortedOccurrences EndNode { get; set; }

        /// <summary>
        /// A missing node contributes nothing.
        /// </summary>
        public override IEnumerable<BaseOccurrence> AllOccurrencesButMainSubordered => base.AllOccurrencesButMainSubordered.Concat((StartNode?.AllOccurrences).EmptyIfNull()).Concat((EndNode?.AllOccurrences).EmptyIfNull()).WhereNotNull().Distinct();
        /// <summary>
        /// From each node only the occurrences of its Linked entries are taken, not the node's own
        /// AllAttachedParts, and duplicates are kept.
        /// </summary>
        public override IEnumerable<BaseOccurrence> AllAttachedParts => base.AllAttachedParts.Concat( StartNode?.Linked.EmptyIfNull().Select(l => l.Occurrence) ?? Enumerable.Empty<BaseOccurrence>()).Concat( EndNode?.Linked.EmptyIfNull().Select(l => l.Occurrence) ?? Enumerable.Empty<BaseOccurrence>());

        public override void RemoveOccurrenceRec(BaseOccurrence occ2remove)
        {
            // The nodes are cleared before the base.
            StartNode?.RemoveOccurrenceRec(occ2remove);
            EndNode?.RemoveOccurrenceRec(occ2remove);
            base.RemoveOccurrenceRec(occ2remove);
        }

        /// <summary>
        /// The nodes are disposed after the base, but their references stay set.
        /// </summary>
        public override void Dispose(bool disposeOccs)
        {
            base.Dispose(disposeOccs);
            StartNode?.Dispose(disposeOccs);
            EndNode?.Dispose(disposeOccs);
        }
    }
}
