/*
 * Runs four rule kinds over one typical sheet with TypicalRuleAnalyzer, stepping each until
 * Finished. It checks the values written into rows 2 to 4 of each rule's column, the column whose
 * header is _x_ followed by the rule name.
 */
using System.Collections.Generic;
using System.Linq;
using IxreVio.Excel;
using Xunit;
using CalculationType = IxreVio.BusinnesLogic.RuleDefinition.RuleCalculationType;

namespace IxreVio.BusinnesLogic.Tests
{
    public class RuleTests
    {
        [Fact]
        public void RuleColumnsAreFilledRowByRow()
        {
            var workbook = Typicals.MotorWorkbook();
            var sheet = workbook.ActiveSheet;
            Typicals.Row(sheet, 1, null, null, null, null, null, null, null, null, null, null, null, null, null, "_x_Up", "_x_Down", "_x_Block", "_x_Plc");
            sheet.Cells[4, 1].Value = "Motor";
            // Green cells are the ones whose macro has the rule's variable.
            sheet.Range[sheet.Cells[2, 14], sheet.Cells[4, 17]].Interior.ColorIndex = ExcelColorIndex.Green;
            var typicalWorksheet = new TypicalWorksheet(sheet, new Typicals.Settings());
            // Parameters are strings, traced against the asserts: Increment from 10 by 5 gives 10,
            // 15, 20; Decrement from 10 by 3 gives 10, 7, 4; NumberBlockwise from 1 with 2 gives
            // 1, 1, 2. The PLC rule with 0, 6 and prefix E gives E0.6, E0.7, E1.0, the part after
            // the dot running past 7 into the next number before the dot.
            var rules = new[]
            {
                Rule(CalculationType.Increment, "Up", "10", "5"),
                Rule(CalculationType.Decrement, "Down", "10", "3"),
                Rule(CalculationType.NumberBlockwise, "Block", "1", "2"),
                Rule(CalculationType.PlcAdressing8BitDigital, "Plc", "0", "6", "E")
            };

            foreach (var rule in rules)
            {
                var analyzer = new TypicalRuleAnalyzer(rule, typicalWorksheet, TypicalBlockFactory.BuildTypicalBlock(typicalWorksheet), new UserDecider());
                while (!analyzer.Finished)
                {
                    analyzer.PerformStep();
                }
            }

            Assert.Equal(new[] { "10", "15", "20" }, Column(sheet, 14));
            Assert.Equal(new[] { "10", "7", "4" }, Column(sheet, 15));
            Assert.Equal(new[] { "1", "1", "2" }, Column(sheet, 16));
            Assert.Equal(new[] { "E0.6", "E0.7", "E1.0" }, Column(sheet, 17));
        }

        private static Rule Rule(CalculationType type, string name, params string[] parameters)
        {
            var rule = IxreVio.BusinnesLogic.Rule.CreateRule(new RuleDefinition { CalcualtionType = type });
            rule.Name = name;
            rule.SetParameters(new List<string>(parameters));
            return rule;
        }

        private static string[] Column(IxreVio.Excel.Interface.IWorksheet sheet, int column)
        {
            // Reads the displayed Text of rows 2, 3 and 4.
            return Enumerable.Range(2, 3).Select(row => sheet.Cells[row, column].Text).ToArray();
        }
    }
}
