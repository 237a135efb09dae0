/*
 * A placement command for capacitors. It passes its designer, bookmarks and part identifier to the
 * special-component base, supplies the resource keys for its common and workdesk descriptions, and
 * reports Capacitor as the only category it handles.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;


namespace QUADATO.Harness.Actuator.Commands.Designer
{
	public class CmdD3DPlaceCapacitor : CmdD3DPlaceSpecialComponentBase
	{
		public CmdD3DPlaceCapacitor(FlexDesigner workspace, BookmarkList bookmarks, GUIDVer partGuidVer) :
			base(workspace, bookmarks, partGuidVer) { }

		protected override CmdD3DBaseWithOp CloneCommand()
		{
			return new CmdD3DPlaceCapacitor(this.Designer, _bookmarks, PartGuidVer);
		}

		protected override string GetLrsKeyForDesc_Common
		{
			get { return "csdInsertCapacitor"; }
		}

		protected override string GetLrsKeyForDesc_Workdesk
		{
			get { return "csdInsertCapacitorWdsk"; }
		}

		public override CategoryType[] GetCategoryTypes()
		{
			return new CategoryType[] { CategoryType.Capacitor };
		}
	}
}
