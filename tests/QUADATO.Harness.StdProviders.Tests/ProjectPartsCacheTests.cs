using System;
using System.IO;
using System.Linq;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Utils;
using Xunit;

namespace QUADATO.Harness.StdProviders.Tests
{
    /// <summary>The parts cache a project keeps in its data folder: parts and their data are there again after reopening.</summary>
    public class ProjectPartsCacheTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "QHCache_" + Guid.NewGuid().ToString("N"));

        public ProjectPartsCacheTests()
        {
            GenericPart.TransferMode = true;
        }

        public void Dispose()
        {
            if (Directory.Exists(_dir))
                Directory.Delete(_dir, true);
        }

        [Fact]
        public void CachedPartAndItsDataAreReadBackFromTheFolder()
        {
            var part = new GenericPart(Guid.NewGuid().ToString("N"), new PartVersion(1, 0, 0).ToInt())
            {
                Name = "X-1", Variant = "", Category = new Category("Connectors", CategoryType.Connector), Tags = new StringList()
            };
            byte[] data = Enumerable.Range(0, 500).Select(i => (byte)(i * 7)).ToArray();
            using (var cache = new ProjectLibPartsCacheProvider(_dir))
            {
                cache.RegisterPart(part);
                var storage = cache.GetStorageReadWrite();
                int fid = storage.StorageOpenWrite(part.GuidVer);
                storage.StorageSaveImmediately(fid, "NEW_SER_POOL", data);
                storage.StorageClose(fid, true);
            }

            using (var cache = new ProjectLibPartsCacheProvider(_dir))
            {
                Assert.Equal("X-1", cache.GetPart(part.GuidVer).Name);
                int fid = cache.StorageRead.StorageOpenRead(part.GuidVer);
                Assert.Equal(data, cache.StorageRead.StorageGetDataBuffer(fid, "NEW_SER_POOL"));
                cache.StorageRead.StorageClose(fid, false);
            }
        }
    }
}
