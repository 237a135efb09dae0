/*
 * Builds a dynamic category tree from parts by splitting them level by level on property values,
 * and filters parts by a category's query. GetCategoryTree drives the work: at each tree level,
 * SplitCategory turns the distinct values of that level's property into subcategories with an
 * equality clause. FilterParts then gives each subcategory the parts matching its clause. Category
 * names and tooltips come from each value's string form, with bracketed localized text used for
 * empty values.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Core.Library
{
    /// <summary>
    /// Helper methods for dynamic CategoryTree
    /// </summary>
    public static class Categories
    {
        public static IEnumerable<CategoryDynamic> GetCategoryTree(IEnumerable<GenericPart> parts,
            IEnumerable<PropDef> treeLevels, CategoryDynamic parentCat = null)
        {
            // Without a parent, a nameless root stands in so the first level has something to
            // split, and the level loop never yields it. With no tree levels at all, the final
            // loop yields just this root.
            var fakeRoot = parentCat ?? new CategoryDynamic(string.Empty, null);
            var parentDict = new Dictionary<CategoryDynamic, List<GenericPart>>()
            {
                { fakeRoot, parts.EmptyIfNull().ToList()}
            };
            // Stops a category being yielded twice, e.g. when SplitCategory hands the parent back
            // unchanged because the level had only one empty value.
            var yielded = new HashSet<CategoryDynamic>();

            foreach (var level in treeLevels)
            {
                var childDict = new Dictionary<CategoryDynamic, List<GenericPart>>();
                foreach (var parentKvP in parentDict)
                {
                    // Parents with no parts get no children and are not yielded.
                    if (!parentKvP.Value.IsNullOrEmpty())
                    {
                        if (parentKvP.Key != fakeRoot && yielded.Add(parentKvP.Key)) //add to category list
                            yield return parentKvP.Key;

                        var childCats = SplitCategory(parentKvP.Key, parentKvP.Value, level);
                        foreach (var childCat in childCats)
                            childDict.Add(childCat, parentKvP.Value.FilterParts(childCat).ToList());
                    }
                }
                // Example with levels part type then manufacturer: the first pass splits the root
                // per part type, the second yields each part type and splits it per manufacturer,
                // and the final loop yields the manufacturer categories.
                parentDict = childDict;
            }

            //add last childList to category list
            foreach(var childKvP in parentDict.Keys)
                if (yielded.Add(childKvP))
                    yield return childKvP;
        }

        public static IEnumerable<CategoryDynamic> SplitCategory(CategoryDynamic parentCategory, IEnumerable<GenericPart> parts, PropDef propDef)
        {
            // Distinct values of this level's property across all parts; with none, the parent
            // gets no children and its branch ends.
            var props = parts.SelectMany(part => part.QueryProperties).Where(partProp => propDef == partProp.PropDef).Distinct().ToArray();

            // if there is only 1 value and is empty - don't split categories
            return (props.Length == 1 && HasEmptyStrval(props[0])) ? parentCategory.Enumerate() : SplitCategory(parentCategory, props);
        }

        public static IEnumerable<CategoryDynamic> SplitCategory(CategoryDynamic parentCategory, IEnumerable<Property> values)
        {
            return values.Select(val =>
                parentCategory.CreateSubCategory(GetCategoryName(val),
                    new Clause(val, Comparation.C_EQUAL, null))).ToArray();
        }

        public static bool HasEmptyStrval(this Property prop)
        {
            return prop == null || prop.ValueHolder == null || prop.ValueHolder.StrVal.IsNullOrWhiteSpace();
        }

        public static string GetCategoryName(Property propVal)
        {
            return HasEmptyStrval(propVal) ? GetEmptyCategoryName() : propVal.ValueHolder.StrVal;
        }

        private static string GetEmptyCategoryName()
        {
            return "[{0}]".FormatMe(Singleton<LRS>.Instance["None", "NotSet"]);
        }

        public static string GetCategoryTooltip(Property propVal, CategoryType catType = CategoryType.None)
        {
            var flexProp = propVal.PropDef.GetFlexProperty();
            // The flex-property name is used only when the definition maps to one (non-negative
            // id) and a category type is given.
            var pdName = (flexProp >= 0 && catType != CategoryType.None)
                ? LibEntityFactory.GetLocalizedPropertyName(flexProp, catType)
                : propVal.PropDef.GetLocalizedName();
            var value = HasEmptyStrval(propVal) ? GetEmptyCategoryName() : propVal.ValueHolder.StrVal;

            return "{0}: {1}".FormatMe(pdName, value);
        }

        public static IEnumerable<GenericPart> FilterParts(this IEnumerable<GenericPart> parts, CategoryDynamic cat)
        {
            // A null category, or one without a query, leaves the parts unfiltered.
            return cat == null || cat.PartQuery == null ? parts : parts.FilterParts(cat.PartQuery);

        }

        /// <summary>
        /// Filters PartList so it contains only parts that match expression Query
        /// </summary>
        public static IEnumerable<GenericPart> FilterParts(this IEnumerable<GenericPart> parts, ILogicalExpression<IEnumerable<Property>> query)
        {
            return parts.Where(p => query.Evaluate(p.QueryProperties));
        }
    }
}
