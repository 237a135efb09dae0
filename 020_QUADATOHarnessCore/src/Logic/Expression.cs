/*
 * Holds an ordered list of terms joined by one fixed operator. Evaluation hands the terms and the
 * data to Evaluator, so the operator decides whether one term or every term must match. It also
 * formats itself as text by putting the operator between the parenthesised terms. Implementing
 * IEnumerable<Term> together with Add lets callers use collection initialisers.
 */
using System.Collections;
using System.Collections.Generic;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Logic
{
    public class Expression : IEnumerable<Term>, ILogicalExpression<IEnumerable<Property>>
    {
        private readonly Operator _op;
        private readonly List<Term> _terms;

        public Expression(Operator op)
        {
            _op = op;
            _terms = new List<Term>();
        }
        public Expression(Operator op, params Term[] terms)
            : this(op)
        {
            // When the base constructor runs this call, every term goes through the virtual
            // single-term Add. An override in a subclass, such as NormalFormExpression, therefore
            // checks the constructor's terms as well.
            Add(terms);
        }

        public virtual void Add(Term term)
        {
            _terms.Add(term);
        }

        public void Add(params Term[] terms)
        {
            _terms.Capacity += terms.Length;
            // The method group resolves to the virtual Add(Term), so subclass checks apply to each
            // item. The capacity is grown first so the list is reallocated at most once.
            terms.ForEach(Add);
        }

        public void Clear()
        {
            _terms.Clear();
        }

        public void Remove(Term t)
        {
            _terms.Remove(t);
        }

        public Operator Operator => _op;

        public IEnumerator<Term> GetEnumerator()
        {
            return _terms.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _terms.GetEnumerator();
        }

        public bool Evaluate(IEnumerable<Property> data)
        {
            return this.Evaluate(Operator, data);
        }

        public override string ToString()
        {
            if (_terms.Count == 0) return "";

            var sb = new System.Text.StringBuilder();
            // For example, terms A and B with AND produce "(A) AND (B) ", with a trailing space.
            // An expression with no terms gives an empty string.
            sb.AppendFormat("({0}) ", _terms[0].ToString());
            if (_terms.Count > 1)
            {
                for (int i = 1; i < _terms.Count; i++)
                {
                    sb.AppendFormat("{0} ({1}) ", _op.ToString(), _terms[i].ToString());
                }
            }

            return sb.ToString();
        }
    }
}
