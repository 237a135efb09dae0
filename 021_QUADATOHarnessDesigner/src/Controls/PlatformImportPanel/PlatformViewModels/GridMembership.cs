/*
 * Records the tree level of a row and which of the two import grids it belongs to, connectable
 * objects or connections. A static table gives the grid for each import type.
 */
using System.Collections.Generic;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums;
using QUADATO.Harness.PlatformCore.Enums;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public class GridMembership
    {
        public GridMembership(int level, GridMembershipType membershipType)
        {
            Level = level;
            MembershipType = membershipType;
        }

        public int Level { get; }

        /// <summary>
        /// Both counts as membership in either grid, so a Harness import type appears in the
        /// connectable grid and in the connections grid.
        /// </summary>
        public bool ConnectableObjectGrid => MembershipType == GridMembershipType.ConnectableGrid || MembershipType == GridMembershipType.Both;

        public bool ConnectionsGrid => MembershipType == GridMembershipType.ConnectionsGrid || MembershipType == GridMembershipType.Both;

        public GridMembershipType MembershipType { get; }

        /// <summary>
        /// Import types with no entry here have no grid. Looking one up with the indexer throws
        /// KeyNotFoundException, while TryGetValue returns false. The field is public and static,
        /// so a single table is shared by every caller.
        /// </summary>
        public static Dictionary<ImportType, GridMembershipType> ImportTypeGridMembership = new Dictionary<ImportType, GridMembershipType>()
        {
            { ImportType.Harness, GridMembershipType.Both },

            { ImportType.Device, GridMembershipType.ConnectableGrid },
            { ImportType.Plug, GridMembershipType.ConnectableGrid },
            { ImportType.Component, GridMembershipType.ConnectableGrid },
            { ImportType.Strip, GridMembershipType.ConnectableGrid },
            { ImportType.Seal, GridMembershipType.ConnectableGrid },
            { ImportType.GroundingPoint, GridMembershipType.ConnectableGrid},
            { ImportType.ClampingPoint, GridMembershipType.ConnectableGrid },
            { ImportType.Cable, GridMembershipType.ConnectableGrid },
            { ImportType.Pin, GridMembershipType.ConnectableGrid },
            { ImportType.Splice, GridMembershipType.ConnectableGrid },
            { ImportType.NewSplice, GridMembershipType.ConnectableGrid },
            { ImportType.Spliceprotector, GridMembershipType.ConnectableGrid },
            { ImportType.TwistedPair, GridMembershipType.ConnectableGrid },

            { ImportType.Subwire, GridMembershipType.ConnectionsGrid },
            { ImportType.ImportedOlder, GridMembershipType.ConnectionsGrid },
            { ImportType.Ferrule, GridMembershipType.ConnectionsGrid }
        };
    }
}
