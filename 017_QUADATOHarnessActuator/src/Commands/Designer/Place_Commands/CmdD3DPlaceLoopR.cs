/*
 * Places a loop part chosen by the project's loop definition setting rather than by the user. The
 * constructor reads that setting once and prefills the part input, so this instance keeps that
 * part even if the setting changes later. Execute asks the library pool for the loop part and then
 * runs the base placement. The ParentInvoker setter keeps the input provider across an invoker
 * change.
 */
namespace QUADATO.Harness.Actuator.Commands.Designer.Place_Commands
{
    using System.Collections.Generic;

    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Commands;
    using QUADATO.Harness.Core.Commands.Recordable;
    using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.DataStructures;
    using QUADATO.Harness.ProjectCore;

    /// <summary>
    /// Recordable place loop command.
    /// </summary>
    [CommandRecord("placeLoop")]
    public class CmdD3DPlaceLoopR : CmdD3DPlaceLeadingPartR
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DPlaceLoopR"/> class.
        /// </summary>
        /// <param name="org">The organizer interface for designer.</param>
        /// <param name="bookmarks">The bookmark list.</param>
        public CmdD3DPlaceLoopR(FlexBaseOrganizer org, BookmarkList bookmarks = null)
            : base(org, bookmarks)
        {
            var loopPart = org.Project.Settings.LoopDefinition;

            // The part input is keyed by the request name PartGuidVer and built from the ID's GUID
            // and version as they are at construction.
            this.PreparedInputs = new List<Input>()
            {
                new LibraryPartInput(new GUIDVer(loopPart.ID.GUID, loopPart.ID.Version)) { RequestName = "PartGuidVer" },
            };
        }

        /// <inheritdoc/>
        public override void Execute()
        {
            // The return value is discarded; the call only has to happen before base.Execute
            // starts the placement.
            _org.FlexLibraryPool.GetLoopPart(Organizer.Project.Settings.LoopDefinition);

            base.Execute();
        }

        /// <inheritdoc/>
        public override CommandInvoker ParentInvoker
        {
            get
            {
                return base.ParentInvoker;
            }

            set
            {
                // The provider is captured before the base setter runs and set again afterwards,
                // so the provider from before the assignment is still in effect after it.
                var provider = InputProvider;
                base.ParentInvoker = value;
                SetInputProvider(provider);
            }
        }
    }
}
