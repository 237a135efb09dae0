namespace QUADATO.Harness.Actuator.Commands.Designer.Place_Commands
{
    using System.Collections.Generic;

    using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
    using QUADATO.Harness.Actuator.DataRequests;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Commands;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.Core.LibEntities.Enums;
    using QUADATO.Harness.Graphics;
    using QUADATO.Harness.Graphics.Renderables.Lib3D;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>
    /// The dynamic cmd on place flex tubing
    /// </summary>
    public class CmdD3DPlaceFlexTubingDynamic : CmdD3DPlaceSFPBaseDynamic
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DPlaceFlexTubingDynamic"/> class.
        /// </summary>
        /// <param name="org">The organization service.</param>
        /// <param name="bookmarks">The bookmark list.</param>
        /// <param name="part">The partGVI.</param>
        /// <param name="environment">The runtime environment.</param>
        /// <param name="snappedPositions">A collection of snapped positions.</param>
        /// <param name="linkType">Determines what kind of link should be created.</param>
        public CmdD3DPlaceFlexTubingDynamic(FlexBaseOrganizer org, BookmarkList bookmarks, GUIDVer part, CmdRunEnv environment, List<SnappedPositionData> snappedPositions, LinkType linkType)
            : base(org, bookmarks, CategoryType.FlexTube, part, environment, snappedPositions, linkType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DPlaceFlexTubingDynamic"/> class.
        /// </summary>
        /// <param name="org">The organization service.</param>
        /// <param name="bookmarks">The bookmark list.</param>
        /// <param name="part">The partGVI.</param>
        /// <param name="environment">The runtime environment.</param>
        /// <param name="bundle">The occurrence that has been selected.</param>
        /// <param name="linkType">Determines what kind of link should be created.</param>
        public CmdD3DPlaceFlexTubingDynamic(FlexBaseOrganizer org, BookmarkList bookmarks, GUIDVer part, CmdRunEnv environment, OccBundle bundle, LinkType linkType)
            : base(org, bookmarks, CategoryType.FlexTube, part, environment, bundle, linkType)
        {
        }

        /// <summary>
        /// Gets a value indicating whether to show path radius action.
        /// </summary>
        /// <value>
        /// The  value indicating whether to show path radius action.
        /// </value>
        protected override bool ShowPathRadiusAction
        {
            // Flex tubing hides the path radius action that the base class may offer. The other
            // coverings keep the inherited value.
            get
            {
                return false;
            }
        }
    }
}
