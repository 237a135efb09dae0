/*
 * Evaluates CNFExpression and DNFExpression against a fixed two-property part (PART_NAME X1,
 * DESCRIPTION seal). Each Term carries its own operator: the CNF tests join clauses with OR and
 * the DNF tests with AND.
 */
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.Props;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    /// <summary>Part query expressions in conjunctive and disjunctive normal form over a part's properties.</summary>
    public class LogicTests
    {
        private static readonly Property[] Part =
        {
            new Property(FLEX_PROPERTY.PART_NAME, new ValueHolder("X1")),
            new Property(FLEX_PROPERTY.DESCRIPTION, new ValueHolder("seal")),
        };

        /// <summary>
        /// Clause testing one property against one text value.
        /// </summary>
        private static Clause Is(FLEX_PROPERTY property, string value) => new Clause(property, new ValueHolder(value));

        [Fact]
        public void CnfNeedsEveryTerm()
        {
            var either = new Term(Operator.OR, Is(FLEX_PROPERTY.PART_NAME, "X1"), Is(FLEX_PROPERTY.PART_NAME, "X2"));
            var seal = new Term(Operator.OR, Is(FLEX_PROPERTY.DESCRIPTION, "seal"));
            var other = new Term(Operator.OR, Is(FLEX_PROPERTY.PART_NAME, "X2"));

            // either holds through X1 and seal holds, so the result is true; other needs X2, so
            // one false term makes the CNF false.
            Assert.True(new CNFExpression(either, seal).Evaluate(Part));
            Assert.False(new CNFExpression(other, seal).Evaluate(Part));
        }

        [Fact]
        public void DnfNeedsOneTerm()
        {
            var x2Seal = new Term(Operator.AND, Is(FLEX_PROPERTY.PART_NAME, "X2"), Is(FLEX_PROPERTY.DESCRIPTION, "seal"));
            var x1Seal = new Term(Operator.AND, Is(FLEX_PROPERTY.PART_NAME, "X1"), Is(FLEX_PROPERTY.DESCRIPTION, "seal"));

            // x1Seal holds, so the DNF is true even though x2Seal fails; with x2Seal alone, no
            // term holds.
            Assert.True(new DNFExpression(x2Seal, x1Seal).Evaluate(Part));
            Assert.False(new DNFExpression(x2Seal).Evaluate(Part));
        }
    }
}
