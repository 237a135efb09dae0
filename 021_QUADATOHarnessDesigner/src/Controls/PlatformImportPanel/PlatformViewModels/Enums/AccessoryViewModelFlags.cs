/*
 * Adds a place-graphically state to the shared placement flags for accessories.
 */
namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums
{
	public class AccessoryViewModelFlags : ViewModelFlags
	{
		public PlaceGraphicallyState PlaceGraphically { get; set; }
	}
}
