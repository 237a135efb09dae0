/*
 * Names eight context-menu kinds plus None, which is 0 and so the default.
 */
namespace QUADATO.Harness.AppCore.Shared
{
	public enum DOC_CONTEXTMENU_ITEM
	{
		None,
		TreeView3D,
		TreeView2D,
		TreeViewCategory,
		PartList,
		Control3D,
		Control2D,
		AccessoryList,
		GlobalSearch
	}
}
