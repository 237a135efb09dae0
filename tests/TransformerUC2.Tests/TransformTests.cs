/*
 * Tests TransformerUC2's Main.Transform, which reads a typical workbook and writes generator XML.
 * Each test instance gets its own temp folder, removed with all contents in Dispose. The first
 * test builds a one-typical workbook with ClosedXML, runs Transform with command-line style
 * options and inspects the XML. The second expects a missing input file to yield false, a message
 * naming the file, and no output.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ClosedXML.Excel;
using Xunit;

namespace TransformerUC2.Tests
{
    public class TransformTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format (no hyphens) keeps each instance's folder separate.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "uc2-" + Guid.NewGuid().ToString("N"));

        public TransformTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// A typical sheet as the add-in lays it out: "TYPICAL LORDEMEX" in A1, the page structure
        /// in B..I, representation type and variant in J and K, variables from L on.
        /// </summary>
        private string WriteTypicalWorkbook()
        {
            var path = Path.Combine(_dir, "typicals.xlsx");
            using (var book = new XLWorkbook())
            {
                var sheet = book.AddWorksheet("Motors");
                var header = new[] { "TYPICAL LORDEMEX", "=", "==", "+", "++", "-", "&", "#", "Page", "RT", "Variant", "Voltage", "Name" };
                // The array is 0-based and cells are 1-based, hence column + 1.
                for (var column = 0; column < header.Length; column++)
                {
                    sheet.Cell(1, column + 1).Value = header[column];
                }
                sheet.Cell(2, 1).Value = "Motor";
                sheet.Cell(2, 2).Value = "FA1";
                sheet.Cell(2, 9).Value = "1";
                // The test expects the number in angle brackets, 2 here, to come out as
                // representationType.
                sheet.Cell(2, 10).Value = "Multi-line <2>";
                sheet.Cell(2, 11).Value = "B";
                sheet.Cell(2, 12).Value = "400V";
                sheet.Cell(2, 13).Value = "M1";
                // Row 3 fills only the typical and Name, leaving the blanks to be inherited from
                // row 2.
                sheet.Cell(3, 1).Value = "Motor";
                sheet.Cell(3, 13).Value = "M2";
                // This sheet has no typical header, so only "Motors" should become a Typical.
                book.AddWorksheet("Notes").Cell(1, 1).Value = "not a typical";
                book.SaveAs(path);
            }
            // An empty macro file named after the typical in the /M: folder, which the test
            // expects as the first macro's absPath.
            File.WriteAllText(Path.Combine(_dir, "Motor.ema"), "");
            return path;
        }

        [Fact]
        public void TransformWritesGeneratorXmlForTheTypicalSheet()
        {
            var workbook = WriteTypicalWorkbook();
            var xml = Path.Combine(_dir, "out.xml");

            var ok = Main.Transform(new[] { "/DT:" + workbook, "/P:" + Path.Combine(_dir, "P1.elk"), "/TargetXML:" + xml, "/M:" + _dir, "/MeasureUnit:inch" }, out var result);

            // The result text is passed as the failure message, so a failed transform shows why.
            Assert.True(ok, result);
            var root = XDocument.Load(xml).Root;
            Assert.Equal(Path.Combine(_dir, "P1.elk"), (string)root.Element("OpenProject").Attribute("fileName"));
            Assert.Equal("inch", (string)root.Element("Settings").Element("Unit"));
            var typical = root.Element("Typicals").Elements("Typical").Single();
            Assert.Equal("LORDEMEX", (string)typical.Attribute("type"));
            Assert.Equal("Motors", (string)typical.Attribute("source"));
            var macros = typical.Element("Instructions").Elements("InsertMacro").ToList();
            Assert.Equal(2, macros.Count);
            Assert.Equal(Path.Combine(_dir, "Motor.ema"), (string)macros[0].Attribute("absPath"));
            Assert.Equal("2", (string)macros[0].Attribute("representationType"));
            Assert.Equal("B", (string)macros[0].Attribute("variant"));
            // The second row takes the blank voltage and page structure over from the first.
            Assert.Equal(new[] { "400V", "M2" }, macros[1].Descendants("Variable").Select(v => v.Value));
            Assert.NotNull(root.Element("CompleteProject"));
        }

        [Fact]
        public void BadOptionsGiveTheParsersProblemAndNoXml()
        {
            var xml = Path.Combine(_dir, "out.xml");

            // No project or macro folder is given; the missing workbook alone should stop the run.
            var ok = Main.Transform(new[] { "/DT:" + Path.Combine(_dir, "missing.xlsx"), "/TargetXML:" + xml }, out var result);

            Assert.False(ok);
            Assert.Contains("missing.xlsx", result);
            // A failed transform must leave no output file behind.
            Assert.False(File.Exists(xml));
        }
    }
}
