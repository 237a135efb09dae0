/*
 * Recordable command that places a library leading part, limited to categories in the leading part
 * group. It fills the base command's hooks with leading-part steps: relation setup, graphics
 * loading, the list of graph occurrences to attach, and finalizing graphics after the attach.
 * GetGraphOccurrences is public and static, so the same list can be built for any leading part.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    using System.Linq.Expressions;
    using System.Reflection;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Core.Commands;
    using QUADATO.Harness.Core.Commands.Interfaces;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Organization.Support;

    [CommandRecord("placeLP")]
    public class CmdD3DPlaceLeadingPartR : CmdD3DPlaceLibPartBaseR
    {
        public CmdD3DPlaceLeadingPartR()
        {
        }

        public CmdD3DPlaceLeadingPartR(FlexBaseOrganizer org, BookmarkList bookmarks)
            :
            base(org, bookmarks, CategoryTypeExtension.GetTypes(ct => ct.IsInLeadingPartGroup()).ToArray())
        {
        }

        /// <summary>
        /// Null when the current occurrence isn't an OccLeadingPart.
        /// </summary>
        public OccLeadingPart LeadingPart
        {
            get { return _occs.Occurrence as OccLeadingPart; }
        }

        protected override BaseRecordableCommand CreateClone()
        {
            // The clone receives only the organizer and bookmarks. Its constructor rebuilds the
            // category filter.
            return new CmdD3DPlaceLeadingPartR(_org, _bookmarks);
        }

        protected override void SetupOccurrences()
        {
            // Passes false here, while CmdD3DPlaceLeadingPart passes true to the same setup call.
            RelationsContructor.SetupLeadingPart(_org, _occs as SortedOccsLeadingPart, false);
        }

        protected override void LoadGraphics()
        {
            LeadingPart.LoadGraphics();
        }

        protected override IEnumerable<BaseGraphOccWsp> GetGraphOccs()
        {
            return GetGraphOccurrences(LeadingPart);
        }

        protected override void AfterLoadAttach()
        {
            // Finalizing runs before the base step and is skipped when there is no leading part.
            if (LeadingPart != null)
                LeadingPart.FinalizeLoadGraphic();

            base.AfterLoadAttach();
        }

        /// <summary>
        /// Yields lp first, then its leading points, then its leading end points, keeping only
        /// BaseGraphOccWsp items. For example, with two leading points and one end point, all graph
        /// occurrences, the result has four items.
        /// </summary>
        public static IEnumerable<BaseGraphOccWsp> GetGraphOccurrences(OccLeadingPart lp)
        {
            return lp.LeadingPoints
                .Concat(lp.LeadingEndPoints)
                .OfType<BaseGraphOccWsp>()
                .Prepend<BaseGraphOccWsp>(lp);
        }
    }
}
