/*
 * Older command for inserting a leading part; its Obsolete attribute points to
 * CmdD3DPlaceLeadingPartR. Just before the operator places the occurrences, it builds the leading
 * part's relations, loads its graphics, attaches graphics for each graph occurrence in the sorted
 * set, then clears the leading part's renderable data. The type filter limits the choice to
 * categories in the leading part group, and Clone carries the chosen part over.
 */
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Organization.Designer;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Organization.Support;

    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.Core;

    using QUADATO.Harness.Actuator.Commands.CommonOcc;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Extensions;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Common.Extensions;

    using QUADATO.Harness.Primitives.Utils;

    /// <summary>
    /// Класс команды на вставку ведущего компонента
    /// </summary>
    [System.Obsolete("use CmdD3DPlaceLeadingPartR instead")]
    public class CmdD3DPlaceLeadingPart : CmdD3DPlaceWithOffset
    {
        #region Constructors

        public CmdD3DPlaceLeadingPart(FlexBaseOrganizer organizer, IRenderable parentNode, BookmarkList bookmarks , Core.CmdRunEnv environment)
            :
            base(organizer,
            parentNode,
            bookmarks,environment)
        {
        }
        #endregion

        protected override void Operator_BeforePlaced(object sender, OpPlaceEventArgs<SortedOccurrences> e)
        {
            // _occs must be a SortedOccsLeadingPart. Otherwise lkSorted is null and the following
            // calls get null.
            var lkSorted = _occs as SortedOccsLeadingPart;

            RelationsContructor.SetupLeadingPart(_organizer, lkSorted, true);

            var failOcc = lkSorted.Occurrence as OccLeadingPart;
            // Graphics are loaded before any attach, and the renderable data is cleared only after
            // all attaches are done.
            failOcc.LoadGraphics();
            lkSorted.OfType<BaseGraphOccWsp>()
                .ForEach(occ => occ.AttachGraphics(null));

            failOcc.ClearRenderableData();
        }
        protected override CategoryType[] GetTypeFilter()
        {
            return CategoryTypeExtension.GetTypes(ct => ct.IsInLeadingPartGroup()).ToArray();
        }

        #region ICloneable members

        public override object Clone()
        {
            var command = new CmdD3DPlaceLeadingPart(_organizer, _parentNode, _bookmarks, this.RuntimeEnvironment);
            // Copying the part id lets the clone place the same part again.
            command.PartGuidVer = _partGuidVer;
            return command;
        }
        #endregion
    }
}
