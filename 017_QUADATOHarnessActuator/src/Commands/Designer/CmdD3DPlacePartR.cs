/*
 * Records a "placePart" command that places library items of category Part, Clip or Grommet into a
 * designer organizer. It supplies the part-specific steps of the base placement command: relation
 * setup on the loaded occurrences, graphics loading, enumeration of graph occurrences, and
 * finalizing graphics after attach.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    [CommandRecord("placePart")]
    public class CmdD3DPlacePartR : CmdD3DPlaceLibPartBaseR
    {
        public CmdD3DPlacePartR()
        { }

        /// <summary>
        /// The category array limits which library entries this command can place.
        /// </summary>
        public CmdD3DPlacePartR(FlexBaseOrganizer org, BookmarkList bookmarks)
            : base(org, bookmarks, new[] { CategoryType.Part, CategoryType.Clip, CategoryType.Grommet })
        { }

        /// <summary>
        /// Null when the loaded occurrence is not an OccPart.
        /// </summary>
        public OccPart Part { get { return _occs.Occurrence as OccPart; } }

        protected override SortedOccurrences LoadOccurrences(GUIDVer gv, bool showLinkDialog, LinkType linkType, bool encapsulated)
        { return base.LoadOccurrences(gv, showLinkDialog, linkType, encapsulated); }

        /// <summary>
        /// The clone shares this command's organizer and bookmark list.
        /// </summary>
        protected override BaseRecordableCommand CreateClone()
        { return new CmdD3DPlacePartR(_org, _bookmarks); }

        protected override void SetupOccurrences()
        { RelationsContructor.SetupPart(_org, _occs as SortedOccsPart, false); }

        protected override void LoadGraphics()
        { Part.LoadGraphics(); }

        protected override IEnumerable<BaseGraphOccWsp> GetGraphOccs()
        { return GetGraphOccurrences(Part); }

        protected override void AfterLoadAttach()
        {
            // Finalizing is skipped when no part is loaded, but the base attach step still runs.
            if (Part != null)
                Part.FinalizeLoadGraphic();

            base.AfterLoadAttach();
        }

        public static IEnumerable<BaseGraphOccWsp> GetGraphOccurrences(OccPart part)
        { return part.Enumerate(); }
    }
}
