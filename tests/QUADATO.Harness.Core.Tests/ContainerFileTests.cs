using System;
using System.IO;
using System.Linq;
using System.Text;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.FlexStream;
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

        [Fact]
        public void FileManagerLocksWritesValidatesAndHeals()
        {
            string path = Path.Combine(_dir, "lib.hxlib");
            byte[] data = Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray();

            var writer = FileManager.OpenUpdate(path, FlexStreamFileType.Library, false, 64, true);
            // While open for update the file is locked by a marker naming the user (UTF-16).
            Assert.Equal(Environment.UserName, File.ReadAllText(path + ".~fm", Encoding.Unicode));
            writer.Write("parts", data, false);
            writer.Write("header", Encoding.UTF8.GetBytes("v1"), true);
            FileManager.FinalizeWriterStream(writer, true);
            Assert.False(File.Exists(path + ".~fm"));

            Assert.True(FileManager.ValidateFlexFile(path, out string error), error);

            FileManager.HealFile(path);
            Assert.True(FileManager.ValidateFlexFile(path, out error), error);
            var reader = FileManager.OpenRead(path, true);
            Assert.Equal(data, reader.ReadChunk("parts"));
            Assert.Equal("v1", Encoding.UTF8.GetString(reader.ReadChunk("header", true)));
            FileManager.FinalizeReader(reader);
        }
    }
}
