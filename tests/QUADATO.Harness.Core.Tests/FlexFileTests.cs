// xunit tests of FlexFile (issue 12) for the 020 test project (tests/QUADATO.Harness.Core.Tests).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Serialization.Formaters;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.FlexStream;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    [SerializedClass("test.FlexNode")]
    public class FlexTestNode
    {
        [Serialized("n")]
        public string Name;

        [Serialized("kids")]
        public List<FlexTestNode> Kids = new List<FlexTestNode>();

        [Serialized("vals")]
        public List<List<int>> Values = new List<List<int>>();
    }

    public class FlexFileTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "QHCoreFlexTests_" + Guid.NewGuid().ToString("N"));

        public FlexFileTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "tmp"));
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private static byte[] Serialize(object o)
        {
            var ms = new MemoryStream();
            new BinFormatter().Serialize(ms, o);
            return ms.ToArray();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ObjectGraphWrittenToFlexFileReadsBack(bool compressed)
        {
            string path = Path.Combine(_dir, "p.hxproj"), temp = Path.Combine(_dir, "tmp", "p.hxproj");
            var root = new FlexTestNode { Name = "root" };
            root.Kids.Add(new FlexTestNode { Name = "a" });
            root.Kids[0].Kids.Add(new FlexTestNode { Name = "a1" });
            root.Kids.Add(root.Kids[0]); // stored once, referred to twice
            root.Values.Add(new List<int> { 1, 2, 3 });
            byte[] big = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();

            var writer = new FlexFile(path, temp, FlexStreamFileType.Project, 64, compressed, false, null, 500f);
            writer.CreateFile(true);
            writer.Write("graph", Serialize(root), false);
            writer.Write("version", Encoding.UTF8.GetBytes("7"), true);
            writer.BeginUpdateChunk("big", 100); // declared too short: the chunk continues in a linked run
            writer.UpdateChunk("big", big, big.Length);
            writer.EndUpdateChunk("big");
            writer.Close(true);
            if (compressed)
            {
                writer.CompressAll();
            }
            writer.Dispose();

            var reader = new FlexFile(path, temp + ".r");
            reader.CreateFile(false);
            Assert.Equal(compressed, reader.IsCompressedFile);
            Assert.Equal("7", Encoding.UTF8.GetString(reader.ReadChunk("version", true)));
            var read = (FlexTestNode)new BinFormatter().Deserialize(new MemoryStream(reader.ReadChunk("graph")));
            Assert.Equal("a1", read.Kids[0].Kids[0].Name);
            Assert.Same(read.Kids[0], read.Kids[1]);
            Assert.Equal(3, read.Values[0][2]);
            Assert.Equal(big, reader.ReadChunk("big"));
            reader.Dispose();
        }

        /// <summary>A chunk written empty (025: a document's PREVIEW without preview) reads back as no data.</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void EmptyChunkReadsAsNoData(bool compressed)
        {
            string path = Path.Combine(_dir, "e.hxproj"), temp = Path.Combine(_dir, "tmp", "e.hxproj");
            var writer = new FlexFile(path, temp, FlexStreamFileType.Project, 64, compressed, false, null, 500f);
            writer.CreateFile(true);
            writer.Write("PREVIEW", new byte[0], compressed);
            writer.Close(true);
            if (compressed)
            {
                writer.CompressAll();
            }
            writer.Dispose();

            var reader = new FlexFile(path, temp + ".r");
            reader.CreateFile(false);
            Assert.Null(reader.ReadChunk("PREVIEW"));
            reader.Dispose();
        }

        [Fact]
        public void CloseWithoutSavingKeepsTheSavedState()
        {
            string path = Path.Combine(_dir, "q.hxproj");
            var writer = new FlexFile(path, path, FlexStreamFileType.Project, 64, false, false, null, 500f);
            writer.CreateFile(true);
            writer.Write("a", new byte[] { 1 }, false);
            writer.Close(true);
            writer.Dispose();

            var update = new FlexFile(path, path, FlexStreamFileType.Project, 64, false, false, null, 500f);
            update.CreateFile(true);
            update.Write("a", new byte[] { 2 }, false);
            update.Write("b", new byte[300], false);
            update.Close(false);
            update.Dispose();

            var reader = new FlexFile(path, path);
            reader.CreateFile(true);
            Assert.Equal(new byte[] { 1 }, reader.ReadChunk("a"));
            Assert.Null(reader.ReadChunk("b"));
            reader.Dispose();
        }
    }
}
