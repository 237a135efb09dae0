using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Splice built from the project's splice definition or from a definition passed in.
    /// </summary>
    public class CmdD3DPlaceRPSplice : CmdD3DPlaceRPSpecialComponent
    {
        protected override RPSpecialComponentDefinition DefaultDefinition => _organizer.Project.Settings.RPSpliceDefinition;

        protected override string GetLrsKeyForDesc_Common => "csdInsertSplice";

        protected override string GetLrsKeyForDesc_Workdesk => "csdInsertSpliceWdsk";
        /// <summary>
        /// A custom definition skips the configuration panel and is used in place of the project
        /// default.
        /// </summary>
        public CmdD3DPlaceRPSplice(FlexDesigner organizer, RPSpliceDefinition customDefinition)
            : base(organizer, new BookmarkList(), false)
        {
            _customDefinition = customDefinition;
            _useCustomDefinition = true;
        }
        public CmdD3DPlaceRPSplice(FlexDesigner organizer, BookmarkList bookmarks)
          : base(organizer, bookmarks)
        { }

        public CmdD3DPlaceRPSplice(FlexDesigner organizer, BookmarkList bookmarks, bool showRPconfig)
          : base(organizer, bookmarks, showRPconfig)
        { }

        /// <summary>
        /// The clone starts straight in placement with the part already resolved, so a repeat does
        /// not show the panel again.
        /// </summary>
        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return new CmdD3DPlaceRPSplice(Designer, _bookmarks)
            {
                _partGuidVer = _partGuidVer,
                _showRPConfig = false,
                __skipLoadOnExec = false
            };
        }

        public override CategoryType[] GetCategoryTypes()
        {
            return new CategoryType[] { CategoryType.Splice };
        }
    }
}
