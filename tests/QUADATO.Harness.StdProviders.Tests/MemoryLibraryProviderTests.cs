using System;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.StdProviders.Storage;
using Xunit;

namespace QUADATO.Harness.StdProviders.Tests
{
    /// <summary>
    /// The in-memory library that 019's part importer takes from the container: the importer copies a package
    /// part's data into it before registering the part, and the data upgrade then opens the part there.
    /// </summary>
    public class MemoryLibraryProviderTests
    {
        [Fact]
        public void DataCopiedInOpensForReadingBeforeThePartIsRegistered()
        {
            SimpleIoCContainer.TryRegisterType(typeof(MemoryLibraryProvider));
            var memory = SimpleIoCContainer.GetInstance<IMemoryLibraryProvider>();
            var guidVer = new GUIDVer(Guid.NewGuid().ToString("N"), new PartVersion(1, 0, 1).ToInt());

            var storage = memory.GetStorageReadWrite();
            int wfid = storage.StorageOpenWrite(guidVer);
            storage.StorageSaveImmediately(wfid, "3D", new byte[] { 1, 2, 3 });
            storage.StorageClose(wfid, false);

            int rfid = memory.StorageRead.StorageOpenRead(guidVer);
            Assert.True(rfid > 0);
            Assert.Equal(new byte[] { 1, 2, 3 }, memory.StorageRead.StorageGetDataBuffer(rfid, "3D"));
            Assert.Equal(new[] { "3D" }, memory.StorageRead.StorageGetAllChunks(rfid, false));
            Assert.Empty(memory.StorageRead.StorageGetAllChunks(rfid, true));
            memory.StorageRead.StorageClose(rfid, false);
            memory.Clear();
            Assert.Equal(-1, memory.StorageRead.StorageOpenRead(guidVer));
        }
    }
}
