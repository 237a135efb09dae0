/*
 * Checks how macro value sets are kept in a typical workbook. RecordsCache stores each list as a
 * named range on the very hidden records sheet and hands back its name, and insertion links a
 * cell's validation to that range. Both the range and a saved rule are found again after the
 * workbook is saved and reopened. Further tests check that the macro check rewrites a valid row
 * and still marks a later row with an unknown macro, and that a workbook without the typical marks
 * is refused.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxreVio.BusinnesLogic.Commons;
using IxreVio.BusinnesLogic.Commons.MacroImport;
using IxreVio.BusinnesLogic.PlaceholderRecordCache;
using IxreVio.Excel;
using IxreVio.Excel.Enumerations;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class ValueSetTests
    {
        [Fact]
        public void ValueSetListsAreKeptAsNamedRangesOnTheHiddenRecordsSheet()
        {
            // The records sheet is handed to the cache directly.
            var workbook = Typicals.MotorWorkbook();
            var sheet = workbook.Worksheets.Add();
            sheet.Name = TypicalWorkbook.RecordsWorkheetName;
            sheet.Visible = SheetVisibility.SheetVeryHidden;
            var cache = new RecordsCache(new RecordsWorksheet(null, sheet));

            // AddRecord returns the name of the named range that now holds K1 and K2.
            var name = cache.AddRecord("Motor|2|1|K1", new List<string> { "K1", "K2" });

            Assert.Equal(name, cache.FindRecord("Motor|2|1|K1"));
            // A key already stored keeps its first list: adding it again returns the same name,
            // and the range still holds K1 and K2 rather than other.
            Assert.Equal(name, cache.AddRecord("Motor|2|1|K1", new List<string> { "other" }));
            Assert.Null(cache.FindRecord("Motor|2|1|K9"));
            Assert.Equal(new object[] { "K1", "K2" }, workbook.GetNamedRange(name).Cells.Select(c => c.Value));
        }

        [Fact]
        public void AValueSetRowAndAStoredRuleOfATypicalWorkbookAreFoundAgainAfterReopen()
        {
            using (var link = new PlatformLink())
            {
                // The second value holds a comma and must come back as one entry.
                var path = MacroTests.WriteMacro(link.Folder, "Motor.ema", "Standard", "Heavy, IP55");
                var display = DisplayMacroDataFactory.Build(path, DisplayMacrodDataProviderFactory.Build(link.Service, path));
                display.SelectFirstRtAndFirstVaraint();
                var settings = new Typicals.Settings { MacroDirectory = link.Folder };
                var workbook = Typicals.MarkedMotorWorkbook();
                var sheet = workbook.Sheet("Motors");
                sheet.Cells[1, 14].Value = "_x_Up";
                var decider = new UserDecider();

                new InsertMacroService().InsertMacro(sheet.Cells[4, 1], sheet, display, settings, decider);
                var rule = Rule.CreateRule(new RuleDefinition { CalcualtionType = RuleDefinition.RuleCalculationType.Increment });
                rule.Name = "Up";
                rule.SetParameters(new List<string> { "10", "5" });
                // The rule is written to the workbook's defined-rules sheet so that it is saved
                // with the file and can be read back by the header analyzer.
                rule.SaveToWorksheet(new TypicalWorkbook(workbook, settings).DefinedRulesWorksheet);
                var file = Path.Combine(link.Folder, "Typicals.xlsx");
                workbook.SaveAs(file);
                workbook.Close();
                // Reopening from disk shows that the value list and the rule live in the saved
                // workbook and not only in memory.
                var reopened = new ExcelApplication().Open(file);
                sheet = reopened.Sheet("Motors");
                // The Type column is not at a fixed place, so it is looked up by its header among
                // columns 15 to 19, after the _x_Up header in column 14.
                var typeColumn = Enumerable.Range(15, 5).First(column => sheet.Cells[1, column].Text == "Type");
                var typicalWorksheet = new TypicalWorksheet(sheet, settings);
                var analyzer = new TypicalHeaderAnalyzer(new TypicalWorkbook(reopened, settings), typicalWorksheet, TypicalBlockFactory.BuildTypicalBlock(typicalWorksheet));
                while (!analyzer.Finished)
                {
                    analyzer.PerformStep();
                }

                Assert.Empty(decider.Told);
                Assert.Equal("Standard", sheet.Cells[4, typeColumn].Value);
                // Formula1 holds = followed by the range name; Substring(1) drops the = so the
                // name can be looked up in the reopened workbook.
                var list = sheet.Cells[4, typeColumn].Validation.Formula1.Substring(1);
                Assert.Equal(new object[] { "Standard", "Heavy, IP55" }, reopened.GetNamedRange(list).Cells.Select(c => c.Value));
                var stored = analyzer.Variables.Single(v => v.NameInHeader == "_x_Up").Rule;
                Assert.Equal("Up", stored.Name);
                Assert.Equal(new[] { "10", "5" }, new[] { stored.GetParamterValue(0), stored.GetParamterValue(1) });
            }
        }

        [Fact]
        public void TheMacroCheckRewritesAValueSetRowAndGoesOnToTheNextRow()
        {
            using (var link = new PlatformLink())
            {
                var path = MacroTests.WriteMacro(link.Folder, "Pump.ema", "Small", "Large");
                var display = DisplayMacroDataFactory.Build(path, DisplayMacrodDataProviderFactory.Build(link.Service, path));
                display.SelectFirstRtAndFirstVaraint();
                var settings = new Typicals.Settings { MacroDirectory = link.Folder };
                var workbook = Typicals.MarkedMotorWorkbook();
                var sheet = workbook.Sheet("Motors");
                var service = new InsertMacroService();
                service.InsertMacroFileInformation(sheet.Cells[4, 1], path);
                service.InsertMacro(sheet.Cells[4, 1], sheet, display, settings, new UserDecider());
                // No macro named Missing was written to the link folder; the checker is expected
                // to colour this cell red while still rewriting row 4.
                sheet.Cells[5, 1].Value = "Missing";
                var typicalWorksheet = new TypicalWorksheet(sheet, settings);
                var analyzer = new TypicalMacrosAnalyzer(typicalWorksheet, TypicalBlockFactory.BuildTypicalBlock(typicalWorksheet), link.Service, new MacroDataExcelIntegrityChecker());

                while (!analyzer.Finished)
                {
                    analyzer.PerformStep();
                }

                var list = sheet.Cells[4, 14].Validation.Formula1.Substring(1);
                Assert.Equal(new object[] { "Small", "Large" }, workbook.GetNamedRange(list).Cells.Select(c => c.Value));
                Assert.Equal(ExcelColorIndex.Red, sheet.Cells[5, 1].Interior.ColorIndex);
            }
        }

        [Fact]
        public void AWorkbookWithoutTheTypicalMarksIsRefused()
        {
            Assert.Throws<System.ArgumentException>(() => new TypicalWorkbook(Typicals.MotorWorkbook(), new Typicals.Settings()));
        }
    }
}
