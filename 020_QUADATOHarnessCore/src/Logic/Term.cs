/*
 * Groups clauses under one operator and evaluates them together against a set of properties. The
 * operator and the clause list are serialised. Through IUpdatableReportable it exposes the clauses
 * and lets them be added, deleted and announced as changed. Equality compares the operator and
 * then the clauses in order.
 */
using System;
using System.Linq;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;
using System.Text;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Logic
{
    /// <summary>
    /// Term. Obsahuje klauzule spojené logickým operátorem.
    /// </summary>
    [Serializable]
    [SerializedClass("term")]
    public class Term : IEnumerable<Clause>, IUpdatableReportable<Clause>, ILogicalExpression<IEnumerable<Property>>, ICloneable, IEquatable<Term>
    {
        #region Members

        /// <summary>
        /// A term made with the parameterless constructor keeps the enum's default value here.
        /// </summary>
        [Serialized("op")] protected Operator _op;

        /// <summary>
        /// List of atomic clauses.
        /// </summary>
        [Serialized("clauses")] protected List<Clause> _clauses;

        #endregion

        private void InitMembers()
        {
            // The list is created in every constructor, so Add, enumeration and Count need no null
            // checks.
            _clauses = new List<Clause>();
        }

        #region Lifetime

        public Term()
        {
            InitMembers();
        }

        public Term(Operator op) : this()
        {
            _op = op;
        }

        public Term(Operator op, params Clause[] clauses) : this(op)
        {
            Add(clauses);
        }

        #endregion

        #region Accessors

        public Clause this[int idx] { get => _clauses[idx]; set => _clauses[idx] = value; }

        public Operator Operator { get => _op; set => _op = value; }

        #endregion

        #region Methods

        public void Add(Clause clause)
        {
            _clauses.Add(clause);
        }

        /// <summary>
        /// The clauses are appended without any check on their operator or on duplicates.
        /// </summary>
        public void Add(params Clause[] clauses)
        {
            _clauses.AddRange(clauses);
        }

        public void Clear()
        {
            _clauses.Clear();
        }

        public void Remove(Clause t)
        {
            _clauses.Remove(t);
        }

        public int Count => _clauses.Count;

        #endregion

        #region Enumeration

        public IEnumerator<Clause> GetEnumerator()
        {
            return _clauses.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _clauses.GetEnumerator();
        }

        #endregion

        #region ILogicalExpression

        public event EventHandler DataChanged;

        public bool Evaluate(IEnumerable<Property> data)
        {
            // Each clause finds the first property with its PropDef. A missing property makes that
            // clause false, and a clause without a property is true. An AND term therefore fails
            // if any needed property is absent.
            return this.Evaluate(Operator, data);
        }

        #endregion

        #region Misc

        public override string ToString()
        {
            if (_clauses.Count == 0) return "";

            var sb = new StringBuilder();
            sb.AppendFormat("({0}) ", _clauses[0].ToString());
            if (_clauses.Count > 1)
            {
                for (int i = 1; i < _clauses.Count; i++)
                {
                    sb.AppendFormat("{0} ({1}) ", _op.ToString(), _clauses[i].ToString());
                }
            }

            return sb.ToString();
        }

        public object Clone()
        {
            // Clause.Clone always builds a plain Clause, so a TrueClause or FalseClause comes back
            // as a plain Clause with the default text.
            return new Term(Operator, _clauses.Select(c => c.Clone()).OfType<Clause>().ToArray());
        }
        #endregion

        #region Predefined terms

        /// <summary>
        /// This is one shared instance, and its clause list can still be changed through Add, which
        /// every user of Empty would then see.
        /// </summary>
        public static readonly Term Empty = new Term();

        #endregion

        #region IUpdatableReportable 
        #region Implementation of Iterator

        public IEnumerable<Clause> Iterator => _clauses;

        #endregion

        #region Methods
        /// <summary>
        /// The new clause is an equality test on the ADD_ON_LENGTH property. It is appended and
        /// returned so the caller can edit it in place.
        /// </summary>
        public Clause AddEmptyItem()
        {
            var term = new Clause(new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.ADD_ON_LENGTH)), Comparation.C_EQUAL);
            Add(term);

            return term;
        }

        public void Delete(Clause what)
        {
            Remove(what);
        }

        #endregion

        #region Events

        #region Implementation of DataChanged

        public void OnDataChange()
        {
            // Add, Remove and Delete never raise this event, so callers must call OnDataChange
            // after they edit the term.
            DataChanged?.Invoke(this, new EventArgs());
        }

        #endregion
        #endregion
        #endregion

        #region Implementation of IEquatable<Term>

        public bool Equals(Term other)
        {
            // Clauses are compared in order with Clause.Equals, which returns false when a clause
            // has no Property, so such terms never equal each other.
            return other != null && Operator == other.Operator && this.SequenceEqual(other);
        }

        #endregion

    }
}
