using System.Collections.Generic;
using IxreVio.Excel;
using IxreVio.Excel.Enumerations;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class DefinedRulesTests
    {
        [Fact]
        public void ANewRuleSavedTwiceIsStoredOnceAndCanBeDeleted()
        {
            // A typical workbook as its template carries it: the typical property and the very
            // hidden rules and parameters sheets.
            var workbook = Typicals.MotorWorkbook();
            workbook.CustomDocumentProperties.Add("IXREVIO_TYPICAL", false, OfficeDocumentProperties.String, "1");
            foreach (var name in new[] { "wksHidden_RALROVO_Rules_Calc", "wksHidden_RALROVO_Typ_Params" })
            {
                var hidden = workbook.Worksheets.Add();
                hidden.Name = name;
                hidden.Visible = SheetVisibility.SheetVeryHidden;
            }
            var typicalWorkbook = new TypicalWorkbook(workbook, new Typicals.Settings());
            var rule = Rule.CreateRule(new RuleDefinition { CalcualtionType = RuleDefinition.RuleCalculationType.Increment });
            rule.Name = "Up";
            rule.SetParameters(new List<string> { "10", "5" });

            rule.SaveToWorksheet(typicalWorkbook.DefinedRulesWorksheet);
            rule.SetParameters(new List<string> { "20", "5" });
            rule.SaveToWorksheet(typicalWorkbook.DefinedRulesWorksheet);

            var stored = Assert.Single(typicalWorkbook.GetDefinedRules());
            Assert.Equal("20", stored.GetParamterValue(0));

            rule.DeleteFromToWorksheet(typicalWorkbook.DefinedRulesWorksheet);

            Assert.Empty(typicalWorkbook.GetDefinedRules());
        }
    }
}
