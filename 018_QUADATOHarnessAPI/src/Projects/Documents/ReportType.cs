// The API's report type, as its callers use it (Report.ReportType, Report.GetReportTypes,
// Variant/ReportCreator.GetReporterName): one reporter class of the program, named by its class name,
// which ApiReportType's member names spell.
using System;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// A kind of report: the reporter class that fills it.
    /// </summary>
    public class ReportType
    {
        /// <summary>
        /// The reporter class.
        /// </summary>
        internal Type InnerType { get; }

        /// <summary>
        /// Name of the report type (the reporter's class name).
        /// </summary>
        public string Name => InnerType.Name;

        internal ReportType(Type reporterType)
        {
            InnerType = reporterType;
        }

        /// <inheritdoc/>
        public override string ToString() => Name;
    }
}
