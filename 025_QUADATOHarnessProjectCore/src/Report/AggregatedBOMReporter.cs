/*
 * Gives the aggregated bill-of-materials reporter its type name and serialized name
 * ("bomreporter") and marks it as aggregated. It takes its XSLT stylesheet from the parent
 * report's project settings.
 */
namespace QUADATO.Harness.ProjectCore.Report
{
    using System;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.ProjectCore.Occurrences;

    [Serializable]
    [SerializedClass("bomreporter")]
    [ExposeReport(true)]
    public class AggregatedBOMReporter : BOMReporter
    {
        public static readonly string TypeName = "bomreporter";

        public override string ReporterTypeName
        {
            get { return AggregatedBOMReporter.TypeName; }
        }

        public override bool IsAggregated
        {
            get { return true; }
        }

        public override string XsltPath
        {
            // Any null link in the chain from the parent report down to the settings gives an
            // empty path instead of null.
            get { return this.ParentReport?.Project?.Settings?.StylesheetAggregatedBOM ?? string.Empty; }
        }
    }
}
