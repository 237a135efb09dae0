using System;
using System.IO;
using QUADATO.Harness.IO;
using Xunit;

namespace QUADATO.Harness.Common.Tests
{
    public class SharedMemoryTests
    {
        [Fact]
        public void SharedMemoryFileKeepsItsContentBetweenOpensUntilDeleted()
        {
            string id = "QHCommonTests_" + Guid.NewGuid().ToString("N");
            using (Stream s = SharedMemoryFileManager.FileCreateOrOpen(id, 16, FileMode.CreateNew, FileShare.Read).CreateViewStream())
            {
                s.WriteByte(42);
            }

            using (Stream s = SharedMemoryFileManager.FileCreateOrOpen(id, 1, FileMode.OpenOrCreate, FileShare.ReadWrite).CreateViewStream())
            {
                Assert.Equal(42, s.ReadByte());
            }
            Assert.True(SharedMemoryFileManager.IsReadOnly(id));
            Assert.Throws<IOException>(() => SharedMemoryFileManager.FileCreateOrOpen(id, 16, FileMode.CreateNew, FileShare.Read));

            SharedMemoryFileManager.FileDelete(id);
            Assert.False(SharedMemoryFileManager.FileExists(id));
        }
    }
}
