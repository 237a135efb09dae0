using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Report;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// Reports of a designer (FlexProject.CreateReport with the reporter named by its type, as the report
    /// wizard passes it): the aggregated BOM counts equal parts in one row, the wire list names each wire's
    /// ends.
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
    }
}
