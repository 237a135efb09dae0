/*
 * Runs TypicalMacrosAnalyzer over three macro rows of the motor typical and checks their colours.
 * Rows naming an existing macro turn light blue, and the row naming a macro with no file turns
 * red, without the analyzer reporting that errors were found.
 */
using IxreVio.BusinnesLogic.Commons.MacroImport;
using IxreVio.Excel;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class MacroRowsTests
    {
        [Fact]
        public void MacroRowsAreCheckedAndAMissingMacroIsMarkedRed()
        {
            using (var link = new PlatformLink())
            {
                var motor = MacroTests.WriteMacro(link.Folder, "Motor.ema");
                var workbook = Typicals.MotorWorkbook();
                var sheet = workbook.ActiveSheet;
                // Full paths: the add-in adds the extension in capitals, which a Linux file system
                // tells apart.
                sheet.Cells[2, 1].Value = motor;
                // Repeating the same macro in two rows shows that a duplicate row is accepted;
                // Pump has no file in the folder, so its row is expected to turn red.
                sheet.Cells[3, 1].Value = motor;
                sheet.Cells[4, 1].Value = "Pump";
                var typicalWorksheet = new TypicalWorksheet(sheet, new Typicals.Settings { MacroDirectory = link.Folder });
                var analyzer = new TypicalMacrosAnalyzer(typicalWorksheet, TypicalBlockFactory.BuildTypicalBlock(typicalWorksheet), link.Service, new MacroDataExcelIntegrityChecker());

                while (!analyzer.Finished)
                {
                    analyzer.PerformStep();
                }

                Assert.False(analyzer.GetErrorsWereFound());
                Assert.Equal(ExcelColorIndex.LightBlue, sheet.Cells[2, 1].Interior.ColorIndex);
                Assert.Equal(ExcelColorIndex.LightBlue, sheet.Cells[3, 1].Interior.ColorIndex);
                Assert.Equal(ExcelColorIndex.Red, sheet.Cells[4, 1].Interior.ColorIndex);
            }
        }
    }
}
