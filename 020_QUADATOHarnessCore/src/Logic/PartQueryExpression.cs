/*
 * Builds an AND/OR query over part properties from a QueryFilter. It keeps one term of part-type
 * clauses (the category part) apart from the other terms (the property part). Both parts are
 * derived from the stored terms on first access and then cached. Terms built here use the operator
 * opposite to the expression's own operator, which satisfies the NormalFormExpression check in
 * Add.
 */
using System;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using CategoryType = QUADATO.Harness.Core.LibEntities.CategoryType;

namespace QUADATO.Harness.Core.Logic
{
    public class PartQueryExpression : NormalFormExpression, ICloneable
    {
        private Term _categoryTerm;
        private Expression _propertyTerm;

        /// <summary>
        /// Vytvoří čistý expression
        /// </summary>
        public PartQueryExpression() : base(Operator.AND) { }
        public PartQueryExpression(Operator op) : base(op) { }
        public PartQueryExpression(Operator op, params Term[] terms) : base(op, terms) { }

        /// <summary>
        /// Vytvoří nový <see cref="PartQueryExpression"/> na základě <see cref="QueryFilter"/>
        /// </summary>
        /// <param name="filter">Filtr, ze kterého se konstruuje</param>
        /// <returns>Vytvořený <see cref="PartQueryExpression"/></returns>
        public static PartQueryExpression FromQueryFilter(QueryFilter filter)
        {
            var expr = new PartQueryExpression(filter.Operator);
            // With filter operator AND, checked categories A and B, clauses c1 and c2 in group 1,
            // and an ungrouped c3, the result is (A OR B) AND (c1 OR c2) AND (c3).
            var term = new Term(filter.Operator.ToOpposite());

            //Klauzule z vybraných typů kategorií
            filter.CatTypeSelection.Where(cat => cat.Checked).Select(cat => GetClause(cat.Cattype)).ForEach(term.Add);

            // If no category is checked, no empty category term is added.
            if (term.Any())
                expr.Add(term);

            //klauzule v terminech
            filter.Clauses.Where(cl => cl.Group != null).GroupBy(cl => cl.Group?.GroupId).ForEach(group => expr.Add(new Term(filter.Operator.ToOpposite(), group.ToArray())));

            //ostatní klauzule
            filter.Clauses.Where(cl => cl.Group == null).Select(cl => new Term(filter.Operator.ToOpposite(), cl)).ForEach(expr.Add);

            return expr;
        }

        public bool ContainsCategory(CategoryType categoryType)
        {
            if (categoryType.GetType().IsEnum)
            {
                var value = new ValueHolder();
                value = value.SetUpEnum(categoryType, "Library");
                // The result is false when there is no category term. Otherwise each category
                // clause's value is compared with == against the value built from categoryType.
                return CategoryPart != null && CategoryPart.Iterator.Any(p => (p.Property.ValueHolder == value));
            }

            return false;
        }

        public static PartQueryExpression FromCatType(CategoryType categoryType)
        {
            var filter = new PartQueryExpression();

            // This gives an AND expression that holds one OR term with a single part-type clause.
            filter.Add(new Term(Operator.OR, GetClause(categoryType)));
            return filter;
        }

        private static readonly PropDef TypePropDef = PropDefArray.Instance[FLEX_PROPERTY.PART_TYPE];

        private static Clause GetClause(CategoryType type)
        {
            return new Clause(new Property(TypePropDef, true).Set(type), Comparation.C_EQUAL_CASESENSITIVE);
        }

        /// <summary>
        /// The value is computed on first access and kept, so later Add, Remove or Clear calls do
        /// not refresh it. A null result is not cached, so the lookup runs again on the next
        /// access.
        /// </summary>
        public Term CategoryPart => _categoryTerm ?? (_categoryTerm = GetCategoryTerm());

        /// <summary>
        /// Holds every term except the stored term the category term was cloned from, and is cached like
        /// CategoryPart.
        /// </summary>
        public Expression PropertyPart => _propertyTerm ?? (_propertyTerm = new Expression(Operator) { this.Except(new[] { FindCategoryTerm() }).ToArray() });

        private Term FindCategoryTerm()
        {
            // An empty term matches, because All holds for no clauses. Each clause must have a
            // non-null Property, or the lookup throws.
            return this.FirstOrDefault(t => t.Operator == Operator.ToOpposite() && t.All(cl => cl.Property.PropDef == FLEX_PROPERTY.PART_TYPE));
        }

        /// <summary>
        /// Vrací term s kategorií
        /// </summary>
        private Term GetCategoryTerm()
        {
            // The term is cloned so that forcing the operator to OR does not change the stored
            // term.
            var retVal = FindCategoryTerm()?.Clone() as Term;
            if (retVal != null) retVal.Operator = Operator.OR;
            return retVal;
        }

        public object Clone()
        {
            var retVal = new PartQueryExpression(Operator);
            // Each term is deep-cloned and added through the checked Add. The cached category and
            // property parts are not copied; the clone builds them again when they are first read.
            this.Select(t => (Term)t.Clone()).ForEach(retVal.Add);

            return retVal;
        }

        /// <summary>
        /// Opraví prázdné category tím, že doplní klauzuli s typem none
        /// </summary>
        public void CorrectEmptyCategories()
        {
            // This applies when no category term exists or it has no clauses. The added OR term
            // passes the Add check only when this expression's operator is AND. A CategoryPart
            // cached before this call keeps its old value.
            if (!(CategoryPart.EmptyIfNull()).Any())
            {
                Add(new Term(Operator.OR, new Clause(FLEX_PROPERTY.PART_TYPE, Comparation.C_EQUAL, new ValueHolder().SetUpEnum(CategoryType.None, "Library"))));
            }
        }
    }
}
