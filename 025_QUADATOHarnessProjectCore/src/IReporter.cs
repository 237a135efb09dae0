namespace QUADATO.Harness.ProjectCore {
    using System.Collections.Generic;
    using System.Drawing;
    using QUADATO.Harness.ProjectCore.Report;
    using QUADATO.Harness.Common;

    /// <summary>
    /// Interface providing basic methods for report that can be embedded into Formboard print
    /// </summary> 
    public interface IReporter {

        /// <summary>
        /// Function returns collection of report entries
        /// </summary>
        List<BaseReportEntry> CreateReport(FlexReport report);
        /// <summary>
        /// Report filter
        /// </summary>
        ReportFilter RepFilter { get; set; }
        /// <summary>
        /// List of supported report souces
        /// </summary>
        List<ReportSource> ReportSources { get; set; }
        /// <summary>
        /// Formater for report
        /// </summary>
        ReportFormater Formater { get; set; }
        /// <summary>
        /// Returns formater for given type
        /// </summary>
        ReportFormater GetDefaultFormater();
        /// <summary>
        /// Name of reporter for uvp
        /// </summary>
        string ReporterTypeName { get; }
        /// <summary>
        /// Renders content of report into image to be shown in details
        /// </summary>
        Image GetReportPreview();
        /// <summary>
        /// Set up formater as default
        /// </summary>
        void SetUpDefaultFormater();
        /// <summary>
        /// Reset clears the reporter's state; AfterFullLoaded runs only once the whole project has
        /// been loaded, so it can look up other objects.
        /// </summary>
        void Reset();
        void AfterFullLoaded();

        /// <summary>
        /// Path of the XSLT transform used to format the report output.
        /// </summary>
        string XsltPath { get; }
    }
}
