/*
 * Checks the CSV and INI writers against the text they write to files, and checks that a binary
 * round trip turns a null byte array into an empty one. Each test instance makes its own temp
 * directory in the constructor, and xUnit calls Dispose after each test to delete it with
 * everything the test wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Writers;
using QUADATO.Harness.MathLib.Attributes;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    /// <summary>The CSV and INI writers.</summary>
    public class WriterTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix keeps each instance's directory apart from any other in the temp folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "QHCoreWriterTests_" + Guid.NewGuid().ToString("N"));

        public WriterTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // The recursive delete also removes the files the test wrote.
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void CsvWriterEndsEveryValueWithTheSeparatorAndKeepsExistingFiles()
        {
            string file = Path.Combine(_dir, "out.csv");
            var csv = new CsvWriter(CsvSeparator.Semicolon, Encoding.UTF8, true);
            csv.AddLine(new List<string> { "a", "b" });
            csv.AddLine(new List<string> { "c" });

            Assert.True(csv.WriteToFile(file));
            // Both values are quoted and each is followed by the separator, the last one too.
            Assert.Equal("\"a\";\"b\";" + Environment.NewLine + "\"c\";" + Environment.NewLine, File.ReadAllText(file));
            // The first write created the file, so a write that may not overwrite it returns
            // false.
            Assert.False(csv.WriteToFile(file, overwrite: false));
        }

        /// <summary>A value holding the separator, a quote or a line break stays one field (025's structured BOM export writes unquoted).</summary>
        [Fact]
        public void CsvWriterQuotesValuesThatHoldTheSeparatorAQuoteOrALineBreak()
        {
            string file = Path.Combine(_dir, "bom.csv");
            var csv = new CsvWriter(";", Encoding.UTF8, false);
            csv.AddLine(new List<string> { "W1", "red; 0.5", "2\" plug", "a" + Environment.NewLine + "b" });

            Assert.True(csv.WriteToFile(file));
            // For example, 2" plug comes out as "2"" plug": the inner quote is doubled and the
            // value is wrapped in quotes, while W1 needs neither and stays bare.
            Assert.Equal("W1;\"red; 0.5\";\"2\"\" plug\";\"a" + Environment.NewLine + "b\";" + Environment.NewLine, File.ReadAllText(file));
        }

        [Fact]
        public void IniWriterWritesSections()
        {
            string file = Path.Combine(_dir, "out.ini");
            var ini = new IniWriter();
            var section = new IniWriter.Section("General");
            section.Values["Name"] = "Harness";
            ini.Sections.Add(section);

            Assert.True(ini.WriteToFile(file));
            // The section header is followed by each value on a tab-indented "key = value" line,
            // then a blank line.
            Assert.Equal("[General]" + Environment.NewLine + "\tName = Harness" + Environment.NewLine + Environment.NewLine, File.ReadAllText(file));
        }

        [BinSer(9061)]
        public class BytesHolder { public byte[] Data; }

        /// <summary>A null byte array is written as an empty one and reads back empty.</summary>
        [Fact]
        public void BinSerWritesANullByteArrayAsEmpty()
        {
            // Data is left null here, yet it is read back as an empty array.
            var back = (BytesHolder)BinDeser.DoBinDeser(BinSer.DoBinser(new BytesHolder()));

            Assert.Empty(back.Data);
        }
    }
}
