using System;
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Studio.Tests
{
    /// <summary>
    /// The report export (017 CmdExportReports.ExportReport, as the PDM export runs it over the program's report
    /// grid) of a report that is not open, when the PDM pre action refuses.
    /// </summary>
    public class ReportExportRefusalTests
    {
        [Fact]
        public void RefusedPreActionStillReleasesTheReportItOpened()
        {
            AppInitialization.InitializeReflection();
            using (var h = new DesignedHarness())
            {
                var sources = new List<ReportSource> { new ReportSource(h.Designer.ID, h.Designer.Name, DerivationSourceDataType.Designer) };
                var report = h.Project.CreateReport("WL", h.Variant, sources, "", false, typeof(WireListReporter).AssemblyQualifiedName);
                Assert.False(report.IsOpened);
                var txt = Tuple.Create(OutputDocumentTypes.Txt, Path.Combine(h.Dir, "WL.txt"));

                Assert.False(CmdExportReports.ExportReport(report, new[] { txt }, (command, type) => false, null, default));

                // Nothing written, and the report the export opened is closed again with its data let go.
                Assert.False(File.Exists(txt.Item2));
                Assert.False(report.IsOpened);
                Assert.NotEqual(DataReaderStatus.Full, report.ReaderStatus);
            }
        }
    }
}
