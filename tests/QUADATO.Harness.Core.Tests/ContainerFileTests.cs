using System;
using System.IO;
using System.Linq;
using System.Text;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    /// <summary>Project and library container files through FileManager.</summary>
    public class ContainerFileTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "QHCoreFileTests_" + Guid.NewGuid().ToString("N"));

        public ContainerFileTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>A library file (019's part export writes it compressed) is written, healed (024) and read back.</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FileManagerLocksWritesAndHeals(bool compressed)
        {
            string path = Path.Combine(_dir, "lib.hxlib");
            byte[] data = Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray();

            var writer = FileManager.OpenUpdate(path, FlexStreamFileType.Library, compressed, 64, true);
            // While open for update the file is locked by a marker naming the user (UTF-16).
            Assert.Equal(Environment.UserName, File.ReadAllText(path + ".~fm", Encoding.Unicode));
            writer.Write("parts", data, false);
            writer.Write("header", Encoding.UTF8.GetBytes("v1"), true);
            FileManager.FinalizeWriterStream(writer, true);
            Assert.False(File.Exists(path + ".~fm"));

            FileManager.HealFile(path);
            // Compressed, the repeating data takes less room than it holds.
            Assert.Equal(compressed, new FileInfo(path).Length < data.Length);
            var reader = FileManager.OpenRead(path, true);
            Assert.Equal(data, reader.ReadChunk("parts"));
            Assert.Equal("v1", Encoding.UTF8.GetString(reader.ReadChunk("header", true)));
            FileManager.FinalizeReader(reader);
        }

        /// <summary>A complex entity's library pool (025) keeps its text items in a container in memory: appended text follows the text already stored.</summary>
        [Fact]
        public void ContainerAppendsTextToTheStoredText()
        {
            var container = new FlexContainer(FileManager.OpenUpdateMemFile());
            container.WriteTextContent("export.hx", "first", false);
            container.WriteTextContent("export.hx", "second", true);

            Assert.Equal("firstsecond", container.ReadTextContent("export.hx"));
        }

        /// <summary>
        /// 017's symbol derivation hands its model to the helper through a shared-memory file and reads the result from
        /// another: chunks written there are read at the next open, the file growing past its first size.
        /// </summary>
        [Fact]
        public void SharedMemoryFileCarriesItsChunksToTheNextOpen()
        {
            string id = "QHCoreTests_" + Guid.NewGuid().ToString("N");
            byte[] data = Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray();
            var writer = FileManager.OpenUpdateSharedMemFile(id);
            writer.Write("params", data, false);
            FileManager.FinalizeWriterStream(writer, true);

            var reader = (IFlexReader)FileManager.OpenUpdateSharedMemFile(id);
            Assert.Equal(data, reader.ReadChunk("params"));
            FileManager.FinalizeReader(reader);
            QUADATO.Harness.IO.SharedMemoryFileManager.FileDelete(id);
        }
    }
}
