/*
 * Groups an assembly's sorted occurrences into connectors, leading parts, parts, non-graphical
 * parts and connection pins, on top of the coordinate systems kept by the base class.
 * TopComponentsSorted chains these groups in that fixed order and treats a null list as empty. The
 * properties for all occurrences and for attached parts build on it. RemoveOccurrenceRec clears
 * the five lists before calling the base, while Dispose calls the base first and then drops them.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Organization.Support
{
    /// <summary>
    /// Contains occurrences structured for get possibility to loop through it
    /// I. Connectors
    /// II. LeadingParts
    /// III. Parts
    /// IV. NonGraphicalParts
    /// V. ConnectionPins
    /// VI. CoordinateSystems
    /// </summary>
    public class SortedOccsAssembly : SortedOccurrencesCS
    {
        public List<SortedOccsConnector> Connectors { get; set; }
        public List<SortedOccsLeadingPart> LeadingParts { get; set; }
        public List<SortedOccsPart> Parts { get; set; }
        public List<SortedOccurrences> NonGraphicalParts { get; set; }
        public List<SortedOccsConnectionPin> ConnectionPins { get; set; }

        /// <summary>
        /// Only entries whose occurrence is a BaseGraphOcc are kept; all other occurrences drop
        /// out.
        /// </summary>
        public IEnumerable<QUADATO.Harness.ProjectCore.Occurrences.BaseGraphOcc> TopComponents => TopComponentsSorted.Select(sorted => sorted.Occurrence).OfType<QUADATO.Harness.ProjectCore.Occurrences.BaseGraphOcc>();
        /// <summary>
        /// This is evaluated anew on each read. Each coordinate system is wrapped in a fresh
        /// SortedOccurrences, so the wrappers differ from one read to the next.
        /// </summary>
        private IEnumerable<SortedOccurrences> TopComponentsSorted =>
                Connectors.EmptyIfNull().Cast<SortedOccurrences>()
                .Concat(LeadingParts.EmptyIfNull())
                .Concat(Parts.EmptyIfNull())
                .Concat(NonGraphicalParts.EmptyIfNull())
                .Concat(ConnectionPins.EmptyIfNull())
                .Concat(CoordinateSystems.EmptyIfNull().Select(cs => new SortedOccurrences() { Occurrence = cs }));

        /// <summary>
        /// Nulls are removed and each occurrence is kept once, at its first position: top
        /// components come first, then the base.
        /// </summary>
        public override IEnumerable<BaseOccurrence> AllOccurrencesButMainSubordered => TopComponentsSorted.SelectMany(c => c.AllOccurrences).Concat(base.AllOccurrencesButMainSubordered).WhereNotNull().Distinct();

        /// <summary>
        /// Unlike the property above, this removes neither duplicates nor nulls.
        /// </summary>
        public override IEnumerable<BaseOccurrence> AllAttachedParts => base.AllAttachedParts.Concat(TopComponentsSorted.EmptyIfNull().SelectMany(tcs => tcs.AllAttachedParts));

        public override void RemoveOccurrenceRec(BaseOccurrence occ2remove)
        {
            SortedOccurrences.RemoveOccurrenceRec(Connectors, occ2remove);
            SortedOccurrences.RemoveOccurrenceRec(LeadingParts, occ2remove);
            SortedOccurrences.RemoveOccurrenceRec(Parts, occ2remove);
            SortedOccurrences.RemoveOccurrenceRec(NonGraphicalParts, occ2remove);
            SortedOccurrences.RemoveOccurrenceRec(ConnectionPins, occ2remove);

            base.RemoveOccurrenceRec(occ2remove);

        }
        public override void Dispose(bool disposeOccs)
        {
            base.Dispose(disposeOccs);

            Connectors = null;
            LeadingParts = null;
            Parts = null;
            NonGraphicalParts = null;
            ConnectionPins = null;
        }
    }
}
