/*
 * Normal form expression whose terms are joined by OR, the disjunctive form.
 */
namespace QUADATO.Harness.Core.Logic
{
    public class DNFExpression : NormalFormExpression
    {
        public DNFExpression()
            : base(Operator.OR) { }

        public DNFExpression(params Term[] terms)
            : base(Operator.OR, terms) { }
    }
}
