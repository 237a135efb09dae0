using System;
using System.IO;
using System.Linq;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.PlatformData;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.PlatformCore.Pxf;
using Xunit;

namespace QUADATO.Harness.StdProviders.Tests
{
    /// <summary>The import panel's lines of an exchange file: the harness filter, and a second import keeping the user's choices.</summary>
    public class PlatformLinesTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "QHLines_" + Guid.NewGuid().ToString("N"));

        public PlatformLinesTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private string Write(string devices)
        {
            string path = Path.Combine(_dir, Guid.NewGuid().ToString("N") + ".edc");
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><pxf>" + devices + "</pxf>");
            return path;
        }

        [Fact]
        public void FilterKeepsTheChosenHarnessAndDirectConnectionsOnlyWhenAsked()
        {
            string path = Write(@"<device P8Id=""17/1"" FullName=""=A1-X1"" HarnessName=""H1"" PartNumber_1=""CON-4"" />
                                  <device P8Id=""17/2"" FullName=""=A1-X2"" HarnessName=""H2"" />
                                  <device P8Id=""17/3"" FullName=""=A1-K1"" />
                                  <connection P8Id=""18/1"" FullName=""W1"" Source=""=A1-X1:1"" Target=""=A1-K1:1"" />");
            var lines = PXFExportImport.ReadLines(path);
            var filter = new ProjectImportFilter();
            filter.Harnesses.Add("H1");

            DataFilter.SetupFilterFlag(lines, filter);

            var kept = DataFilter.FilterDataModelsByFilterFlag(lines).ToList();
            var h1 = Assert.IsType<HarnessLine>(Assert.Single(kept));
            Assert.Equal("H1", h1.GetName());
            Assert.All(h1.GetChildrenLinesRecursive(), l => Assert.True(l.FilterFlag));

            filter.IncludeDirectConnections = true;
            DataFilter.SetupFilterFlag(lines, filter);
            Assert.Contains(DataFilter.FilterDataModelsByFilterFlag(lines), l => l is ConnectionLine);
            Assert.DoesNotContain(DataFilter.FilterDataModelsByFilterFlag(lines), l => l.GetName() == "=A1-K1");
        }

        [Fact]
        public void SecondImportKeepsChoicesAndCeasesPlacedObjectsThatAreGone()
        {
            var first = PXFExportImport.ReadProject(Write(@"<device P8Id=""17/1"" FullName=""=A1-X1"" /><device P8Id=""17/2"" FullName=""=A1-X2"" />"));
            var oldLines = DataModelBuilder.Build(first.GetAllObjects());
            ((ObjectLine)oldLines.Single(l => l.GetName() == "=A1-X1")).Ignored = true;
            var second = PXFExportImport.ReadProject(Write(@"<device P8Id=""17/1"" FullName=""=A1-X1"" />"));

            var updated = new DataModelUpdater(oldLines, first.GetAllObjects(), second.GetAllObjects(),
                line => line.GetName() == "=A1-X2" ? "occ-x2" : null, new ProjectImportSettings()).Update().ToList();

            Assert.True(((ObjectLine)updated.Single(l => l.GetName() == "=A1-X1" && l is ObjectLine)).Ignored);
            var ceased = Assert.IsType<CeasedLine>(updated.Single(l => l.GetName() == "=A1-X2"));
            Assert.Equal("occ-x2", ceased.HarnessGuid);
        }
    
        [Fact]
        public void PlatformDataOfADesignerIsSavedAndReadBack()
        {
            var project = PXFExportImport.ReadProject(Write(@"<device P8Id=""17/1"" FullName=""=A1-X1"" HarnessName=""H1"" PartNumber_1=""CON-4"" PartNumber_2=""SEAL"" NumberOfUnitsOrQuantity_2=""2"" />"));
            var data = new PlatformData
            {
                P8ImportedObjects = new P8ObjectBaseList(project.GetAllObjects()),
                P8PanelDataModels = new P8DataModelList(DataModelBuilder.Build(project.GetAllObjects())),
                P8ProjectImportSettings = new ProjectImportSettings { ImportPath = "p.hpdex" }
            };

            PlatformData back;
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize(stream, data, SerializeFormat.XML);
                stream.Position = 0;
                back = Serializer.Deserialize<PlatformData>(stream);
            }

            var harness = Assert.IsType<HarnessLine>(Assert.Single(back.P8PanelDataModels));
            var device = Assert.IsType<FunctionLine>(Assert.Single(harness.GetChildrenLines()));
            Assert.Same(harness, device.GetParentLine());
            Assert.Equal(new FullObjectId(17, 1), device.FullObjectId);
            Assert.Equal("CON-4", device.GetMainArticleLine().GetName());
            Assert.Equal(2, device.GetChildrenLines().OfType<AccessoryLine>().Count());
            // The line and the imported objects still share one object after reading.
            Assert.Same(device.GetDataObject(), back.P8ImportedObjects.Single(o => o.FullName == "=A1-X1"));
            Assert.Equal("p.hpdex", back.P8ProjectImportSettings.ImportPath);
        }
    }
}
