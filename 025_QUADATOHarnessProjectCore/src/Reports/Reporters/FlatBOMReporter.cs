/*
 * A serializable flat BOM reporter that only supplies its type name.
 */
using System;

using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.Report;

namespace QUADATO.Harness.ProjectCore.Reports.Reporters
{
    [Serializable()]
    [SerializedClassAttribute("flatbomreporter")]
    [ExposeReport(true)]
    public class FlatBOMReporter : FlatReporterBase
    {
        /// <summary>
        /// The same string as the serialization tag above.
        /// </summary>
        public static readonly string TypeName = "flatbomreporter";

        public override string ReporterTypeName => TypeName;
    }
}
