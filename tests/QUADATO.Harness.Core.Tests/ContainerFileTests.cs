using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.MathLib.Attributes;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    [BinSer(7001)]
    public class BinSerTestItem
    {
        public int Number;
        public string Text;
        public BinSerTestList Values = new BinSerTestList();
    }

    [BinSer(7002)]
    public class BinSerTestList : List<int>
    {
    }

    /// <summary>Project and library container files through FileManager, and the binary serializer.</summary>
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

        [Fact]
        public void TruncatedFileFailsValidation()
        {
            string path = Path.Combine(_dir, "broken.hxlib");
            var writer = FileManager.OpenUpdate(path, FlexStreamFileType.Library, false, 64, true);
            writer.Write("parts", new byte[2000], false);
            FileManager.FinalizeWriterStream(writer, true);
            byte[] bytes = File.ReadAllBytes(path);
            // The chunk table sits at the end: cutting the file loses it.
            File.WriteAllBytes(path, bytes.Take(bytes.Length / 2).ToArray());

            Assert.False(FileManager.ValidateFlexFile(path, out string error));
            Assert.False(string.IsNullOrEmpty(error));
        }

        [Fact]
        public void BinSerRoundTrip()
        {
            var item = new BinSerTestItem { Number = 42, Text = "wire", Values = { 1, 2, 3 } };

            var back = (BinSerTestItem)BinDeser.DoBinDeser(BinSer.DoBinser(item));

            Assert.Equal(42, back.Number);
            Assert.Equal("wire", back.Text);
            Assert.Equal(new[] { 1, 2, 3 }, back.Values);
        }
    }
}
