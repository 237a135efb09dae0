/*
 * Replaces a QueryFilter's clauses with one OR term in the exclude clause group. The term matches
 * cable parts or any part name other than the given entity's part number.
 */
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Library.Extensions
{
    public static class QueryFilterExtension
    {
        public static void ExcludeEntity(this QueryFilter qf, LibEntity excludedEntity)
        {
            // A null entity or an accessory list leaves the filter untouched, including any
            // existing clauses.
            if (excludedEntity == null || excludedEntity.CategoryType == CategoryType.AccessoryList)
                return;

            ClauseGroup cg = ClauseGroup.ExcludeGroup;
            Term excludeEntityTerm = new Term(Operator.OR);

            excludeEntityTerm.Add(new Clause(FLEX_PROPERTY.PART_TYPE, Comparation.C_EQUAL,
                new ValueHolder((int) CategoryType.Cable, ((int) CategoryType.Cable).ToString()), cg));
            excludeEntityTerm.Add(new Clause(FLEX_PROPERTY.PART_NAME, Comparation.C_UNEQUAL,
                new ValueHolder(excludedEntity.PartNumber), cg));

            // This assignment overwrites clauses set earlier rather than adding to them.
            qf.Clauses = excludeEntityTerm;
        }
    }
}
