/*
 * Older command for inserting a part; its Obsolete attribute points to CmdD3DPlacePartR. Just
 * before the operator places the occurrences, it sets up the part's relations and loads its
 * graphics under a wait cursor, with tree view updates held off for that span. Clone carries the
 * chosen part over, and the type filter admits only the Part category.
 */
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
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.Graphics.Renderables.Common;

    using QUADATO.Harness.Primitives.Utils;

    /// <summary>
    /// Класс команды на вставку компонента
    /// </summary>
    [System.Obsolete("use CmdD3DPlacePartR instead")]
    public class CmdD3DPlacePart : CmdD3DPlaceWithOffset
    {
        #region Constructors

        public CmdD3DPlacePart(FlexBaseOrganizer organizer, IRenderable parentNode, BookmarkList bookmarks, Core.CmdRunEnv environment)
            :
            base(organizer,
            parentNode,
            bookmarks,environment)
        {
        }
        #endregion

        protected override void Operator_BeforePlaced(object sender, OpPlaceEventArgs<SortedOccurrences> e)
        {
            // Tree view updates are paused while relations and graphics change, and turned back on
            // afterwards.
            DisableTreeViewUpdate();

            using (WaitCursor.Using)
            {
                // _occs is expected to be a SortedOccsPart whose occurrence is an OccPart. The
                // next line calls LoadGraphics through an as cast, so any other type ends in a
                // NullReferenceException.
                RelationsContructor.SetupPart(_organizer, _occs as SortedOccsPart, true);

                (_occs.Occurrence as OccPart).LoadGraphics();
            }

            EnableTreeViewUpdate();
        }

        #region ICloneable members

        public override object Clone()
        {
            var command = new CmdD3DPlacePart(_organizer, _parentNode, _bookmarks, this.RuntimeEnvironment);
            // Copying the part id lets the clone place the same part again.
            command.PartGuidVer = _partGuidVer;
            return command;
        }

        protected override CategoryType[] GetTypeFilter()
        {
            // Every entry is CategoryType.Part, so no other category passes the filter.
            return new[] { CategoryType.Part, CategoryType.Part, CategoryType.Part };
        }

        #endregion
    }
}
