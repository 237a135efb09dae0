/*
 * Keeps an expression in two-level normal form: each term must use the operator opposite to the
 * expression's operator, or hold a single clause.
 */
using System.Linq;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Core.Logic
{
    public abstract class NormalFormExpression : Expression
    {
        protected NormalFormExpression(Operator op) : base(op) { }

        protected NormalFormExpression(Operator op, params Term[] terms) : base(op, terms) { }

        public override void Add(Term term)
        {
            // A term with the same operator as the expression is passed to RedPillMod.FailByPET
            // before base.Add is reached.
            if (term.Operator == Operator)
            {
                RedPillMod.FailByPET(@"Adding incompatible Term into Expression");
            }
            base.Add(term);
        }

        public virtual bool IsValid()
        {
            // For example, an AND expression is valid when every term is an OR term or has exactly
            // one clause.
            return this.All(t => t.Operator != Operator || t.Count == 1);
        }
    }
}
