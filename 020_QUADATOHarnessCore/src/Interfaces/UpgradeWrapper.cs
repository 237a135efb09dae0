using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library.Interfaces;

namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// What should be upgraded on a generic part
    /// </summary>
    [System.Flags]
    public enum GenericPartUpgradeType
    {
        /// <summary>
        /// Flags can be combined, so Properties | Data upgrades both.
        /// </summary>
        None = 0,
        Properties = 1,
        Data = 2
    }

    public interface IDataUpgrade
    {
        /// <summary>
        /// Upgrades the part to targetVersion and returns the resulting parts.
        /// </summary>
        System.Collections.Generic.IEnumerable<QUADATO.Harness.Core.Library.GenericPart> Upgrade(IUpgradePartItem partUpgradeData, int targetVersion,
            ILibraryProvider provider);

        /// <summary>
        /// Call this before Upgrade.
        /// </summary>
        void PrepareForUpgrade();
    }

    /// <summary>
    /// Interface for upgrading generic parts also containing additional data
    /// </summary>
    public interface IDataUpgradeManager
    {
        /// <summary>
        /// Chooses which parts to upgrade according to genericPartUpgradeType.
        /// </summary>
        System.Collections.Generic.IEnumerable<QUADATO.Harness.Core.Library.GenericPart> Upgrade(IUpgradePartItem partUpgradeData, GenericPartUpgradeType genericPartUpgradeType,
            int targetVersion, ILibraryProvider provider = null);

        /// <summary>
        /// Call this before Upgrade.
        /// </summary>
        void PrepareForUpgrade();
    }
}
