using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Exceptions;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.StdProviders.XML;
using Xunit;

namespace QUADATO.Harness.StdProviders.Tests
{
    /// <summary>A .hxlib library through XmlLibraryProvider, and through LibrarySystem from a .hxcn connection.</summary>
    public class XmlLibraryProviderTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "QHStdProv_" + Guid.NewGuid().ToString("N"));

        public XmlLibraryProviderTests()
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

        private static string Encode(string password) =>
            Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(password)));

        private Connection MakeConnection(string libPath, string password = null)
        {
            var cn = new Connection("QUADATO.Harness.StdProviders.dll", XmlLibraryProvider.NAME) { Description = "lib" };
            cn.AditionalInfo[XmlLibraryProvider.LibPathKey] = libPath;
            if (password != null)
                cn.AditionalInfo[XmlLibraryProvider.PasswordKey] = Encode(password);
            return cn;
        }

        private static GenericPart MakePart(string name, Category category)
        {
            var part = new GenericPart(Guid.NewGuid().ToString("N"), new PartVersion(1, 0, 0).ToInt());
            part.Name = name;
            part.Variant = "";
            part.Category = category;
            part.Tags = new StringList();
            return part;
        }

        /// <summary>
        /// The program opens its library from a .hxcn connection file (LibrarySystem); a part is found there by its
        /// name (GetPartsByName, as the importer looks for a part of the same name).
        /// </summary>
        [Fact]
        public void LibraryOpensFromItsConnectionFileAndFindsAPartByName()
        {
            string lib = Path.Combine(_dir, "parts.hxlib");
            var category = new Category("Connectors", CategoryType.Connector);
            var part = MakePart("X-100", category);

            using (var provider = new XmlLibraryProvider())
            {
                provider.Connect(MakeConnection(lib), false);
                provider.RegisterCategory(category);
                provider.RegisterPart(part);
                provider.RegisterPart(MakePart("Y-200", category));
            }

            string hxcn = Path.Combine(_dir, "parts." + Connection.CONNECTION_EXT);
            MakeConnection(lib).SaveToFile(hxcn);
            LibrarySystem.ChangeLibraryProvider(Connection.LoadFromFile(hxcn));
            var read = Assert.IsType<XmlLibraryProvider>(LibrarySystem.Provider);

            var found = read.GetPartsByName("X-100");
            Assert.Equal(part.GuidVer, Assert.Single(found).GuidVer);
            Assert.Equal(CategoryType.Connector, found[0].PartType);
        }

        /// <summary>
        /// A second variant of a part registered as the importer registers parts (RegisterPartWithVariantCheck) makes
        /// the first part a variant too, saved under a new build version that keeps its stored data.
        /// </summary>
        [Fact]
        public void SecondVariantMakesTheFirstPartAVariantUnderANewVersion()
        {
            string lib = Path.Combine(_dir, "versions.hxlib");
            var category = new Category("Seals", CategoryType.Connector);
            var part = MakePart("Z-1", category);
            var old = part.GuidVer;
            var variant = MakePart("Z-1", category);
            variant.Variant = "B";
            using (var provider = new XmlLibraryProvider())
            {
                provider.Connect(MakeConnection(lib), false);
                provider.RegisterCategory(category);
                provider.RegisterPart(part);
                int fid = provider.StorageOpenWrite(old);
                provider.StorageBeginSave(fid, "2D", 4);
                provider.StorageSave(fid, "2D", new byte[] { 1, 2, 3, 9 }, 3);
                provider.StorageEndSave(fid, "2D");
                provider.StorageClose(fid, true);
                provider.RegisterPartWithVariantCheck(variant);
            }

            using (var provider = new XmlLibraryProvider())
            {
                provider.Connect(MakeConnection(lib), true);
                Assert.True(provider.GetPart(variant.GuidVer).IsVariant);
                Assert.False(provider.PartExists(old));
                var moved = new GUIDVer(old.GUID, old.Version + 1);
                Assert.True(provider.GetPart(moved).IsVariant);
                int fid = provider.StorageOpenRead(moved);
                Assert.Equal(new byte[] { 1, 2, 3 }, provider.StorageGetDataBuffer(fid, "2D"));
            }
        }

        /// <summary>A library whose password the connection does not give is not opened: the program goes on without a library.</summary>
        [Fact]
        public void ProtectedLibraryIsNotOpenedWithAWrongPassword()
        {
            string lib = Path.Combine(_dir, "secret.hxlib");
            using (var provider = new XmlLibraryProvider())
                provider.Connect(MakeConnection(lib, "right"), false);

            LibrarySystem.ChangeLibraryProvider(MakeConnection(lib, "wrong"));
            Assert.Null(LibrarySystem.Provider);
            LibrarySystem.ChangeLibraryProvider(MakeConnection(lib, "right"));
            Assert.IsType<XmlLibraryProvider>(LibrarySystem.Provider);
        }
    }
}
