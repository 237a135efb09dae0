namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    /// <summary>
    /// Missing is 0, so a default-initialised state means missing.
    /// </summary>
    public enum ModelState
    {
        Missing = 0,
        ReadyToPlace = 1,
        NeedReplace = 2,
        Placed = 3,
        Error = 4,
        NeedReconect = 5,
        NeedDelete = 6,
        Deleted = 7,
        /// <summary> A row whose placing is blocked, so no state can be told (CableViewModel). </summary>
        Unknown = 8
    }
}
