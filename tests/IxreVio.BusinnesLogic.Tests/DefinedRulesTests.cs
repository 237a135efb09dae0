/*
 * Checks that saving the same rule twice into a typical workbook's defined-rules worksheet keeps
 * one entry holding the later parameters. It also checks that deleting the rule leaves no defined
 * rules.
 */
using System.Collections.Generic;
using IxreVio.Excel;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class DefinedRulesTests
    {
        [Fact]
        public void ANewRuleSavedTwiceIsStoredOnceAndCanBeDeleted()
        {
            var typicalWorkbook = new TypicalWorkbook(Typicals.MarkedMotorWorkbook(), new Typicals.Settings());
            var rule = Rule.CreateRule(new RuleDefinition { CalcualtionType = RuleDefinition.RuleCalculationType.Increment });
            rule.Name = "Up";
            rule.SetParameters(new List<string> { "10", "5" });

            rule.SaveToWorksheet(typicalWorkbook.DefinedRulesWorksheet);
            // Changing the first parameter from 10 to 20 before the second save lets the assertion
            // tell an update in place from a second stored row.
            rule.SetParameters(new List<string> { "20", "5" });
            rule.SaveToWorksheet(typicalWorkbook.DefinedRulesWorksheet);

            var stored = Assert.Single(typicalWorkbook.GetDefinedRules());
            Assert.Equal("20", stored.GetParamterValue(0));

            rule.DeleteFromToWorksheet(typicalWorkbook.DefinedRulesWorksheet);

            Assert.Empty(typicalWorkbook.GetDefinedRules());
        }
    }
}
