using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.StdProviders.MasterData;

namespace QUADATO.Harness.AppCore
{
    /// <summary>
    /// Upgrade method for generic part
    /// </summary>
    [IoCRegister(LifeDefinition.Transient, typeof(IDataUpgradeManager))]
    public class GenericPartUpgrade : IDataUpgradeManager
    {
        /// <summary>
        /// Read-only after construction; one handler per upgrade kind.
        /// </summary>
        private readonly IReadOnlyDictionary<GenericPartUpgradeType, IDataUpgrade> _upgradeDict;

        public GenericPartUpgrade()
        {
            // Each kind gets its own handler instance, created once per GenericPartUpgrade
            // instance.
            _upgradeDict = new Dictionary<GenericPartUpgradeType, IDataUpgrade>
        {
            {GenericPartUpgradeType.Properties, new PropsUpgrade() },
            {GenericPartUpgradeType.Data, new DataUpgrade() }
        };
        }

        /// <summary>
        /// Call specific upgrade method for generic part.
        /// </summary>
        /// <param name="partUpgradeData">Part data container.</param>
        /// <param name="genericPartUpgradeType">Generic part upgrade type.</param>
        /// <param name="targetVersion">Target version of the part props or data.</param>
        /// <param name="provider">Library provider holder.</param>
        /// <returns>Upgraded generic part.</returns>
        public IEnumerable<GenericPart> Upgrade(IUpgradePartItem partUpgradeData, GenericPartUpgradeType genericPartUpgradeType, int targetVersion, ILibraryProvider provider)
        {
            // Kinds without a handler are not an error: the part passes through unchanged.
            if (_upgradeDict.TryGetValue(genericPartUpgradeType, out IDataUpgrade targetUpgradeManager))
            {
                return targetUpgradeManager.Upgrade(partUpgradeData, targetVersion, provider);
            }

            // Wrapped as a one-item sequence so the result shape matches what a handler returns.
            return Enumerable.Repeat(partUpgradeData.Part, 1);
        }

        /// <summary>
        /// Prepare code and data before upgrade process.
        /// </summary>
        public void PrepareForUpgrade()
        {
            // Every registered handler is prepared, whichever kind is later requested.
            foreach (IDataUpgrade upgrade in _upgradeDict.Values)
            {
                upgrade.PrepareForUpgrade();
            }
        }
    }
}
