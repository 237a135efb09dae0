/*
 * Normal form expression whose terms are joined by AND, the conjunctive normal form.
 */
namespace QUADATO.Harness.Core.Logic
{
    public class CNFExpression : NormalFormExpression
    {
        public CNFExpression()
            : base(Logic.Operator.AND) { }

        public CNFExpression(params Logic.Term[] terms)
            : base(Logic.Operator.AND, terms) { }
    }
}
