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
		MasterDataFeatures = 0x2000
	}
}
