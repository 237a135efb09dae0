/*
 * Builds the import panel's data from a one-device exchange file, stores it on the designer's
 * platform data, then saves and reopens the designer. The checks cover the reread line tree, the
 * device's article and accessories, the import settings, and whether a line still points at the
 * very imported object rather than a copy.
 */
using System.IO;
using System.Linq;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.PlatformCore.Pxf;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>Rules of the foundation projects, through the designer that uses them.</summary>
    public class FoundationRuleTests
    {
        /// <summary>
        /// The platform import panel's data (the exchange file's objects, its lines, the import settings) is saved with
        /// the designer; reopened, the lines and the objects still share one object.
        /// </summary>
        [Fact]
        public void PlatformDataIsSavedAndReadBackWithTheDesigner()
        {
            using (var h = new DesignedHarness())
            {
                string path = Path.Combine(h.Dir, "p.edc");
                // The asserts below expect from this device one harness line over one function
                // line, with CON-4 as its main article and two accessory lines.
                File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><pxf><device P8Id=\"17/1\" FullName=\"=A1-X1\" HarnessName=\"H1\" " +
                                        "PartNumber_1=\"CON-4\" PartNumber_2=\"SEAL\" NumberOfUnitsOrQuantity_2=\"2\" /></pxf>");
                var objects = PXFExportImport.ReadProject(path).GetAllObjects();
                var data = h.Designer.PlatformData;
                data.P8ImportedObjects = new P8ObjectBaseList(objects);
                // The lines are built from the same object list stored above, so each line's data
                // object is one of the imported objects.
                data.P8PanelDataModels = new P8DataModelList(DataModelBuilder.Build(objects));
                data.P8ProjectImportSettings = new ProjectImportSettings { ImportPath = "p.hpdex" };

                var back = h.WriteAndReopenDesigner().PlatformData;

                var harness = Assert.IsType<HarnessLine>(Assert.Single(back.P8PanelDataModels));
                var device = Assert.IsType<FunctionLine>(Assert.Single(harness.GetChildrenLines()));
                Assert.Same(harness, device.GetParentLine());
                Assert.Equal(new FullObjectId(17, 1), device.FullObjectId);
                Assert.Equal("CON-4", device.GetMainArticleLine().GetName());
                Assert.Equal(2, device.GetChildrenLines().OfType<AccessoryLine>().Count());
                // Assert.Same checks that the two are one instance after reloading, not merely
                // equal values.
                Assert.Same(device.GetDataObject(), back.P8ImportedObjects.Single(o => o.FullName == "=A1-X1"));
                Assert.Equal("p.hpdex", back.P8ProjectImportSettings.ImportPath);
            }
        }
    }
}
