using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports.Reporters;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// Reports of a designer (FlexProject.CreateReport with the reporter named by its type, as the report
    /// wizard passes it): the aggregated BOM counts equal parts in one row, the wire list names each wire's
    /// ends; the flat BOM, connector and cable reports written by the report export show each part with its
    /// properties; a saved report is read back with its rows.
    /// </summary>
    public class ReportJobTests
    {
        private static FlexReport CreateReport<TReporter>(DesignedHarness h)
        {
            var sources = new List<ReportSource> { new ReportSource(h.Designer.ID, h.Designer.Name, DerivationSourceDataType.Designer) };
            return h.Project.CreateReport("R", h.Variant, sources, "", false, typeof(TReporter).AssemblyQualifiedName);
        }

        [Fact]
        public void AggregatedBomCountsEqualPartsInOneRow()
        {
            using (var h = new DesignedHarness())
            {
                var entries = CreateReport<AggregatedBOMReporter>(h).GetAllReportEntries();

                var connectors = Assert.Single(entries, e => e.OrigOccType == OCC_TYPE.wCONNECTOR);
                Assert.Equal(2, connectors.Properties["Count"].ValueHolder.NumVal);
                Assert.Equal(new[] { h.X1.Name, h.X2.Name }, connectors.OrigPartNames.OrderBy(n => n));
                Assert.Single(entries, e => e.OrigOccType == OCC_TYPE.wWIRE);
            }
        }

        [Fact]
        public void FlatBomConnectorAndCableReportsExportEachPartWithItsProperties()
        {
            using (var h = new DesignedHarness())
            {
                // A rapid-prototype cable in the harness, set up as the place command sets it up (no route).
                var part = h.Project.LibraryPool.GetEntityRPCable(new RPCableDefinition());
                var cable = (SortedOccsCable)h.Project.OccurrenceFactory.CreateOccurrenceFromLibrary(part, h.Designer, false, LinkType.None, false, null, false, out _);
                var rc = new RelationsContructor(h.Designer, true);
                rc.BeginUpdate();
                rc.SetupCable(cable);
                rc.EndUpdate();
                h.Harness.AddOccurrencesToHarness(cable.Occurrence);
                string ca = cable.Occurrence.Name;

                // As the report export writes a report (017 CmdExportReports, Xml): a Data element a row.
                List<Dictionary<string, string>> Export<TReporter>()
                {
                    var file = Path.Combine(h.Dir, typeof(TReporter).Name + ".xml");
                    CreateReport<TReporter>(h).ExportReportDataToXML(file);
                    return XDocument.Load(file).Root.Elements("Data").Select(d => d.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value)).ToList();
                }

                var bom = Export<FlatBOMReporter>();
                Assert.Equal(new[] { h.X1.Name, h.X2.Name, h.Wire.Name, ca }, bom.Select(r => r["OccName"]));
                Assert.All(bom, r => Assert.Equal("1", r["Count"]));
                Assert.Equal("202 mm", bom[2]["Length"]);

                var connectors = Export<ConnectorReporter>();
                Assert.Equal(new[] { h.X1.Name, h.X2.Name }, connectors.Select(r => r["ConnectorName"]).Where(n => n != ""));
                Assert.Equal(new[] { h.X1.Name, "P:1", h.Wire.Name, h.X2.Name, "P:1" }, new[] { "ConnectorFrom", "PinFrom", "WireName", "ConnectorTo", "PinTo" }.Select(c => connectors[1][c]));

                var cables = Export<CableReporter>();
                Assert.Equal(new[] { ca, "", "" }, cables.Select(r => r["CableName"]));
                Assert.Equal(new[] { "", ca, ca }, cables.Select(r => r["ParentCable"]));
                Assert.Equal("5 mm", cables[0]["OutsideDiameter"]);
            }
        }

        [Fact]
        public void ExternalProgramThatPrintsMuchFinishesItsOutput()
        {
            using (var h = new DesignedHarness())
            {
                // An external report program that prints a long log to its console before it
                // writes the output file it is given after -output.
                var exe = Path.Combine(h.Dir, "reporter.sh");
                File.WriteAllText(exe, "#!/bin/sh\nhead -c 1000000 /dev/zero | tr '\\0' 'x'\necho done > \"$4\"\n");
                System.Diagnostics.Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
                var output = Path.Combine(h.Dir, "external.txt");

                CreateReport<WireListReporter>(h).ExportReportDataToExternalProcessing(output, exe, "");

                for (int i = 0; i < 300 && !File.Exists(output); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.True(File.Exists(output));
            }
        }

        [Fact]
        public void SavedReportIsReadBackWithItsRows()
        {
            using (var h = new DesignedHarness())
            {
                var written = CreateReport<ConnectorReporter>(h);
                Assert.Null(h.Project.Lock());
                h.Project.SaveProject();
                FlexProject.CurrentProject = null;
                SelfControler<FlexProject>.ClearAllHashes();

                var project = FlexProject.OpenProject(Path.Combine(h.Dir, "PH." + FlexProject.EXTENSION));
                var report = project.GetAllDocuments<FlexReport>().Single(d => d.ID == written.ID);
                Assert.True(report.Read(DataReaderRequest.Full));

                string Row(BaseReportEntry e) => string.Join("/", new[] { "ConnectorName", "ConnectorFrom", "PinFrom", "WireName" }.Select(c => e.Properties.TryGetValue(c, out var p) ? p.GetDisplayValue() : "-"));
                Assert.IsType<ConnectorReporter>(report.Reporter);
                Assert.Equal(written.Reporter.Formater.ReportEntries.Select(Row), report.Reporter.Formater.ReportEntries.Select(Row));
                Assert.Equal(6, report.Reporter.Formater.ReportEntries.Count);
            }
        }

        [Fact]
        public void WireListNamesBothEndsOfTheWire()
        {
            using (var h = new DesignedHarness())
            {
                var row = Assert.Single(CreateReport<WireListReporter>(h).GetAllReportEntries());

                Assert.Equal(h.Wire.Name, row.Properties["WireName"].ValueHolder.StrVal);
                Assert.Equal(h.X1.Name, row.Properties["ConnectorFrom"].ValueHolder.StrVal);
                Assert.Equal(h.X2.Name, row.Properties["ConnectorTo"].ValueHolder.StrVal);
                Assert.Equal("P:1", row.Properties["PinFrom"].ValueHolder.StrVal);
                Assert.Equal("H1", row.Properties["HarnessID"].ValueHolder.StrVal);
            }
        }

        /// <summary>
        /// A part row orders whole lots of the part's minimum order quantity: two connectors with a lot of
        /// 3 are ordered as one lot, 3 parts.
        /// </summary>
        [Fact]
        public void AggregatedBomOrdersWholeLotsOfTheMinimumOrderQuantity()
        {
            using (var h = new DesignedHarness())
            {
                h.X1.MinimumOrderQuantity_RP = new QUADATO.Harness.Core.Props.ValueHolder(3d, "3");
                h.X2.MinimumOrderQuantity_RP = new QUADATO.Harness.Core.Props.ValueHolder(3d, "3");

                var connectors = Assert.Single(CreateReport<AggregatedBOMReporter>(h).GetAllReportEntries(), e => e.OrigOccType == OCC_TYPE.wCONNECTOR);
                Assert.Equal(3, connectors.Properties["ToOrder"].ValueHolder.NumVal);
            }
        }

        /// <summary>
        /// An assembly imported from the ERP system is listed in the assembly report as an assembly row.
        /// </summary>
        [Fact]
        public void AssemblyReportListsAnErpAssembly()
        {
            using (var h = new DesignedHarness())
            {
                var erp = new QUADATO.Harness.ProjectCore.Occurrences.Designer.OccAssemblyEC(h.Designer) { Name = "A1" };
                h.Designer.AddOccurrence(erp);
                h.Harness.AddOccurrencesToHarness(erp);

                var report = CreateReport<AssemblyReporter>(h);

                var row = Assert.Single(report.Reporter.Formater.ReportEntries);
                Assert.Equal(ReportType.Assembly, row.Type);
                Assert.Equal("A1", row.Properties["AssemblyName"].ValueHolder.StrVal);
            }
        }
    }
}
