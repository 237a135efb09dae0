using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.StdProviders.Storage;
using QUADATO.Harness.StdProviders.XML;
using Xunit;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// A library part (with its stored chunk) exported from the current library into a package by
    /// LibraryPartExporter and imported from that package into another library by
    /// LibraryPartImporter, the library screens' export/import; a part of the versions the program writes is accepted.
    /// </summary>
    public class LibraryPartExportImportTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "QHAppCoreLib_" + Guid.NewGuid().ToString("N"));

        public LibraryPartExportImportTests()
        {
            // The article-import mode: parts are made without stamping the running licence into them.
            GenericPart.TransferMode = true;
            Directory.CreateDirectory(_dir);
            // As the program's assembly loading does, the [IoCRegister] types are registered: AppCore's
            // (the importer's upgrade manager) and the memory library the importer copies chunks into.
            foreach (Type t in typeof(LibraryPartImporter).Assembly.GetTypes())
                SimpleIoCContainer.TryRegisterType(t);
            SimpleIoCContainer.TryRegisterType(typeof(MemoryLibraryProvider));
        }

        public void Dispose()
        {
            LibrarySystem.ClearLibraryProvider_NoEvents();
            Directory.Delete(_dir, true);
        }

        /// <summary>Makes the library at name.hxlib the program's current library, as the library screen does.</summary>
        private ILibraryProvider Open(string name)
        {
            var cn = new Connection("QUADATO.Harness.StdProviders.dll", XmlLibraryProvider.NAME) { Description = name };
            cn.AditionalInfo[XmlLibraryProvider.LibPathKey] = Path.Combine(_dir, name + ".hxlib");
            // ChangeLibraryProvider keeps the open provider for a connection of the same plug-in path: it is closed first.
            LibrarySystem.ClearLibraryProvider_NoEvents();
            LibrarySystem.ChangeLibraryProvider(cn);
            return LibrarySystem.ProviderWrite;
        }

        /// <summary>A part named name in category, of the versions the program writes.</summary>
        private static GenericPart NewPart(string name, Category category)
        {
            return new GenericPart(Guid.NewGuid().ToString("N"), new PartVersion(1, 0, 0).ToInt())
            {
                Name = name, Variant = "", Category = category, Tags = new StringList(),
                // The versions the program stamps on the parts it writes (LibEntity.ExportGenericPart).
                PropsVersion = new Wire().ExportGenericPart().PropsVersion, DataVersion = new Wire().ExportGenericPart().DataVersion
            };
        }

        /// <summary>Makes the library "source" current and registers category and part in it.</summary>
        private ILibraryProvider OpenSource(Category category, GenericPart part)
        {
            var source = Open("source");
            source.RegisterCategory(category);
            source.RegisterPart(part);
            return source;
        }

        /// <summary>Exports part from source into the package file.</summary>
        private static void Export(ILibraryProvider source, GenericPart part, string package)
        {
            var exporter = new LibraryPartExporter(source, package);
            exporter.Init();
            exporter.Export(part);
            exporter.SaveAndClose();
        }

        [Fact]
        public void PartExportedToAPackageIsImportedWithItsChunkIntoAnotherLibrary()
        {
            var category = new Category("Connectors", CategoryType.Connector);
            var part = NewPart("X-100", category);
            byte[] geometry = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            string package = Path.Combine(_dir, "export.hxpkg");

            var source = OpenSource(category, part);
            var storage = source.GetStorageReadWrite();
            int fid = storage.StorageOpenWrite(part.GuidVer);
            storage.StorageSaveImmediately(fid, "3D", geometry);
            storage.StorageClose(fid, true);
            Export(source, part, package);

            var target = Open("target");
            var imported = new List<Tuple<string, string>>();
            var failed = new List<ImportFailEntry>();
            using (var importer = new LibraryPartImporter(package, target))
                importer.Import(imported, failed);

            Assert.Empty(failed);
            Assert.Equal("X-100", target.GetPart(part.GuidVer).Name);
            int rfid = target.StorageRead.StorageOpenRead(part.GuidVer);
            Assert.Equal(geometry, target.StorageRead.StorageGetDataBuffer(rfid, "3D"));
            target.StorageRead.StorageClose(rfid, false);
        }

        /// <summary>A part whose links name the part itself is imported; the self-link is skipped as a cycle.</summary>
        [Fact]
        public void PartLinkingToItselfIsImported()
        {
            var category = new Category("Connectors", CategoryType.Connector);
            var part = NewPart("X-200", category);
            part.Links.Add(new GUIDVerLinkEntry(part.GuidVer, "X-200", "", LinkCategory.Part, LinkType.Optional, 1, 0, ""));
            string package = Path.Combine(_dir, "export.hxpkg");

            var source = OpenSource(category, part);
            Export(source, part, package);

            var target = Open("target");
            var imported = new List<Tuple<string, string>>();
            var failed = new List<ImportFailEntry>();
            using (var importer = new LibraryPartImporter(package, target))
                // Run apart, so that an import that never ends fails the test instead of stopping the run.
                Assert.True(Task.Run(() => importer.Import(imported, failed)).Wait(TimeSpan.FromSeconds(60)));

            Assert.Empty(failed);
            Assert.Equal("X-200", target.GetPart(part.GuidVer).Name);
        }
    }
}
