/*
 * Placement flags for cables. A cable stays blocked for placing while HasMissingConnector is true,
 * which is its initial value and its value after ClearFlags.
 */
namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums
{
	public class CableViewModelFlags : ViewModelFlags
	{
		public override bool Placed
		{
			get { return base.Placed; }
			set
			{
				base.Placed = value;
				// Placing clears HasMissingConnector, which unblocks the cable.
				if (base.Placed)
				{
					HasMissingConnector = false;
				}
			}
		}

		public void ClearFlags()
		{
            HasMissingConnector = true;
        }

		public override bool IsNotBlockedForPlacing => !HasMissingConnector;

	    public bool HasMissingConnector { get; set; } = true;
    }
}
