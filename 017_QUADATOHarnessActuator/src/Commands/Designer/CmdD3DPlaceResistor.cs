using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Places a resistor library part: the constructor passes the designer, bookmarks and chosen
    /// part to CmdD3DPlaceSpecialComponentBase, and this class adds cloning, the description keys
    /// and the Resistor category filter.
    /// </summary>
    public class CmdD3DPlaceResistor : CmdD3DPlaceSpecialComponentBase
    {
        public CmdD3DPlaceResistor(FlexDesigner workspace, BookmarkList bookmarks, GUIDVer partGuidVer)
            : base(workspace, bookmarks, partGuidVer)
        { }

        /// <summary>
        /// The clone keeps the same designer, bookmarks and part, so it places the same resistor
        /// part.
        /// </summary>
        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return new CmdD3DPlaceResistor(Designer, _bookmarks, PartGuidVer);
        }

        protected override string GetLrsKeyForDesc_Common => "csdInsertResistor";

        protected override string GetLrsKeyForDesc_Workdesk => "csdInsertResistorWdsk";

        public override CategoryType[] GetCategoryTypes()
        {
            return new CategoryType[] { CategoryType.Resistor };
        }
    }
}
