using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.Pxf;
using Xunit;

namespace QUADATO.Harness.StdProviders.Tests
{
    /// <summary>A small PXF exchange package (devices, then connections, in one GZip stream) read into lines.</summary>
    public class PxfExchangeTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "QHPxf_" + Guid.NewGuid().ToString("N"));

        public PxfExchangeTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private const string Devices = @"<?xml version=""1.0"" encoding=""utf-8""?>
<pxf>
  <config><property name=""P8Id"" /><property name=""FullName"" /><property name=""PartNumber_1"" /></config>
  <device P8Id=""17/101"" FullName=""=A1-X1"" FullDT=""-X1"" FunctionCategory=""2"" FunctionGroup=""1"" FunctionId=""5""
          PartNumber_1=""CON-4"" PartVariant_1=""1"" NumberOfUnitsOrQuantity_1=""1"" RecordType_1=""1"" PartAllocation_1=""0""
          PartNumber_2=""SEAL-4"" NumberOfUnitsOrQuantity_2=""4"" PartAllocation_2=""1"" />
  <device P8Id=""17/102"" FullName=""=A1-X2"" PartNumber_1=""CON-2"" />
</pxf>";

        private const string Connections = @"<?xml version=""1.0"" encoding=""utf-8""?>
<pxf>
  <config><property name=""Source"" /><property name=""Target"" /></config>
  <connection P8Id=""18/7"" FullName=""W1"" Source=""=A1-X1:1"" Target=""=A1-X2:2"" PartNumber_1=""FLRY-0.5"" />
</pxf>";

        [Fact]
        public void PackageIsReadIntoLinkedLinesWithArticles()
        {
            string path = Path.Combine(_dir, "export.hpdex");
            using (var file = File.Create(path))
            using (var zip = new GZipStream(file, CompressionMode.Compress))
            {
                byte[] data = Encoding.UTF8.GetBytes(Devices + Connections);
                zip.Write(data, 0, data.Length);
            }

            var lines = PXFExportImport.ReadLines(path);

            var x1 = lines.OfType<FunctionLine>().Single(l => l.Name == "=A1-X1");
            var x2 = lines.OfType<FunctionLine>().Single(l => l.Name == "=A1-X2");
            var wire = lines.OfType<ConnectionLine>().Single();
            Assert.Equal("17/101", x1.ID);
            Assert.Equal(5, x1.GetDataObject().FunctionDefinition.Id);
            Assert.Equal("CON-4", x1.PartNumber);
            Assert.Equal("CON-4", x1.GetMainArticleLine().GetName());
            // An accessory of quantity 4 gives one line per piece.
            var seals = x1.GetChildrenLines().OfType<AccessoryLine>().ToList();
            Assert.Equal(new[] { 0, 1, 2, 3 }, seals.Select(s => s.QuantityIndex));
            Assert.All(seals, s => Assert.Equal("SEAL-4", s.GetName()));
            Assert.Equal(PartAllocation.Accessory, seals[0].PartNumberType);
            Assert.Same(x1, seals[0].GetParentLine());

            Assert.Same(x1, wire.SourceParentLine);
            Assert.Same(x2, wire.TargetParentLine);
            Assert.Contains(wire, x2.LinkedConnections);
            Assert.Equal("1", wire.GetSource().PinId.TerminalPinDesignation);
            Assert.Same(x2.GetDataObjectFunction(), wire.GetTarget().Function.GetReference());
        }
    }
}
