/*
 * Follows one macro from file to sheet. A window macro written by MacroTests is read through the
 * hosted platform service, turned into display data, and inserted into row 4 of the motor typical.
 */
using IxreVio.BusinnesLogic.Commons;
using IxreVio.Excel;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class InsertMacroTests
    {
        [Fact]
        public void AMacroRowGetsItsVariableColumnAndChoices()
        {
            using (var link = new PlatformLink())
            {
                var path = MacroTests.WriteMacro(link.Folder, "Motor.ema");
                var display = DisplayMacroDataFactory.Build(path, DisplayMacrodDataProviderFactory.Build(link.Service, path));
                Assert.Equal(DisplayMacroData.MacroType.WindowMacro, display.Type);
                // The macro's representation type 2 is shown as Multi-line <2>, and its variants 0
                // and 1 get the short names A and B.
                Assert.Equal(new[] { "A", "B" }, display.GetVariantsAsShortNames("Multi-line <2>"));
                display.SelectFirstRtAndFirstVaraint();
                var workbook = Typicals.MotorWorkbook();
                var sheet = workbook.ActiveSheet;
                var decider = new UserDecider();
                var service = new InsertMacroService();

                service.InsertMacroFileInformation(sheet.Cells[4, 1], "Motor");
                service.InsertMacro(sheet.Cells[4, 1], sheet, display, new Typicals.Settings { MacroDirectory = link.Folder }, decider);

                Assert.Empty(decider.Told);
                // The header of column 14 receives the placeholder variable's name Current. Row 4,
                // column 10 gets the representation type, with a validation list built from it.
                Assert.Equal("Current", sheet.Cells[1, 14].Value);
                Assert.Equal(ExcelColorIndex.LightBlue, sheet.Cells[4, 1].Interior.ColorIndex);
                Assert.Equal("Multi-line <2>", sheet.Cells[4, 10].Value);
                Assert.Equal("Multi-line <2>,", sheet.Cells[4, 10].Validation.Formula1);
            }
        }
    }
}
