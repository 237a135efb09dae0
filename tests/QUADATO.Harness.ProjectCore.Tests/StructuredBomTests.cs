using System.IO;
using System.Linq;
using System.Xml.Linq;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.EPIS.Config;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// The structured BOM export (017 CmdExportStructuredBomCommon behind the EPIS licence): the designed
    /// harness's group, its parts taken from the project, written to CSV and to XML.
    /// </summary>
    public class StructuredBomTests
    {
        [Fact]
        public void HarnessGroupIsWrittenToCsvAndXmlWithItsParts()
        {
            using (var h = new DesignedHarness())
            {
                // The group the export makes for a wire harness, filled as the command fills it.
                var group = new StructuredBOMGroup { Criterion = StructuredBOMCriterion.WireHarnesses, CriterionValue = h.Harness.Name, ExternalGroupName = "G1", Output = true, Id = h.Harness.ID };
                group.Parts = h.Project.GetStructuredBOMSources(new StructuredBOMGroupList { group }, false).SelectMany(s => s.Parts).ToList();
                // The columns EPISInfo loads (here a configuration with no user properties: the mandatory ones).
                var epis = new EPISInfo();
                ((HpDConfig)epis.Config).StructuredBom = new HpDStructuredBom(epis, new { Dialog = new { ContextMenuItems = new object[0] }, Filter = (object)null, PropertyList = new object[0], GroupPropertyList = new object[0] });
                var columns = new StructuredBOMProperties();
                columns.Load(epis);
                var data = new StructuredBomData { ExternalMainName = "PH", Sources = new StructuredBOMGroupList { group } };
                var settings = new StructuredBomSettings { Properties = columns, Separator = ";" };
                string csv = Path.Combine(h.Dir, "bom.csv"), xml = Path.Combine(h.Dir, "bom.xml");
                ExporterFactory.CreateExporter("csv", data, settings).SaveExport(csv);
                ExporterFactory.CreateExporter("xml", data, settings).SaveExport(xml);

                // CSV: empty, main name, group, then ErpNumber, PartNumber, Amount, Length, DeviceName (items, then materials).
                Assert.Equal(new[] { ";PH;G1;;;1;0;" + h.X1.Name + ";", ";PH;G1;;;1;0;" + h.X2.Name + ";", ";PH;G1;;;1;202;" + h.Wire.Name + ";" }, File.ReadAllLines(csv));
                var main = XDocument.Load(xml).Root.Element("ExternalMainName");
                var parts = main.Element("ExternalGroupName").Elements("Part").Select(p => (string)p.Attribute("DeviceName") + "/" + (string)p.Attribute("Amount"));
                Assert.Equal(new[] { h.X1.Name + "/1", h.X2.Name + "/1", h.Wire.Name + "/1" }, parts);
                Assert.Equal(h.Harness.Name, (string)main.Element("ExternalGroupName").Element("Group").Element("criterion"));
            }
        }
    }
}
