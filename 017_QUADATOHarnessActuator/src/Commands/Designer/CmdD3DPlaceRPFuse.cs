/*
 * Places a fuse built from an RP definition, using the project settings' fuse definition as the
 * default. The RP base turns that definition (or a custom one) into a library part, and this class
 * adds the Fuse category, the description keys and the clone.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceRPFuse : CmdD3DPlaceRPSpecialComponent
    {
        /// <summary>
        /// The base reads this object's ShowBeforePlace in its constructor and may write that value
        /// back to it.
        /// </summary>
        protected override RPSpecialComponentDefinition DefaultDefinition => _organizer.Project.Settings.RPFuseDefinition;

        protected override string GetLrsKeyForDesc_Common => "csdInsertFuse";

        protected override string GetLrsKeyForDesc_Workdesk => "csdInsertFuseWdsk";
        /// <summary>
        /// Configuration is off here, so Execute resolves the part from customDefinition rather
        /// than from the settings.
        /// </summary>
        public CmdD3DPlaceRPFuse(FlexDesigner organizer, RPFuseDefinition customDefinition)
            : base(organizer, new BookmarkList(), false)
        {
            _customDefinition = customDefinition;
            _useCustomDefinition = true;
        }
        public CmdD3DPlaceRPFuse(FlexDesigner organizer, BookmarkList bookmarks)
          : base(organizer, bookmarks)
        { }

        public CmdD3DPlaceRPFuse(FlexDesigner organizer, BookmarkList bookmarks, bool showRPconfig)
          : base(organizer, bookmarks, showRPconfig)
        { }

        /// <summary>
        /// The initializer overrides the constructor's settings-based flags: the clone keeps the
        /// chosen part, shows no panel and loads on Execute.
        /// </summary>
        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return new CmdD3DPlaceRPFuse(Designer, _bookmarks)
            {
                _partGuidVer = _partGuidVer,
                _showRPConfig = false,
                __skipLoadOnExec = false
            };
        }

        public override CategoryType[] GetCategoryTypes()
        {
            return new CategoryType[] { CategoryType.Fuse };
        }
    }
}
