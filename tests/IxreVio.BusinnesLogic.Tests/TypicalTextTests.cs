/*
 * Writes the sheets of a typical workbook to a typical text file with TypicalTextFileGenerator and
 * parses the file back with TypicalTxtParser, checking that one block with its two data rows
 * survives the round trip.
 */
using System.Collections.Generic;
using System.IO;
using IxreVio.BusinnesLogic.SchematicXmlConverter;
using IxreVio.Excel.Interface;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class TypicalTextTests
    {
        [Fact]
        public void TypicalSheetsGoToTheTypicalTextFileAndParseBack()
        {
            var folder = Path.Combine(Path.GetTempPath(), "txt-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var workbook = Typicals.MotorWorkbook();
                var generator = new TypicalTextFileGenerator(new Typicals.Settings());

                // The text file goes next to the project path, named after it with _Typical.txt in
                // place of the extension, so P1.elk gives P1_Typical.txt.
                var file = generator.GenerateTypicalTextFile(new List<IWorksheet> { workbook.ActiveSheet }, Path.Combine(folder, "P1.elk"));
                // Blocks are found by the TYPICAL prefix given here.
                var parser = new TypicalTxtParser(file, "TYPICAL");
                parser.Parse();

                Assert.Equal(Path.Combine(folder, "P1_Typical.txt"), file);
                var typical = Assert.Single(parser.TypicalsDatas);
                Assert.Equal("TYPICAL LORDEMEX", typical.BlockIdentifier);
                Assert.Equal(2, typical.DataRows.Count);
                Assert.Equal("Motor", typical.DataRows[0].ItemAt(1));
                Assert.Contains("400V", File.ReadAllText(file));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
