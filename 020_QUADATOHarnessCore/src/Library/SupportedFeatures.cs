using System;

namespace QUADATO.Harness.Core.Library
{
	[Flags]
	public enum SupportedFeatures
	{
		None = 0x00,
		Versioning = 0x01,
		UserCategories = 0x02,
		CloseBeforeUpdateRevision = 0x04,
		Save3DDataOnlyIfNeeded = 0x08,
		/// <summary>
		/// Bits 0x10 and 0x20 are unused; Queries jumps to 0x40.
		/// </summary>
		Queries = 0x40,
		PartMerge = 0x80,
		ForceLoadSaveBeforeUsage = 0x100,
		SetPartType = 0x200,
		ChangePartType = 0x400,
		Import3DfromP8 = 0x800,
		PathTranslations = 0x1000,
		MasterDataFeatures = 0x2000,
		// Appended for 025's LibPoolBase (the provider serves library parts itself):
		LibProvider = 0x4000,
		// Appended for 019's library part import/export:
		/// <summary>The provider keeps rendered storage (previews) of parts.</summary>
		RenderStorageCache = 0x8000,
		/// <summary>Parts are identified by GUID and version (imported parts can merge).</summary>
		GuidVer = 0x10000,
		/// <summary>Part names are unique regardless of the version.</summary>
		PartNameIgnoreVersion = 0x20000,
		/// <summary>The provider stores compositions.</summary>
		Compositions = 0x40000,
		/// <summary>The provider keeps 3D section parts (018 BaseLibraryPart).</summary>
		Section3DParts = 0x80000

	}
}
