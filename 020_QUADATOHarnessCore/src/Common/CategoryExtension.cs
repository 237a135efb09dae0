/*
 * Fluent helpers that change a category's path, type or part query, working on a clone unless
 * clone is false. A further helper creates a dynamic subcategory and picks the category type used
 * for its tooltip.
 */
using System;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Common
{
    public static class CategoryExtension
    {
        public static Category WithPath(this Category c, string path, bool clone = true)
        {
            if (clone)
            {
                c = c.Clone();
            }

            c.Path = path;
            return c;
        }

        public static Category WithType(this Category c, CategoryType type, bool clone = true)
        {
            if (clone)
            {
                c = c.Clone();
            }

            c.Type = type;
            return c;
        }

        /// <summary>
        /// For a category that is not a CategoryDynamic, the query is ignored and the (possibly
        /// cloned) category is returned unchanged.
        /// </summary>
        public static Category WithPartQuery(this Category c, PartQueryExpression partQuery, bool clone = true)
        {
            if (clone)
            {
                c = c.Clone();
            }

            if (c is CategoryDynamic d)
            {
                d.PartQuery = partQuery;
            }

            return c;
        }

        public static CategoryDynamic CreateSubCategory(this CategoryDynamic parent, string subname, Clause clause)
        {
            // The tooltip type is the parent's derived type, or None without a parent. A clause on
            // the part-type property replaces it with the clause's own value.
            var catType = parent?.Type ?? CategoryType.None;

            if (clause.Property.PropDef == FLEX_PROPERTY.PART_TYPE)
            {
                catType = (CategoryType)(int) clause.Property.ValueHolder.NumVal;
            }

            return CategoryDynamic.CreateSubCategory(parent, subname, clause, Categories.GetCategoryTooltip(clause.Property, catType));
        }
    }
}
