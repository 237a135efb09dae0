/*
 * Four actions a crumb item can request: popup, edit, add and remove.
 */
namespace QUADATO.Harness.AppCore.Controls
{
	public enum CrumbItemAction
	{
		ShowPopup,
		Edit,
		Add,
		Remove
	}
}
