using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Library
{
    /// <summary>
    /// Provider of parts
    /// </summary>
    public static class LibraryProviderExtensions
    {
        /// <summary>
        /// Gets range of part-ids for all revisions for given version part_id
        /// </summary>
        /// <param name="version">versions id</param>
        /// <returns>range of all fallback revisions</returns>
        public static (int first, int last) GetFullRevisionRange(int version)
        {
            IPropGenerator gen = PropGeneratorManager.Instance.GetGenerator(
                PropDefArray.Instance[FLEX_PROPERTY.VERSION]);

            // Both bounds are derived from the version property's generator. The result covers the
            // range from the given version up to the next user-facing version.
            int minVal = (int)gen.GetUserNumVal(version);
            int maxVal = (int)gen.GetNextUserNumVal(version);
            return (minVal, maxVal);
        }

        /// <summary>
        /// Starts import session
        /// 
        /// Useful when doing many small operations
        /// </summary>
        /// <param name="provider">provider to operate on</param>
        public static void BeginLargeUpdate(this ILibraryProvider provider)
        {
            (provider as IBatchEditable)?.BeginEdit();
        }

        /// <summary>
        /// Commits import session
        /// </summary>
        public static void EndLargeUpdate(this ILibraryProvider provider)
        {
            (provider as IBatchEditable)?.EndEdit();
        }

        /// <summary>
        /// Removes old versions and compresses the file
        /// </summary>
        public static void RepairAndCompress(this ILibraryProvider provider)
        {
            (provider as ILibraryCompressable)?.RepairAndCompress();
        }

        /// <summary>
        /// Gets all categories in library
        /// </summary>
        /// <param name="provider">part provider</param>
        /// <returns>all categories</returns>
        public static IEnumerable<Category> GetCategories(this ILibraryProviderRead provider, params CategoryType[] types)
        {
            var list = new CategoryList();
            provider.GetCategories(list, types);

            // Only the categories are returned. The keys of the category list are dropped.
            return list.Select(kv => kv.Value);
        }

        /// <summary>
        /// Gets part from library in given version
        /// </summary>
        /// <param name="provider">part provider</param>
        /// <returns>given part</returns>
        public static GenericPart GetPart(this ILibraryProviderRead provider, string guid, int version)
        {
            return provider.GetPart(new GUIDVer(guid, version));
        }

        /// <summary>
        /// Gets all parts in given category
        /// </summary>
        /// <param name="provider">part provider</param>
        /// <param name="category">category to return parts in</param>
        /// <returns>all parts in given category</returns>
        public static IEnumerable<GenericPart> GetParts(this ILibraryProviderRead provider, Category category)
        {
            var dict = new GenericPartDict();
            if (!provider.GetParts(category, dict))
            {
                // A failed read is reported as an empty sequence rather than null.
                return Enumerable.Empty<GenericPart>();
            }

            return dict.Values;
        }

        /// <summary>
        /// Gets all variant parts of given part
        /// </summary>
        /// <param name="provider">part provider</param>
        /// <param name="originalPart">original non variant part</param>
        /// <returns>list of variants</returns>
        public static List<GenericPart> GetVariants(this ILibraryProviderRead provider, GenericPart originalPart)
        {
            List<GenericPart> parts = provider.GetPartsByName(originalPart.Name, originalPart.Category);
            return GetVariants(originalPart, parts, true);
        }

        /// <summary>
        /// Gets all variant parts of given part.
        /// </summary>
        /// <param name="originalPart">original non variant part</param>
        /// <param name="allParts"></param>
        /// <param name="allPartsHaveSameName">Set if allParts are already limited to partName</param>
        /// <returns>list of variants</returns>
        /// <remarks>The parts with the same guid and version as `originalPart` are removed from the list.</remarks>
        public static List<GenericPart> GetVariants(this GenericPart originalPart, IEnumerable<GenericPart> allParts, bool allPartsHaveSameName = false)
        {
            PartVersion originalPartVersion = PartVersion.FromInt(originalPart.Version);
            // When allPartsHaveSameName is true, the list is copied without filtering. The name
            // check inside RemoveAll still runs.
            var ret = allPartsHaveSameName ? allParts.ToList() : allParts.Where(part => part.Name == originalPart.Name).ToList();
            ret.RemoveAll(part =>
            {
                if (part.Name != originalPart.Name)
                {
                    return true;
                }
                if (part.GuidVer == originalPart.GuidVer)
                {
                    return true;
                }
                // A part with the same variant name is not counted as a separate variant.
                if (part.Variant == originalPart.Variant) // variants are must be different
                {
                    return true;
                }
                PartVersion partVersion = PartVersion.FromInt(part.Version);
                // Only parts that share the major and minor version with the original count as
                // variants. The build number may differ.
                return originalPartVersion.Major != partVersion.Major || originalPartVersion.Minor != partVersion.Minor;
            });
            return ret;
        }

        private static void SetSingleVariantIsVariantAndIncreaseVersion(
            this ILibraryProvider provider,
            GenericPart originalPart,
            bool value,
            ref List<GenericPart> variants)
        {
            if (variants == null)
            {
                variants = provider.GetVariants(originalPart);
            }

            // if single part without variant
            if (variants.Count == 1)
            {
                GenericPart part = variants[0];
                SetPartIsVariantAndIncreaseVersion(provider, part, value);
            }
        }

        private static void SetPartIsVariantAndIncreaseVersion(this ILibraryProvider provider, GenericPart part, bool value)
        {
            if (part != null && part.IsVariant != value)
            {
                // The build number is raised so the flag change is saved under a new version. The
                // version is updated in the provider before the part itself is updated.
                part.IsVariant = value;
                int version = Utils.Utils.IncrementBuildVersion(part.Version);
                provider.UpdatePartVersion(part.GuidVer, version);
                part.Version = version;
                provider.UpdatePart(part, null);
            }
        }

        /// <summary>
        /// Removes the part, updates it's IsVariant field if variant's changes are needed
        /// </summary>
        /// <param name="provider">provider to remove from</param>
        /// <param name="genericPart">part to remove</param>
        public static void RemovePartWithVariantCheck(this ILibraryProvider provider, GenericPart genericPart)
        {
            // if variant will be removed we must update the last remaining variant if it exists
            if (genericPart.IsVariant)
            {
                // The variants list is built from the library before the removal, so the part
                // being removed is not in it. It has the same guid and version and is filtered
                // out.
                List<GenericPart> variants = null;
                provider.SetSingleVariantIsVariantAndIncreaseVersion(genericPart, false, ref variants);
            }

            provider.RemovePart(genericPart, true);
        }

        /// <summary>
        /// Registers the part, updates it's IsVariant field if variant's changes are needed
        /// </summary>
        /// <param name="provider">provider to register with</param>
        /// <param name="genericPart">part to register with</param>
        public static void RegisterPartWithVariantCheck(this ILibraryProvider provider, GenericPart genericPart)
        {
            List<GenericPart> variants = null;
            // This runs before registration, so the lookup counts only variants that already
            // exist.
            provider.SetPartIsVariant(genericPart, ref variants);

            if (genericPart.IsVariant) // but another variant may exist and must be updated and may be first or last
            {
                // This reuses the list loaded above. If there is exactly one existing variant, it
                // becomes a variant too.
                provider.SetSingleVariantIsVariantAndIncreaseVersion(genericPart, true, ref variants);
            }

            // Registration comes last, so the variant lookups above do not see the new part.
            provider.RegisterPart(genericPart);
        }

        /// <summary>
        /// Gets parts by partName
        /// </summary>
        /// <param name="provider">provider to search in</param>
        /// <param name="partName">partname to search for</param>
        /// <param name="category">category to confine the search</param>
        /// <returns>List of GenericParts</returns>
        public static List<GenericPart> GetPartsByName(this ILibraryProviderRead provider, string partName, Category category = null)
        {
            // The name is matched with plain equality, which is case-insensitive for SQL
            // comparisons as well.
            return provider.GetPartsByProperty(FLEX_PROPERTY.PART_NAME, new ValueHolder(partName), Comparation.C_EQUAL, category);
        }

        /// <summary>
        /// Gets parts by property of custom flex PropDef, only equal operator is supported for now
        /// </summary>
        /// <param name="provider">provider to search in</param>
        /// <param name="flexProperty">flex prop definition</param>
        /// <param name="valueHolder">value of props def to search for</param>
        /// <param name="comparation">comparator</param>
        /// <param name="category">category to confine the search</param>
        /// <returns>List of GenericParts</returns>
        public static List<GenericPart> GetPartsByProperty(this ILibraryProviderRead provider,
            FLEX_PROPERTY flexProperty,
            ValueHolder valueHolder,
            Comparation comparation = Comparation.C_EQUAL,
            Category category = null)
        {
            var clause = new Clause(PropDefArray.Instance[flexProperty], comparation, valueHolder);
            var clauses = new List<Clause> { clause };

            return provider.GetPartsByQuery(clauses, category);
        }

        /// <summary>
        /// Gets parts by set of clauses
        /// </summary>
        /// <param name="provider">provider to search in</param>
        /// <param name="clauses">list of clauses to filter out the results</param>
        /// <param name="category">category to confine the search</param>
        /// <returns>List of GenericParts</returns>
        public static List<GenericPart> GetPartsByQuery(this ILibraryProviderRead provider, List<Clause> clauses, Category category = null)
        {
            var categoryList = new CategoryList();

            var filter = new QueryFilter(true, true);
            filter.Clauses.Add(clauses.ToArray());
            // With my logic, we populate CatTypeSelection in a query from scratch (so we need to clear it first)
            // This behaviour is matched in old implementation using codeBlobs
            if (category != null)
            {
                // The category selection is replaced by this category's type alone, not added to
                // the defaults.
                filter.CatTypeSelection.Clear();
                filter.CatTypeSelection.Add(new BoolCatTypeEntry(category.Type, true));
            }

            int handle = provider.Queries.BeginQuery(filter, categoryList);

            var genericPartDict = new GenericPartDict();

            provider.Queries.QueryParts(handle, null, genericPartDict);
            // EndQuery is not reached if QueryParts throws, so the handle would then stay open.
            provider.Queries.EndQuery(handle);

            return genericPartDict.Select(kv => kv.Value).ToList();
        }

        /// <summary>
        /// Sets PartIsVariant for part, if potentialy passed variants list is populated
        /// </summary>
        /// <param name="provider">provider to search in</param>
        /// <param name="genericPart">part to set variant flag</param>
        /// <param name="variants">list of variants, when not populated, get's populated</param>
        public static void SetPartIsVariant(this ILibraryProvider provider, GenericPart genericPart, ref List<GenericPart> variants)
        {
            if (variants == null)
            {
                variants = provider.GetVariants(genericPart);
            }

            // A part counts as a variant when at least one other part with the same name and
            // major.minor version exists.
            genericPart.IsVariant = variants.Count >= 1;
        }

        /// <summary>
        /// Gets parts storage of provider, seems like this will be removed soon
        /// </summary>
        /// <param name="provider">provider to search in</param>
        /// <returns>Storage</returns>
        public static IStorage GetStorageReadWrite(this ILibraryProvider provider)
        {
            return provider.StorageRead as IStorage;
        }

        /// <summary>
        /// Transforms generic part into base class LibEntity
        /// </summary>
        /// <param name="part">generic part, if null, method will return null</param>
        /// <returns>resulting LibEntity</returns>
        public static LibEntity ToLibEntity(this GenericPart part)
        {
            if (part == null)
            {
                return null;
            }

            return LibEntityFactory.CreateInstance(part);
        }

        /// <summary>
        /// Generates unique key for part with Name, the same VA and VB as specified
        /// </summary>
        /// <param name="part">part</param>
        /// <returns>The groupId</returns>
        public static string ComposeGroupId(this GenericPart part)
        {
            // An empty string is returned when the part, its name or its variant is null.
            if (part?.Name == null || part.Variant == null)
            {
                return string.Empty;
            }

            var version = PartVersion.FromInt(part.Version);
            // Example: a part "P" with version major 2 and minor 3 gives "P_2.3". The build number
            // is left out, so all builds of a version share one group.
            return $"{part.Name}_{version.Major}.{version.Minor}";
        }
    }
}
