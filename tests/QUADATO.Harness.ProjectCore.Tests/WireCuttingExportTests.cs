using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// Wire-cutting export: the machine configuration is read the way the export wizard reads its
    /// templates (WCRConfig.LoadFromXML, checked against the configuration schema, turned into the
    /// export settings by the machine's adapter). The machines are licensed options: the wizard refuses
    /// the export without a licence (the licence stand-in grants none), so the test starts behind that check.
    /// </summary>
    public class WireCuttingExportTests
    {
        private const string CadCabelConfig = @"<?xml version=""1.0"" encoding=""utf-8""?>
<WireCuttingConfig xmlns=""http://HarnessProD.quadato.eu"">
  <CadCabel>
    <Units><Length>MM</Length><Diameter>MM</Diameter><CrossSection>MM2</CrossSection>
      <ValidDigitsLength>1</ValidDigitsLength><ValidDigitsDiameter>2</ValidDigitsDiameter>
      <ValidDigitsStrippingLength>1</ValidDigitsStrippingLength><ValidDigitsCrossSection>2</ValidDigitsCrossSection></Units>
    <SortingOptions><Property Order=""1"" Name=""WireName"" /></SortingOptions>
    <Limits><MinWireLength>0</MinWireLength><MaxWireLength>100000</MaxWireLength><MaxCrossSection>100</MaxCrossSection></Limits>
    <EndTreatmentDefinition><NotDefined>0</NotDefined><Cut>1</Cut><Strip>2</Strip><Crimp>3</Crimp><Custom>4</Custom></EndTreatmentDefinition>
    <Mapping>
      <WireName><Property Order=""1"" Name=""WireName"" /></WireName>
      <TerminalNameStart /><TerminalNameEnd />
      <PlantStart /><LocationStart /><DeviceStart><Property Order=""1"" Name=""ConnectorFrom"" /></DeviceStart>
      <PinStart><Property Order=""1"" Name=""PinFrom"" /></PinStart><DirectionStart />
      <PlantEnd /><LocationEnd /><DeviceEnd><Property Order=""1"" Name=""ConnectorTo"" /></DeviceEnd>
      <PinEnd><Property Order=""1"" Name=""PinTo"" /></PinEnd><DirectionEnd />
      <CableCode /><BundleID /><WireType /><InternalID />
    </Mapping>
    <FileName><Text Order=""1"" Value=""cut"" /></FileName>
  </CadCabel>
</WireCuttingConfig>";

        [Fact]
        public void MachineTemplateIsReadAndCheckedAgainstTheSchema()
        {
            var path = Path.Combine(Path.GetTempPath(), "h025wcr_" + System.Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                File.WriteAllText(path, CadCabelConfig);
                var config = WCRConfig.LoadFromXML(path);

                Assert.Equal(WCRMachineType.CadCabel, config.MachineType);
                Assert.Equal(100000f, config.LimitsOptions.MaximalLength);
                Assert.Equal(new[] { "WireName" }, config.SortingOptions.SortByProperty);
                Assert.Equal("2", config.GetEndTreatmentVal(QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel.EndTreatment.Strip));

                // The file is named by the project's texts as the template maps them.
                File.WriteAllText(path, CadCabelConfig.Replace("<Text Order=\"1\" Value=\"cut\" />", "<Property Order=\"1\" Name=\"Project\" /><Text Order=\"2\" Value=\"_\" /><Property Order=\"3\" Name=\"Variant\" />"));
                Assert.Equal("Alpha_V2", WCRConfig.LoadFromXML(path).FileOptions.GetMappedFileName(new WCRProjectConfig { Project = "Alpha", Variant = "V2" }));

                // A template that breaks the schema (a limit that is no number) is refused.
                File.WriteAllText(path, CadCabelConfig.Replace("<MaxCrossSection>100<", "<MaxCrossSection>many<"));
                Assert.Null(WCRConfig.LoadFromXML(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
        [Fact]
        public void DesignersWireIsExportedToTheMachineFile()
        {
            var dir = Path.Combine(Path.GetTempPath(), "h025wcx_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (var h = new DesignedHarness())
                {
                    var infos = new List<string>();

                    // The devices by the connectors' own names (ConnectorFrom holds the library name).
                    var wire = ExportWireRow(h, dir, CadCabelConfig.Replace("ConnectorFrom", "ConnectorFromWithoutStructure").Replace("ConnectorTo", "ConnectorToWithoutStructure"), infos);

                    Assert.Contains("Exported 1 wires", infos);
                    Assert.Equal(new[] { h.X1.Name, "P:1" }, wire.Skip(2).Take(2));
                    Assert.Equal(new[] { h.X2.Name, "P:1" }, wire.Skip(9).Take(2));
                    Assert.Equal("0.5", wire[14]);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
        // The export with the given template, as the export wizard fills it (the designer to report, the template, the
        // target), its messages into infos: the wire's row of the cut list.
        private static string[] ExportWireRow(DesignedHarness h, string dir, string templateText, List<string> infos)
        {
            Export(h, dir, templateText, infos);
            return File.ReadAllLines(Path.Combine(dir, "cut.csv"))[1].Split(';').Select(c => c.Trim('"')).ToArray();
        }

        private static void Export(DesignedHarness h, string dir, string templateText, List<string> infos)
        {
            var template = Path.Combine(dir, "CadCabel.xml");
            File.WriteAllText(template, templateText);
            var config = WCRConfig.LoadFromXML(template);
            config.WCRDataSources = new List<ReportSource> { new ReportSource(h.Designer.ID, h.Designer.Name, DerivationSourceDataType.Designer) };
            config.FileOptions.FillData(template, dir, config.FileOptions.GetMappedFileName(config.ProjectProperties));
            var processor = new WCRProcessor(config);
            processor.WireInfo += (s, e) => infos.Add(e.Object.Message);
            processor.Export();
        }

        /// <summary>
        /// The template's length limits are in its length unit (here mm): the 202 mm wire passes a 10 mm minimum
        /// as it is, and one of 300 mm lengthens it to 300 mm, naming the wire in the message.
        /// </summary>
        [Theory]
        [InlineData(10, "202", false)]
        [InlineData(300, "300", true)]
        public void TemplateLengthLimitsAreReadInTheTemplatesUnit(int minLength, string cutLength, bool tooShort)
        {
            var dir = Path.Combine(Path.GetTempPath(), "h025wcm_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (var h = new DesignedHarness())
                {
                    var infos = new List<string>();

                    var wire = ExportWireRow(h, dir, CadCabelConfig.Replace("<MinWireLength>0<", "<MinWireLength>" + minLength + "<"), infos);

                    Assert.Equal(cutLength, wire[17]);
                    Assert.Equal(tooShort, infos.Contains("wire too short " + h.Wire.Name + ", enlengted"));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The Schleuniger machine file names each end of the wire by the device and pin at that end, and
        /// prints the devices of both ends on the wire.
        /// </summary>
        [Fact]
        public void SchleunigerFileNamesEachEndOfTheWireByItsOwnDevice()
        {
            var dir = Path.Combine(Path.GetTempPath(), "h025wcs_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (var h = new DesignedHarness())
                {
                    var schleuniger = CadCabelConfig.Replace("CadCabel>", "Schleuniger>")
                        .Replace("<Limits>", "<ProjectDefinition><CompanyName>Q</CompanyName></ProjectDefinition><Limits>")
                        .Replace("<MaxCrossSection>100</MaxCrossSection>", "<MaxCrossSection>100</MaxCrossSection><EndlessTextOffset>0.1</EndlessTextOffset><ImprintTextOffset>0.1</ImprintTextOffset>")
                        .Replace("<CableCode /><BundleID /><WireType /><InternalID />", "<ProjectName /><BundleID /><HarnessID /><DirectionTranslatedStart /><DirectionTranslatedEnd />")
                        .Replace("ConnectorFrom", "ConnectorFromWithoutStructure").Replace("ConnectorTo", "ConnectorToWithoutStructure");

                    Export(h, dir, schleuniger, new List<string>());

                    var wire = System.Xml.Linq.XDocument.Load(Path.Combine(dir, "cut.xml")).Descendants().Single(e => e.Name.LocalName == "wire");
                    var end = wire.Elements().Single(e => e.Name.LocalName == "connection" && (string)e.Attribute("number") == "2");
                    Assert.Equal(h.X2.Name + "P:1", end.Elements().Single(e => e.Name.LocalName == "fullDesignation").Value);
                    Assert.Equal(h.X1.Name + "<->" + h.X2.Name, wire.Descendants().Single(e => e.Name.LocalName == "endlessPrintText").Elements().First().Value);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
