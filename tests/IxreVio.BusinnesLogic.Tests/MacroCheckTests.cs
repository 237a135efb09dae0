/*
 * Checks that TypicalMacrosAnalyzer, stepped until Finished, reports a file whose content is not a
 * macro as an error. It also checks that the analyzer still goes on to mark the valid macro in the
 * row below.
 */
using System.IO;
using IxreVio.BusinnesLogic.Commons.MacroImport;
using IxreVio.Excel;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class MacroCheckTests
    {
        [Fact]
        public void AMacroThatCannotBeReadIsReportedAndTheCheckGoesOn()
        {
            using (var link = new PlatformLink())
            {
                // Plain text instead of DataContract XML makes the service's macro read fail, so
                // row 2 carries the error while row 3 holds a readable macro.
                var broken = link.File("Broken.ema", "not a macro");
                var motor = MacroTests.WriteMacro(link.Folder, "Motor.ema");
                var workbook = Typicals.MotorWorkbook();
                var sheet = workbook.ActiveSheet;
                sheet.Cells[2, 1].Value = broken;
                sheet.Cells[3, 1].Value = motor;
                var typicalWorksheet = new TypicalWorksheet(sheet, new Typicals.Settings { MacroDirectory = link.Folder });
                var analyzer = new TypicalMacrosAnalyzer(typicalWorksheet, TypicalBlockFactory.BuildTypicalBlock(typicalWorksheet), link.Service, new MacroDataExcelIntegrityChecker());

                while (!analyzer.Finished)
                {
                    analyzer.PerformStep();
                }

                Assert.True(analyzer.GetErrorsWereFound());
                Assert.Equal(ExcelColorIndex.LightBlue, sheet.Cells[3, 1].Interior.ColorIndex);
            }
        }
    }
}
