/*
 * Brings a library part and the parts it enumerates up to the version constants below in two
 * passes, properties first and then data. Each result then gets a raised build version and is
 * written back through the provider. The same constants decide whether FullUpgrade acts at all and
 * which parts each pass sends to the manager. The returned list holds only the extra parts the
 * upgrades produced.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Utils;
using CatType = QUADATO.Harness.Core.LibEntities.CategoryType;

namespace QUADATO.Harness.Core.Extensions
{
    public static class GenericPartUpgradeExtension
    {
        private const int DefaultCapacity = 16;
        private const int CurrentPropsVersion = 9004;
        private const int CurrentDataVersion = 9007;

        public static List<GenericPart> FullUpgrade(this IDataUpgradeManager upgradeManager, IUpgradePartItem upgradedPartData, ILibraryProvider provider)
        {
            var basePart = upgradedPartData.Part;
            var createdParts = new List<GenericPart>(DefaultCapacity);

            // Parts at the pass's version are copied through; others are replaced by the manager's
            // results. The first result stands for the part itself and later ones are also
            // recorded as created. Example: three results add three parts to target and two to
            // createdParts.
            void PerformUpgrade(GenericPartUpgradeType upgradeType, IEnumerable<GenericPart> source, List<GenericPart> target)
            {
                int targetVersion = upgradeType == GenericPartUpgradeType.Data ? CurrentDataVersion : CurrentPropsVersion; ;
                foreach (var part in source)
                {
                    if (upgradeType == GenericPartUpgradeType.Properties
                        ? part.PropsVersion < CurrentPropsVersion
                        : part.DataVersion < CurrentDataVersion)
                    {
                        int j = 0;
                        var data = new UpgradePartData(part);
                        foreach (var newpart in upgradeManager.Upgrade(data, upgradeType, targetVersion, provider))
                        {
                            target.Add(newpart);
                            if(j > 0)
                                createdParts.Add(newpart);
                            j++;
                        }
                    }
                    else
                    {
                        target.Add(part);
                    }
                }
            }

            // When neither version is behind, nothing is written and the empty list comes back.
            if (upgradeManager.RequiresUpdate(basePart.PropsVersion, basePart.DataVersion))
            {
                var propsUpgradedParts = new List<GenericPart>(DefaultCapacity);
                var dataUpgradedParts = new List<GenericPart>(DefaultCapacity);

                PerformUpgrade(GenericPartUpgradeType.Properties, basePart.Enumerate(), propsUpgradedParts);
                // Runs on the properties output, so parts created in the first pass also get their
                // data upgraded.
                PerformUpgrade(GenericPartUpgradeType.Data, propsUpgradedParts, dataUpgradedParts);

                // Every part in the final list, upgraded or not, gets a raised build version and
                // is saved. GuidVer is read before Version is reassigned, so the provider receives
                // the value from before the increment.
                foreach (var part in dataUpgradedParts)
                {
                    var guidVer = part.GuidVer;
                    part.Version = Utils.Utils.IncrementBuildVersion(part.Version);
                    provider.UpdatePartVersion(guidVer, part.Version);
                    provider.UpdatePart(part);
                }
            }

            return createdParts;
        }

        public static bool RequiresUpdate(this IDataUpgradeManager upgradeManager, int propVersion, int dataVersion)
        {
            return propVersion < CurrentPropsVersion ||
                dataVersion < CurrentDataVersion;
        }
    }
}
