/*
 * The tests write small platform exchange files into a temporary folder, load them into the
 * designer of a newly created project, and check the rows that
 * PlatformProjectLoader.LoadDataForPanel gives the import panel. The first test reads a plain file
 * into the designer's stored panel lines and then filters those lines without reading the file
 * again. The second writes a GZip package, loads it with a reload, changes one line, rewrites the
 * package with fewer objects and loads it once more. Both tests set the static current project
 * back to null when they finish.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.PlatformCore.Pxf;
using Xunit;

namespace QUADATO.Harness.StdProviders.Tests
{
    /// <summary>The designer's platform import panel over an exchange file: the harness filter, the package read, a second import keeping the user's choices.</summary>
    public class PlatformLinesTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder, and Dispose
        /// deletes that folder with everything in it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "QHLines_" + Guid.NewGuid().ToString("N"));

        public PlatformLinesTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Wraps the given device and connection fragments in one pxf root under an XML
        /// declaration. Each call writes a new file with a random name and the .edc extension.
        /// </summary>
        private string Write(string devices)
        {
            string path = Path.Combine(_dir, Guid.NewGuid().ToString("N") + ".edc");
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><pxf>" + devices + "</pxf>");
            return path;
        }

        /// <summary>
        /// The designer's import panel shows the stored lines of the exchange file through the user's filter
        /// (PlatformProjectLoader.LoadDataForPanel without reloading the file): the chosen harness with its devices,
        /// and direct connections only when asked for.
        /// </summary>
        [Fact]
        public void ImportPanelShowsTheChosenHarnessAndDirectConnectionsOnlyWhenAsked()
        {
            // X1 belongs to harness H1 and X2 to H2, K1 has no harness, and W1 runs from X1 to K1.
            // With the filter set to H1, X2 must be left out, and W1 must be left out until direct
            // connections are asked for.
            string path = Write(@"<device P8Id=""17/1"" FullName=""=A1-X1"" HarnessName=""H1"" PartNumber_1=""CON-4"" />
                                  <device P8Id=""17/2"" FullName=""=A1-X2"" HarnessName=""H2"" />
                                  <device P8Id=""17/3"" FullName=""=A1-K1"" />
                                  <connection P8Id=""18/1"" FullName=""W1"" Source=""=A1-X1:1"" Target=""=A1-K1:1"" />");
            var project = FlexProject.CreateProject(_dir, "P", null);
            var designer = project.CreateWorkspace("WS", project.CreateVariant("V"));
            try
            {
                Assert.True(designer.Read(DataReaderRequest.Full));
                // The third argument of LoadDataForPanel is false, so the loader works from these
                // stored lines instead of the file.
                designer.PlatformData.P8PanelDataModels = new P8DataModelList(PXFExportImport.ReadLines(path));
                var settings = new ProjectImportSettings();
                settings.ImportFilter.Harnesses.Add("H1");

                var rows = PlatformProjectLoader.LoadDataForPanel(designer, settings, false);
                // Exactly one row has no parent, and it is the harness line for H1.
                var h1 = Assert.IsType<HarnessLine>(Assert.Single(rows, r => r.Parent == null).DataModel);
                Assert.Equal("H1", h1.GetName());
                Assert.DoesNotContain(rows, r => r.DataModel is ConnectionLine || r.DataModel.GetName() == "=A1-X2");

                settings.ImportFilter.IncludeDirectConnections = true;
                rows = PlatformProjectLoader.LoadDataForPanel(designer, settings, false);
                Assert.Contains(rows, r => r.DataModel is ConnectionLine);
                // Turning on direct connections brings in W1, but K1 at its far end still gets no
                // row of its own.
                Assert.DoesNotContain(rows, r => r.DataModel.GetName() == "=A1-K1");
            }
            finally
            {
                FlexProject.CurrentProject = null;
            }
        }

        /// <summary>
        /// The import panel reads the exchange package (devices, then connections, in one GZip stream) into rows
        /// (PlatformProjectLoader.LoadDataForPanel, reloading the file): an accessory of quantity 4 gives four rows, the
        /// wire links its devices. A second import keeps the user's choices and drops the lines whose objects are gone
        /// (a placed one would stay as ceased).
        /// </summary>
        [Fact]
        public void ImportPanelReadsThePackageAndASecondImportKeepsTheChoices()
        {
            string path = Path.Combine(_dir, "p." + PXFExportImport.PackageExtension);
            // Each call overwrites the package. The documents are joined into a single GZip
            // stream, each with its own declaration and pxf root, and here the devices come first
            // and the connections second.
            void Package(params string[] documents)
            {
                using (var zip = new GZipStream(File.Create(path), CompressionMode.Compress))
                {
                    byte[] data = Encoding.UTF8.GetBytes(string.Concat(documents.Select(d => "<?xml version=\"1.0\" encoding=\"utf-8\"?><pxf>" + d + "</pxf>")));
                    zip.Write(data, 0, data.Length);
                }
            }
            // Both devices get the same function attributes, so that each of them is read as a
            // FunctionLine.
            const string Function = @"FunctionCategory=""2"" FunctionGroup=""1"" FunctionId=""5""";
            // The second part on X1 has quantity 4, which is why four AccessoryLine rows are
            // expected under X1.
            Package(@"<device P8Id=""17/1"" FullName=""=A1-X1"" PartNumber_1=""CON-4"" PartNumber_2=""SEAL-4"" NumberOfUnitsOrQuantity_2=""4"" PartAllocation_2=""1"" " + Function + " />" +
                    @"<device P8Id=""17/2"" FullName=""=A1-X2"" " + Function + " />",
                    @"<connection P8Id=""18/7"" FullName=""W1"" Source=""=A1-X1:1"" Target=""=A1-X2:2"" />");
            var project = FlexProject.CreateProject(_dir, "P", null);
            var designer = project.CreateWorkspace("WS", project.CreateVariant("V"));
            try
            {
                Assert.True(designer.Read(DataReaderRequest.Full));
                var settings = new ProjectImportSettings { ImportPath = path };

                // With true, the loader reads the package again from ImportPath.
                var rows = PlatformProjectLoader.LoadDataForPanel(designer, settings, true);
                var x1 = (FunctionLine)rows.Single(r => r.DataModel is FunctionLine && r.DataModel.GetName() == "=A1-X1").DataModel;
                Assert.Equal(4, rows.Count(r => r.DataModel is AccessoryLine a && a.GetParentLine() == x1));
                var wire = (ConnectionLine)rows.Single(r => r.DataModel is ConnectionLine).DataModel;
                Assert.Same(x1, wire.SourceParentLine);
                Assert.Equal("=A1-X2", wire.TargetParentLine.GetName());
                // Marking X1 as ignored stands for a choice the user made. The rewritten package
                // keeps only X1, so the rows for X2 and the wire have to disappear.
                x1.Ignored = true;

                Package(@"<device P8Id=""17/1"" FullName=""=A1-X1"" " + Function + " />");
                rows = PlatformProjectLoader.LoadDataForPanel(designer, settings, true);
                // After the reload, X1 still carries the Ignored flag that was set on the earlier
                // row.
                Assert.True(((ObjectLine)rows.Single(r => r.DataModel is ObjectLine && r.DataModel.GetName() == "=A1-X1").DataModel).Ignored);
                Assert.DoesNotContain(rows, r => r.DataModel.GetName() == "=A1-X2");
            }
            finally
            {
                FlexProject.CurrentProject = null;
            }
        }
    }
}
