/*
 * Places a resistor built from an RP definition, defaulting to the project settings' resistor
 * definition. The RP base resolves that definition, or one given to the constructor, to a library
 * part; this class adds the Resistor category, the description keys and a clone that reuses the
 * resolved part.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceRPResistor : CmdD3DPlaceRPSpecialComponent
    {
        /// <summary>
        /// This settings object supplies the defaults and initial panel values, and it receives
        /// ShowBeforePlace back from the panel.
        /// </summary>
        protected override RPSpecialComponentDefinition DefaultDefinition => _organizer.Project.Settings.RPResistorDefinition;

        protected override string GetLrsKeyForDesc_Common => "csdInsertResistor";

        protected override string GetLrsKeyForDesc_Workdesk => "csdInsertResistorWdsk";

        /// <summary>
        /// The panel is off, so on Execute the part comes from customDefinition instead of the
        /// project settings.
        /// </summary>
        public CmdD3DPlaceRPResistor(FlexDesigner organizer, RPResistorDefinition customDefinition)
            : base(organizer, new BookmarkList(), false)
        {
            _customDefinition = customDefinition;
            _useCustomDefinition = true;
        }
        public CmdD3DPlaceRPResistor(FlexDesigner organizer, BookmarkList bookmarks)
          : base(organizer, bookmarks)
        { }

        public CmdD3DPlaceRPResistor(FlexDesigner organizer, BookmarkList bookmarks, bool showRPconfig)
          : base(organizer, bookmarks, showRPconfig)
        { }

        /// <summary>
        /// Object-initializer values replace those set by the two-argument constructor: same part,
        /// no panel, loading on.
        /// </summary>
        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return new CmdD3DPlaceRPResistor(Designer, _bookmarks)
            {
                _partGuidVer = _partGuidVer,
                _showRPConfig = false,
                __skipLoadOnExec = false
            };
        }

        public override CategoryType[] GetCategoryTypes()
        {
            return new CategoryType[] { CategoryType.Resistor };
        }
    }
}
