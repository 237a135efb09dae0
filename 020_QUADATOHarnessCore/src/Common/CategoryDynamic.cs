/*
 * CategoryDynamic defines a category by a part query instead of a fixed type. Its type starts as
 * None and is filled in from the query when the query holds exactly one part-type clause.
 * Subcategories copy the parent's query, add one more OR term and append a level to the path.
 * Equality and hashing also compare the query, and a tooltip is carried along with clones.
 */
using System;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Common
{
    [Serializable]
    [SerializedClass("catDyn")]
    public class CategoryDynamic : Category
    {
        /// <summary>
        /// The public constructors always set a query, defaulting to an empty AND expression; the
        /// protected parameterless one and the setter can leave it null.
        /// </summary>
        [Serialized("expr")] protected PartQueryExpression _partQuery;
        [Serialized("tooltip")] protected string _tooltip;

        /// <summary>
        /// Leaves the query null, and through the base constructor the type is Part, not None.
        /// </summary>
        protected CategoryDynamic()
        {
        }

        /// <summary>
        /// The path is the translated plural name of the type and the query comes from FromCatType;
        /// the stored type is None until the Type getter derives it.
        /// </summary>
        public CategoryDynamic(CategoryType categoryType)
            : this(CategoryTypeHelper.GetTranslatedPlural(categoryType), PartQueryExpression.FromCatType(categoryType))
        {
        }

        public CategoryDynamic(string path, PartQueryExpression partQuery = null) : base(path, CategoryType.None)
        {
            _partQuery = partQuery ?? new PartQueryExpression(Operator.AND);
        }

        public PartQueryExpression PartQuery
        {
            get => _partQuery;
            set => _partQuery = value;
        }

        /// <summary>
        /// While the stored type is None, this getter searches every clause of every term for the
        /// part-type property. When exactly one is found, its numeric value is cast to CategoryType
        /// and stored, so later reads skip the search. With none or several, the type stays None
        /// and the search runs again on each read.
        /// </summary>
        public override CategoryType Type
        {
            get
            {
                if (base.Type == CategoryType.None)
                {
                    var clauses = PartQuery.SelectMany(term => term)
                        .Where(clause => clause.Property.PropDef == FLEX_PROPERTY.PART_TYPE).ToArray();

                    if (clauses.Length == 1)
                        base.Type = (CategoryType) (int) clauses[0].Property.ValueHolder.NumVal;
                }

                return base.Type;
            }
            set { base.Type = value; }
        }

        public override string Tooltip
        {
            get => _tooltip;
            protected set => _tooltip = value;
        }

        /// <summary>
        /// Without a parent, the query starts as a fresh AND expression and the path is empty, so
        /// BuildPath returns subname alone. With a parent, the parent's query is cloned so it stays
        /// unchanged, and the path extends the parent's: "Parts" plus "Red" gives Parts\Red.
        /// </summary>
        internal static CategoryDynamic CreateSubCategory(CategoryDynamic parent, string subname, Clause clause, string tooltip = null)
        {
            var partQuery = new PartQueryExpression(Operator.AND);
            var path = string.Empty;

            if (parent != null)
            {
                partQuery = (PartQueryExpression)parent.PartQuery.Clone();
                path = parent.Path;
            }
            
            partQuery.Add(new Term(Operator.OR, clause));

            return new CategoryDynamic(Category.BuildPath(path, subname), partQuery){Tooltip = tooltip};
        }

        /// <summary>
        /// The query is deep-copied through its own Clone. The type is not passed on, so the clone
        /// starts at None and derives its type again from the query.
        /// </summary>
        public override Category Clone()
        {
            return new CategoryDynamic(_path, (PartQueryExpression)_partQuery.Clone()){Tooltip = _tooltip};
        }

        public override int GetHashCode()
        {
            // The query's hash is mixed into the base hash of path and type; a null query counts
            // as 0.
            return base.GetHashCode() * 397 ^ (_partQuery != null ? _partQuery.GetHashCode() : 0);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact same runtime type, so a subclass instance or a plain Category is
            // never equal here.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((CategoryDynamic) obj);
        }

        protected bool Equals(CategoryDynamic other)
        {
            // The static object.Equals handles a null query on either side before calling the
            // query's own Equals.
            return base.Equals(other) && Equals(_partQuery, other._partQuery);
        }

        public static bool operator ==(CategoryDynamic left, CategoryDynamic right)
        {
            // Routes through object.Equals, which handles references and nulls before calling the
            // virtual Equals above.
            return Equals(left, right);
        }

        public static bool operator !=(CategoryDynamic left, CategoryDynamic right)
        {
            return !Equals(left, right);
        }

    }
}
