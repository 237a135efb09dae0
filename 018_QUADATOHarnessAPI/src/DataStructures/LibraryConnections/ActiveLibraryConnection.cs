using QUADATO.Harness.API.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.Appearance;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.Props;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;

namespace QUADATO.Harness.API.DataStructures.LibraryConnections
{
    /// <summary>
    /// Provides access to a library connection.
    /// </summary>
    public class ActiveLibraryConnection
    {
        /// <summary>
        /// Replaced by UpdateConnection when the active library changes, so the reference is not
        /// readonly while the parts factory stays fixed for the lifetime of this object.
        /// </summary>
        internal ILibraryProviderRead _libraryProvider;
        internal readonly LibraryPartsFactory _partsFactory;

        internal ActiveLibraryConnection(BaseLibraryConnection activeConnection, ILibraryProviderRead libraryProvider)
        {
            _partsFactory = new LibraryPartsFactory();
            // Shares the assignment path with later reconnects so the connection and provider are
            // always set together.
            UpdateConnection(activeConnection, libraryProvider);
        }

        internal void UpdateConnection(BaseLibraryConnection activeConnection, ILibraryProviderRead libraryProvider)
        {
            Connection = activeConnection;
            _libraryProvider = libraryProvider;
        }

        /// <summary>
        /// Gets the information about the library connection.
        /// </summary>
        public BaseLibraryConnection Connection { get; private set; }

        /// <summary>
        /// Gets information about all partses in the library.
        /// </summary>
        /// <returns>The information about all library parts.</returns>
        public IEnumerable<BaseLibraryPart> GetAllLibraryPartsInfo()
        {
            // The query is built from every library part category, cast to the API part type, so
            // no category is left out of the result.
            return GetLibraryPartsInfo(CategoryTypeExtension.GetAllLibraryPartCategoryTypes().Select(c => c.ToApiPartType()));
        }

        /// <summary>
        /// Gets information about the parts of the specified type in the library.
        /// </summary>
        /// <param name="partTypes">The part types in the library. 
        /// Cannot be null.</param>
        /// <returns>List of the information about library parts of the specified type.</returns>
        public IEnumerable<BaseLibraryPart> GetLibraryPartsByType(IEnumerable<ApiPartType> partTypes)
        {
            return GetLibraryPartsInfo(partTypes);
        }

        /// <summary>
        /// Gets information about the part of the specified part number in the library.
        /// </summary>
        /// <param name="partNumber">The part number in the library. 
        /// Cannot be null.</param>
        /// <param name="version">The specific version in the library. If not specified, the highest version for the part is taken.</param>
        /// <param name="ignoreRevision">True to ignore the version's revision.</param>
        /// <param name="variant">The specific variant in the library.</param>
        /// <returns>List of the information about the library part with the specified part number.</returns>
        /// <exception cref="ArgumentException">Thrown when <paramref name="variant"/> exceeds the maximum length.</exception>
        /// <exception cref="ArgumentException">Thrown when <paramref name="version"/> is invalid.</exception>
        public IEnumerable<BaseLibraryPart> GetLibraryPartsByPartNumber(string partNumber, PartVersion version = null, bool ignoreRevision = true, string variant = null)
        {
            // Every failure, including the argument checks below, passes through the exception
            // resolver before it reaches the caller.
            try
            {
                // A variant longer than three characters is rejected before any query runs.
                if (variant != null && variant.Length > 3)
                {
                    throw new ArgumentException($"{nameof(variant)} must consist of max {3} characters.");
                }

                if (version != null && !version.IsValid())
                {
                    throw new ArgumentException("Invalid version number.");
                }

                // Only major and minor go into the query filter; the revision is compared
                // separately below when ignoreRevision is false.
                string filterByVersion = version?.MajorMinorToString();
                // A null result from the name lookup becomes an empty array so the length checks
                // below need no null handling.
                var parts = GetLibraryPartsByName(partNumber, filterByVersion, variant)?.ToArray() ?? new BaseLibraryPart[0];

                // An exact revision match only makes sense for a single part, so more than one hit
                // is treated as an internal error rather than a filtering choice.
                if (!ignoreRevision && version != null)
                {
                    if(parts.Length > 1)
                    {
                        throw new InternalErrorException("Found more than 1 library part.");
                    }
                    // Returns nothing when the stored version integer differs from the requested
                    // one, even though major and minor already matched.
                    if (parts.Length == 0 || parts.FirstOrDefault()?.GuidVer.Version != version.ToInt())
                    {
                        return Enumerable.Empty<BaseLibraryPart>();
                    }
                }

                return parts;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets information about the part of the specified GUID and GUID version in the library.
        /// </summary>
        /// <param name="guid">The GUID in the library. 
        /// Cannot be null or empty string.</param>
        /// <param name="version">The specific version in the library. If not specified, the highest version for the part is taken.</param>
        /// <param name="ignoreRevision">True to ignore the version's revision.</param>
        /// <returns>The information about the library part with the specified GUID version.</returns>
        /// <exception cref="ArgumentException">Thrown when <paramref name="guid"/> is null or empty string.</exception>
        /// <exception cref="ArgumentException">Thrown when <paramref name="version"/> is invalid.</exception>
        public IEnumerable<BaseLibraryPart> GetLibraryPartsByGuidVer(string guid, PartVersion version = null, bool ignoreRevision = true)
        {
            if (guid.IsNullOrEmpty())
            {
                throw new ArgumentException("GUID cannot be null or empty.");
            }

            // The list is empty when no part matches, so callers never receive null.
            List<BaseLibraryPart> libraryParts = new List<BaseLibraryPart>();
            if (version != null)
            {
                if (!version.IsValid())
                {
                    throw new ArgumentException("Invalid version number.");
                }

                var part = GetLibraryPartByGuidVer(guid, version, ignoreRevision);
                if (part != null)
                {
                    libraryParts.Add(part);
                }
            }
            else
            {
                GenericPartList partList = new GenericPartList();
                // Without a version, every stored version of the GUID is returned, not only the
                // highest one.
                if (_libraryProvider.GetParts(guid, partList))
                {
                    foreach (var p in partList)
                    {
                        libraryParts.Add(_partsFactory.GetApiLibraryPart(p));
                    }
                }
            }

            return libraryParts;
        }

        /// <summary>
        /// Gets information about the library part of the specified GUID and version.
        /// </summary>
        /// <param name="guid">The GUID in the library. 
        /// Cannot be null or empty string.</param>
        /// <param name="version">The specific version in the library. If not specified, the highest version of the library part is taken.</param>
        /// <param name="ignoreRevision">True to ignore the revision checking.</param>
        /// <returns>The information about the library part with the specified GUID.</returns>
        /// <exception cref="ArgumentException">Thrown when <paramref name="guid"/> is null or empty string.</exception>
        /// <exception cref="ArgumentException">Thrown when <paramref name="version"/> is invalid.</exception>
        public BaseLibraryPart GetLibraryPartByGuidVer(string guid, PartVersion version = null, bool ignoreRevision = false)
        {
            var genericPart = GetLibraryGenericPartByGuidVer(guid, version, ignoreRevision);
            // A missing part gives null instead of an exception.
            return  genericPart != null ? _partsFactory.GetApiLibraryPart(genericPart) : null;
        }

        /// <summary>
        /// Gets all materials in the library.
        /// </summary>
        /// <returns>List of the <see cref="BaseAppearanceInfo"/> with the information about library <see cref="QUADATO.Harness.Core.Appearance.Material"/>.</returns>
        public IEnumerable<MaterialInfo> GetMaterials()
        {
            // Returns null when there is no provider; otherwise library materials are merged with
            // the predefined ones and Union drops duplicates.
            return _libraryProvider?.GetAllMaterials().Union(Core.Appearance.Material.GetPredefinedMaterials()).Select(m => new MaterialInfo(m));
        }

        /// <summary>
        /// Gets all hatches in the library.
        /// </summary>
        /// <returns>List of the <see cref="BaseAppearanceInfo"/> with the information about library <see cref="QUADATO.Harness.Core.Appearance.Pattern"/>.</returns>
        public IEnumerable<HatchInfo> GetHatches()
        {
            // Returns null when there is no provider; predefined patterns are not added.
            return _libraryProvider?.GetAllPatterns().Select(p => new HatchInfo(p));
        }

        internal GenericPart GetLibraryGenericPartByGuidVer(string guid, PartVersion version = null, bool ignoreRevision = false)
        {
            if (guid.IsNullOrEmpty())
            {
                throw new ArgumentException("GUID cannot be null or empty.");
            }

            if (version == null)
            {
                // Without a version, the highest stored version is returned and ignoreRevision has
                // no effect.
                return _libraryProvider.GetHighestVersionPart(guid);
            }
            
            if (!version.IsValid())
            {
                throw new ArgumentException("Invalid version number.");
            }

            GUIDVer guidVer = new GUIDVer(guid, version.ToInt());
            GenericPart libraryPart = _libraryProvider.GetPart(guidVer);
            // By operator precedence this reads as null, or a version mismatch while revision
            // checking is on; a mismatch is accepted when ignoreRevision is true.
            if (libraryPart == null || libraryPart.GuidVer.Version != version.ToInt() && !ignoreRevision)
            {
                return null;
            }

            return libraryPart;
        }

        internal IEnumerable<BaseLibraryPart> GetLibraryPartsByName(string partname, string version = null, string variant = null)
        {
            QueryFilter queryByPartNumberFilter = GetFilterForAllCategories();

            PropDef part_number = PropDefArray.Instance[(FLEX_PROPERTY)71];
            queryByPartNumberFilter.Clauses.Add(new Clause(part_number, Comparation.C_EQUAL, new ValueHolder(partname), null));

            // A version string that is present but invalid yields an empty result instead of an
            // unfiltered query.
            if (!AddVersionClauseToQueryFilter(version, queryByPartNumberFilter))
            {
                return Enumerable.Empty<BaseLibraryPart>();
            }

            if (variant != null)
            {
                PropDef variantDef = PropDefArray.Instance[(FLEX_PROPERTY)78];
                queryByPartNumberFilter.Clauses.Add(new Clause(variantDef, Comparation.C_EQUAL, new ValueHolder(variant), null));
            }

            return GetLibraryParts(queryByPartNumberFilter);
        }

        internal IEnumerable<BaseLibraryPart> GetLibraryPartsInfo(IEnumerable<ApiPartType> partTypes)
        {
            QueryFilter queryFilter = new QueryFilter();
            queryFilter.CatTypeSelection.AddRange(partTypes.Select(c => new BoolCatTypeEntry(c.ToCategoryType(), true)));

            return GetLibraryParts(queryFilter);
        }

        private IEnumerable<BaseLibraryPart> GetLibraryParts(QueryFilter queryFilter)
        {
            try
            {
                CategoryList categories = new CategoryList();
                GenericPartDict sortedParts = new GenericPartDict();
                // The query id ties each per-category call to this one query and must be handed
                // back through EndQuery.
                int queryId = _libraryProvider.Queries.BeginQuery(queryFilter, categories);
                foreach (Category category in categories.Values)
                {
                    _libraryProvider.Queries.QueryParts(queryId, category, sortedParts);
                }

                _libraryProvider.Queries.EndQuery(queryId);
                // The projection is lazy, so the factory runs when the caller enumerates, after
                // EndQuery.
                return sortedParts.Values.Select(p => _partsFactory.GetApiLibraryPart(p));
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        private bool AddVersionClauseToQueryFilter(string version, QueryFilter queryFilter)
        {
            // A null or empty version fails this check and adds no clause, which leaves the query
            // unfiltered by version.
            bool isValidVersion = Core.Common.PartVersion.IsValidWithZeroRevision(version);
            if(version.IsNotNullOrEmpty() && !isValidVersion)
            {
                return false;
            }

            if (isValidVersion)
            {
                PropDef versionPropDef = PropDefArray.Instance[(FLEX_PROPERTY)34];
                // C_LIKE (the stored text contains it) matches the stored versions of the given major and minor string.
                queryFilter.Clauses.Add(new Clause(versionPropDef, Comparation.C_LIKE, new ValueHolder(version), null));
            }

            return true;
        }

        private QueryFilter GetFilterForAllCategories()
        {
            var allCategoryTypes = CategoryTypeExtension.GetAllLibraryPartCategoryTypes();
            QueryFilter filter = new QueryFilter();
            filter.CatTypeSelection.AddRange(allCategoryTypes.Select(c => new BoolCatTypeEntry(c, true)));
            return filter;
        }
    }
}
