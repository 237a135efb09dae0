namespace QUADATO.Harness.Actuator.Commands.Designer.Place_Commands
{
    using System.Collections.Generic;

    using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
    using QUADATO.Harness.Actuator.DataRequests;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.Core.LibEntities.Enums;
    using QUADATO.Harness.Graphics.Renderables.Lib3D;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>
    /// The base dynamic cmd for placing cables.
    /// </summary>
    public class CmdD3DPlaceSFPBaseDynamic : CmdD3DPlaceSFPBase
    {
        /// <summary>
        /// Only one of the bundle and the positions list is ever set, and that depends on which
        /// constructor ran. Execute treats a null bundle as the points mode.
        /// </summary>
        private OccBundle _occBundle;
        private List<SnappedPositionData> _positions;

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DPlaceSFPBaseDynamic"/> class.
        /// </summary>
        /// <param name="org">The organization service.</param>
        /// <param name="bookmarks">The bookmark list.</param>
        /// <param name="cat">The category.</param>
        /// <param name="part">The partGVI.</param>
        /// <param name="environment">The runtime environment.</param>
        /// <param name="snappedPositions">A collection of snapped positions.</param>
        /// <param name="linkType">Determines what kind of link should be created.</param>
        public CmdD3DPlaceSFPBaseDynamic(FlexBaseOrganizer org, BookmarkList bookmarks, CategoryType cat, GUIDVer part, CmdRunEnv environment, List<SnappedPositionData> snappedPositions, LinkType linkType)
            : base(org, bookmarks, cat, part, environment)
        {
            // The list is stored by reference and is read only when Execute runs, so changes the
            // caller makes before then will show up.
            _positions = snappedPositions;
            // This overrides the environment argument, so the points constructor always runs as
            // Dynamic. The bundle constructor keeps whatever environment was passed in.
            this.RuntimeEnvironment = CmdRunEnv.Dynamic;
            _linkType = linkType;
            // The link type comes from the caller, so the link dialog is switched off.
            _showLinkDialog = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DPlaceSFPBaseDynamic"/> class.
        /// </summary>
        /// <param name="org">The organization service.</param>
        /// <param name="bookmarks">The bookmark list.</param>
        /// <param name="cat">The category.</param>
        /// <param name="part">The partGVI.</param>
        /// <param name="environment">The runtime environment.</param>
        /// <param name="bundle">The <see cref="OccBundle"/> that was selected at start.</param>
        /// <param name="linkType">Determines what kind of link should be created.</param>
        public CmdD3DPlaceSFPBaseDynamic(FlexBaseOrganizer org, BookmarkList bookmarks, CategoryType cat, GUIDVer part, CmdRunEnv environment, OccBundle bundle, LinkType linkType)
            : base(org, bookmarks, cat, part, environment)
        {
            _occBundle = bundle;
            _linkType = linkType;
            _showLinkDialog = false;
        }

        /// <summary>
        /// Execute the command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            if (_occBundle == null)
            {
                // A covering needs at least a start and an end point. A null list, an empty one or
                // a single point ends the command through Break without creating anything.
                if (_positions == null || _positions.Count < 2) // not enough points for a cable...
                {
                    this.Break();
                    return;
                }
            }

            if (_occBundle != null)
            {
                // The bundle path acts like a left click on the bundle, with no snapped position,
                // and leaves finishing to that handler.
                this.HandleLMouse(_occBundle, SnappedPositionData.Invalid);
            }
            else
            {
                var index = 0;

                foreach (var snappedPosition in _positions)
                {
                    OccControlPoint cp;

                    if (snappedPosition.MasterOccurrence == null)
                    {
                        // Free points at the first and last index become end points and the points
                        // in between become non-oriented control points. With exactly two points,
                        // both are end points.
                        if (index == 0 || index == _positions.Count - 1)
                        {
                            cp = this.CreateControlPoint<OccEndPoint, R3DEndPoint>(snappedPosition.Position);
                        }
                        else
                        {
                            cp = this.CreateControlPoint<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>(snappedPosition.Position);
                        }
                    }
                    else
                    {
                        // A point snapped onto an existing occurrence is resolved through that
                        // occurrence instead of being created as a free point.
                        cp = this.HandleOccurrence(snappedPosition.MasterOccurrence, snappedPosition.Position);
                    }

                    cp.Highlightable = true;
                    cp.Selectable = true;

                    this.AddControlPoint(cp, false, false);
                    index++;
                }

                // Finish runs only after every point has been added. The bundle path never reaches
                // this line.
                this.Finish();
            }
        }
    }
}
