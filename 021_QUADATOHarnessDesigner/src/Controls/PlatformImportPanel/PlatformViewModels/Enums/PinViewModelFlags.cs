/*
 * Placement flags for pins, which always report pins as blocked for placing.
 */
namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums
{
    public class PinViewModelFlags : ViewModelFlags
    {
        public override bool IsNotBlockedForPlacing => false;
    }
}
