/*
 * Turns the BOM reporter into a flat (non-aggregated) reporter. Material and countable occurrences
 * are still passed through the base aggregation, but one occurrence at a time, so entries from
 * different occurrences are never merged. The flat BOM stylesheet replaces the aggregated one.
 */
namespace QUADATO.Harness.ProjectCore.Report
{
    using System;
    using System.Collections.Generic;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>
    /// Common logic for flat reporters
    /// </summary>
    public abstract class FlatReporterBase : BOMReporter
    {
        public override bool IsAggregated
        {
            get { return false; }
        }

        /// <summary>
        /// Material and countable occurrences share the same per-occurrence wrapper, which calls
        /// back into the base implementation.
        /// </summary>
        protected override IEnumerable<BaseReportEntry> AgregateMaterial(List<BaseOccurrence> occs)
        {
            return Aggregate(occs, base.AgregateMaterial);
        }

        protected override IEnumerable<BaseReportEntry> AgregateCountable(List<BaseOccurrence> occs)
        {
            return Aggregate(occs, base.AgregateCountable);
        }
        
        /// <summary>
        /// This is a lazy iterator. The next occurrence goes into the list only after the consumer
        /// has read all entries for the current one. With occurrences A and B, the base function
        /// sees [A], then [B], and never [A, B]. The reused one-element list is overwritten between
        /// calls, so a result that keeps a reference to it would later see a different occurrence.
        /// </summary>
        private IEnumerable<BaseReportEntry> Aggregate(List<BaseOccurrence> occs,
            Func<List<BaseOccurrence>, IEnumerable<BaseReportEntry>> aggregFunction)
        {
            List<BaseOccurrence> singleOccAsList = new List<BaseOccurrence>(1) {null};

            foreach (var occ in occs)
            {
                // no need to copy list because we are sure that aggregationFunction shouldn't modify it
                singleOccAsList[0] = occ;

                foreach (var data in aggregFunction(singleOccAsList))
                {
                    yield return data;
                }
            }
        }


        /// <summary>
        /// Any null link in the chain gives an empty path.
        /// </summary>
        public override string XsltPath
        {
            get { return this.ParentReport?.Project?.Settings?.StylesheetFlatBOM ?? string.Empty; }
        }
    }
}
