/*
 * Places a fuse library part: the constructor passes the designer, bookmarks and chosen part to
 * CmdD3DPlaceSpecialComponentBase, and this class adds only the clone, the two description keys
 * and the Fuse category filter.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceFuse : CmdD3DPlaceSpecialComponentBase
    {
        public CmdD3DPlaceFuse(FlexDesigner workspace, BookmarkList bookmarks, GUIDVer partGuidVer)
            : base(workspace, bookmarks, partGuidVer)
        { }

        /// <summary>
        /// The clone gets the same designer, bookmarks and part, so it places the same fuse part.
        /// </summary>
        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return new CmdD3DPlaceFuse(Designer, _bookmarks, PartGuidVer);
        }

        protected override string GetLrsKeyForDesc_Common => "csdInsertFuse";

        protected override string GetLrsKeyForDesc_Workdesk => "csdInsertFuseWdsk";

        public override CategoryType[] GetCategoryTypes()
        {
            return new CategoryType[] { CategoryType.Fuse };
        }
    }
}
