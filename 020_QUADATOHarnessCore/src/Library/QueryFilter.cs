/*
 * A saved query definition: a named, checkable set of category types, a clause tree (Term) and an
 * Operator. It can be cloned deeply, compared by content and serialized through its attributes.
 * After loading, every assignable category type missing from the saved selection is appended as
 * checked, so the selection always covers all assignable types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Logic;

namespace QUADATO.Harness.Core.Library
{
    [Serializable]
    [SerializedClass("queryfilter")]
    public class QueryFilter : ICloneable, IEquatable<QueryFilter>, ICustomSerializable
    {
        #region Fields
        [Serialized("cats")]
        protected BoolCatTypeList _cats;

        [Serialized("clauses")]
        protected Term _clauses;

        [Serialized("name")]
        protected string _name;

        [Serialized("op")]
        protected Operator _op;
        #endregion

        #region Properties
        public BoolCatTypeList CatTypeSelection
        {
            get { return _cats; }
            set { _cats = value; }
        }

        public Term Clauses
        {
            get { return _clauses; }
            set { _clauses = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Operator Operator
        {
            get { return _op; }
            set { _op = value; }
        }

        public IEnumerable<CategoryType> SelectedCategoryTypes
        {
            get
            {
                // EmptyIfNull covers a list set to null through CatTypeSelection.
                return _cats.EmptyIfNull().Where(ctb => ctb.Checked).Select(ctb => ctb.Cattype);
            }
        }
        #endregion

        #region Constructors
        public QueryFilter()
        {
            _cats = new BoolCatTypeList();
            _clauses = new Term();
            _name = "";
        }

        public QueryFilter(bool load, bool allSelected = true) : this()
        {
            // With load false the list stays empty; allSelected sets the checked state of every
            // loaded entry.
            if (load)
                _cats.Load(allSelected);
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            return _name;
        }
        #endregion

        #region ICloneable Members
        public object Clone()
        {
            // The entries and the clause tree are cloned, so editing the copy leaves the original
            // untouched.
            QueryFilter copy = new QueryFilter();
            copy.Name = _name;
            copy._cats = new BoolCatTypeList();
            foreach (BoolCatTypeEntry item in _cats)
            {
                copy._cats.Add((BoolCatTypeEntry)item.Clone());
            }
            copy._clauses = _clauses.Clone() as Term;
            copy._op = _op;
            return copy;
        }
        #endregion

        #region IEquatable<QueryFilter> Members
        public bool Equals(QueryFilter other)
        {
            // Compares the checked types, the clauses and the operator; Name is ignored, so
            // filters with different names can be equal.
            if (other != null && SelectedCategoryTypes.ContentEquals(other.SelectedCategoryTypes) && Clauses.Equals(other.Clauses))
                return Operator.Equals(other.Operator);

            return false;
        }
        #endregion

        #region Custom Serialization
        public void BeforeSerialize()
        {
        }

        public void AfterSerialize()
        {
        }

        public void BeforeDeserialize()
        {
        }

        public void AfterDeserialize()
        {
            BoolCatTypeList all = new BoolCatTypeList();
            all.Load(true);
            // Example: a saved list holding one type X unchecked ends up with X still unchecked
            // and every other assignable type added as checked.
            _cats.AddRange(all.WhereNot(cat => _cats.Any(c => c.Cattype == cat.Cattype)));
        }

        public bool ShouldSerialize(string fieldName)
        {
            return true;
        }
        #endregion
    }
}
