/*
 * Upgrade item from a library import; it adds the source GUIDVer and a read-only list of upgraded
 * parts to the inherited Part.
 */
using QUADATO.Harness.Core.Common;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Library.Interfaces
{
	public interface ILibImportUpgradePartItem : IUpgradePartItem
	{
		GUIDVer CreatedFrom { get; }

		IReadOnlyList<GenericPart> UpgradedParts { get; }
	}
}
