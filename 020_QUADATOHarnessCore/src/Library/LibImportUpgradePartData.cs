using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library.Interfaces;

namespace QUADATO.Harness.Core.Library
{
    /// <summary>
    /// Specialized wrapper for lib import upgrade parts
    /// </summary>
    public class LibImportUpgradePartData : UpgradePartData, ILibImportUpgradePartItem
    {
        /// <summary>
        /// The part this one was created from. Per the constructor contract it may be null.
        /// </summary>
        private GUIDVer _createdFrom;
        /// <summary>
        /// The list is stored as passed in, so changes the caller makes to the underlying list show
        /// through here.
        /// </summary>
        private IReadOnlyList<GenericPart> _upgradedParts;

        /// <summary>
        /// Constructor taking genericPart as parameter
        /// </summary>
        /// <param name="part">Readed genericPart from part node</param>
        /// <param name="createdFrom">guidver created from, could be null</param>
        /// <param name="upgradedParts">All up and down graded parts</param>
        public LibImportUpgradePartData(GenericPart part, GUIDVer createdFrom, IReadOnlyList<GenericPart> upgradedParts) : base(part)
        {
            _createdFrom = createdFrom;
            // The upgraded parts cover both upgraded and downgraded parts of the same import.
            _upgradedParts = upgradedParts;
        }

        /// <summary>
        /// Gets the guidver where the upgrade part is created from
        /// </summary>
        public GUIDVer CreatedFrom => _createdFrom;

        /// <summary>
        /// Gets the up and down grade parts list
        /// </summary>
        public IReadOnlyList<GenericPart> UpgradedParts => _upgradedParts;
    }
}
