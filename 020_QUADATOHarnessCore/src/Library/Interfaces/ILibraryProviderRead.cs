/*
 * Read side of a library provider: it gives access to the connection and storage, lookup of
 * categories, parts, properties, tags, materials and patterns, name checks and queries. Several
 * lookups fill a collection that the caller passes in and return a bool, so the caller creates and
 * owns the list. Connect takes a read-only switch, and the interface is IDisposable.
 */
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.Props;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Library.Interfaces
{
	public interface ILibraryProviderRead : IDisposable
	{
		IStorageRead StorageRead { get; }

		Connection ActiveConnection { get; }

		bool IsLibraryReadOnly { get; }

		SupportedFeatures SupportedFeatures { get; }

		/// <summary>
		/// Because the category types are a params array, calling with none passes an empty array,
		/// not null.
		/// </summary>
		bool GetCategories(CategoryList categoryList, params CategoryType[] categoryTypes);

		bool GetCategories(CategoryList categoryList, PartNameGuidVerCat partInfo);

		List<PropDef> GetAllProperties();

		List<string> GetAllFamilies();

		List<string> GetAllCompanies();

		List<PartNameGuidVerCat> GetAllPartNames();

		GenericPart GetPart(GUIDVer guidVer);

		bool PartExists(GUIDVer guidVer);

		List<CategoryType> GetPartCategories(string partNumber, string partVariant);

		bool GetParts(string guid, GenericPartList partList);

		bool GetParts(Category category, GenericPartDict partDict);

		/// <summary>
		/// This takes the GUID as a string without a version, unlike GetPart's GUIDVer.
		/// </summary>
		GenericPart GetHighestVersionPart(string guid);

		Category GetCategory(string path);

		bool CategoryExist(Category category);

		void Connect(Connection connection, bool readOnly);

		bool IsConnected();

		ILibrarySystemSettings GetSystemSettings();

		double GetLastestAction();

		int GetPartCount(CategoryType categoryType);

		List<string> GetAllTags();

		IQueryManager Queries { get; }

		bool CanUseErp(string erp, GenericPart genericPart);

		/// <summary>
		/// Returns the three-way CanUsePartNameResult rather than a bool, so a caller can tell a
		/// clashing name from a clashing variant.
		/// </summary>
		CanUsePartNameResult CanUsePartName(string partName, string partVariant, GUIDVer guidVer, CategoryType type);

		bool CanUseNewVariantName(string partName, string partVariant, PartVersion version);

		IEnumerable<Material> GetAllMaterials();

		IEnumerable<Pattern> GetAllPatterns();

		Material GetMaterial(Guid guid);

		Pattern GetPattern(Guid guid);
	}
}
