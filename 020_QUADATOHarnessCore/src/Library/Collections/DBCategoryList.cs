using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using System.Linq;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Core.Library.Collections
{
    /// <summary>
    /// A category list that fills itself from the current library provider in three ways: by a
    /// single category type, by all part category types, or by merging the categories linked to one
    /// part. DataChanged is raised only when the provider reports success and, for a merge, only
    /// when something new was added.
    /// </summary>
    public class DBCategoryList : CategoryList
    {
        /// <summary>
        /// Loads the specified categories into the list.
        /// </summary>
        /// <param name="type">Category type to be loaded.</param>
        public void LoadCategories(CategoryType type)
        {
            this.Clear();
            // A null provider counts as failure through the ?? false, so the list stays empty and
            // no event is raised.
            if (LibrarySystem.Provider?.GetCategories(this, type) ?? false)
                OnDataChange();
        }

        public void LoadCategories()
        {
            this.Clear();
            // Collects every category type except the ones IsNonpartCategoryType flags.
            var cats = CategoryTypeExtension.GetTypes
              (
                (ct) => !ct.IsNonpartCategoryType()
              ).ToArray();

            if (LibrarySystem.Provider?.GetCategories(this, cats) ?? false)
                OnDataChange();
        }

        public void LoadCategories(PartNameGuidVerCat partInfo)
        {
            // Fetches into a separate list so existing entries survive; this merges rather than
            // replaces.
            var cats = new CategoryList();
            if (LibrarySystem.Provider?.GetCategories(cats, partInfo) ?? false)
            {
                bool dataChanged = false;
                foreach (var cat in cats)
                {
                    if (!this.ContainsKey(cat.Key))
                    {
                        // The key is checked first, so base.Add never hits a duplicate key.
                        base.Add(cat.Key, cat.Value);
                        dataChanged = true;
                    }
                }

                if (dataChanged)
                    OnDataChange();
            }
        }
    }
}
