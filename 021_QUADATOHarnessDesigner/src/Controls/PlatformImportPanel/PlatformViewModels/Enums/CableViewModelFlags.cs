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
				// Placing resets HasMissingConnector to true, which blocks the cable again.
				if (base.Placed)
				{
					ClearFlags();
				}
			}
		}

		public void ClearFlags()
		{
            HasMissingConnector = true;
        }

		public override bool IsNotBlockedForPlacing => !HasMissingConnector;

	    /// <summary>
	    /// Starts true, so a cable is blocked until something clears it.
	    /// </summary>
	    public bool HasMissingConnector { get; set; } = true;
    }
}
