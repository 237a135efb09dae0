using System;
using System.IO;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.StdProviders.XML;
using Xunit;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// A library part of the current library, with its stored chunk, exported by LibraryPartExporter into a package
    /// that the import side (ImportStorage, as LibraryPartImporter opens it) reads back. The import into another
    /// library waits on members asked of other parts (see the README).
    /// </summary>
    public class LibraryPartExportTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "QHAppCoreLib_" + Guid.NewGuid().ToString("N"));

        public LibraryPartExportTests()
        {
            // The article-import mode: parts are made without stamping the running licence into them.
            GenericPart.TransferMode = true;
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            LibrarySystem.ClearLibraryProvider_NoEvents();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void PartOfTheCurrentLibraryIsExportedWithItsChunkIntoAPackage()
        {
            // The library screen exports from the program's current library.
            var cn = new Connection("QUADATO.Harness.StdProviders.dll", XmlLibraryProvider.NAME) { Description = "source" };
            cn.AditionalInfo[XmlLibraryProvider.LibPathKey] = Path.Combine(_dir, "source.hxlib");
            LibrarySystem.ChangeLibraryProvider(cn);
            var library = LibrarySystem.ProviderWrite;

            var category = new Category("Connectors", CategoryType.Connector);
            var part = new GenericPart(Guid.NewGuid().ToString("N"), new PartVersion(1, 0, 0).ToInt())
            {
                Name = "X-100", Variant = "", Category = category, Tags = new StringList()
            };
            byte[] geometry = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            library.RegisterCategory(category);
            library.RegisterPart(part);
            var storage = library.GetStorageReadWrite();
            int fid = storage.StorageOpenWrite(part.GuidVer);
            storage.StorageSaveImmediately(fid, "3D", geometry);
            storage.StorageClose(fid, true);

            string package = Path.Combine(_dir, "export.hxpkg");
            var exporter = new LibraryPartExporter(library, package);
            exporter.Init();
            exporter.Export(part);
            exporter.SaveAndClose();

            var reader = FileManager.OpenRead(package, true);
            try
            {
                Assert.Equal(ApplicationInfo.CompatibilityRndrVersion, reader.ReadChunk("version"));
                var packaged = new ImportStorage(reader);
                Assert.True(packaged.StorageContains(part.GuidVer));
                int pfid = packaged.StorageOpenRead(part.GuidVer);
                Assert.Equal(geometry, packaged.StorageGetDataBuffer(pfid, "3D"));
                packaged.StorageClose(pfid, false);
            }
            finally
            {
                FileManager.FinalizeReader(reader);
            }
        }
    }
}
