using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Library.Interfaces
{
	/// <summary>
	/// Both this and ILibraryProviderRead declare IDisposable, which resolves to a single Dispose.
	/// All read members come with it.
	/// </summary>
	public interface ILibraryProvider : ILibraryProviderRead, IDisposable
	{
		void RegisterCategory(Category category);

		void RegisterPart(GenericPart part);

		/// <summary>
		/// Whether a part may take the name (with the variant, in the category); guidVer is the part that
		/// would carry it (default for a new part). Called by PartNameHelperMethods.
		/// </summary>
		PartNameCheckResult CanUsePartName(string partName, string variant, GUIDVer guidVer, CategoryType categoryType);

		/// <summary>
		/// oldPart defaults to null, so callers may pass only the new part.
		/// </summary>
		void UpdatePart(GenericPart newPart, GenericPart oldPart = null);

		/// <summary>
		/// The storage to merge into is passed explicitly rather than taken from the provider.
		/// </summary>
		void MergePart(GenericPart existingPart, GenericPart newPart, IStorage storage);

		void RelinkParts(GenericPart newPart, List<GenericPart> parts);

		void UpdatePartVersion(GUIDVer guidVer, int newVersion);

		void UpdateCategoryName(string oldPath, string newPath);

		/// <summary>
		/// removeLinks lets the caller decide whether links are removed along with the part.
		/// </summary>
		void RemovePart(GenericPart part, bool removeLinks);

		void RemoveCategory(Category category);

		bool ChangeCategoryType(Category category);

		bool LockLibrary();

		void DeleteTag(string tag);

		bool IsSaveNeedAfterLoad(LibEntity entity);

		bool RegisterMaterial(Material material);

		bool RegisterPattern(Pattern pattern);

		bool DeleteMaterial(Material material);

		bool DeletePattern(Pattern pattern);

		bool UpdateMaterial(Material material);

		bool UpdatePattern(Pattern pattern);
	}
}
