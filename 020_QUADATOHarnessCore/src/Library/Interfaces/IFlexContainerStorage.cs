using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Library.Interfaces
{
	/// <summary>
	/// Copies part data between versions during a library import upgrade. Registering data and
	/// tracking usage stay with the caller.
	/// </summary>
	public interface IFlexContainerStorage
	{
		/// <summary>
		/// Special method that is copying data from one version (source) to another version (target) of part as part of upgrade.
		/// It must update all underlying ValueHolders to the new IDs and correctly relink sub parts to new version and remove
		/// old links and add new links to the sub parts.
		/// Only copy data, do not call IStorage.AddData() / IUsageTracker.RemoveUsage().
		/// </summary>
		bool StorageCopyDataLibImportPartUpgrade(GUIDVer source, GUIDVer target);
	}
}
