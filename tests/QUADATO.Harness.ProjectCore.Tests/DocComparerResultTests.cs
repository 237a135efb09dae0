using System.Linq;
using QUADATO.Harness.ProjectCore.Tools.DocComparer;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// Comparing two documents (DocComparer.Comparer) collects its rows in a CompareResult; before they
    /// are shown, one "Replaced" row is kept per occurrence and every other change row stays.
    /// </summary>
    public class DocComparerResultTests
    {
        private static CompareResultRow Row(string occ, ChangeTypeEnum change) =>
            new CompareResultRow("id-" + occ, occ, OCC_TYPE.wWIRE, ChangeCategoryEnum.PresenceChanged, change, "old", "new", "H1/" + occ);

        [Fact]
        public void OneReplacedRowIsKeptPerOccurrence()
        {
            var result = new CompareResult(new ComparerSettings());
            result.Add(Row("W1", ChangeTypeEnum.Replaced));
            result.Add(Row("W1", ChangeTypeEnum.Length));
            result.Add(Row("W1", ChangeTypeEnum.Replaced));
            result.Add(Row("W2", ChangeTypeEnum.Replaced));

            result.FilterResultRowsDuplicities();

            Assert.Equal(1, result.ResultRows.Count(r => r.OccName == "W1" && r.Change == ChangeTypeEnum.Replaced));
            Assert.Single(result.ResultRows, r => r.OccName == "W1" && r.Change == ChangeTypeEnum.Length);
            Assert.Single(result.ResultRows, r => r.OccName == "W2");
        }
    }
}
