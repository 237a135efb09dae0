namespace IxreVio.BusinnesLogic.ProPanel
{
    /// <summary>
    /// Checks if a ProPanel filtering scheme is used or not.
    /// </summary>
    public interface IProPanelFilteringSchemeUsageValidator
    {
        /// <summary>
        /// Inspects typicals for usage of a filtering scheme specified by scheme's name.
        /// </summary>
        /// <returns>true if scheme is used, false otherwise</returns>
        bool IsSchemeAlreadyUsedInTypicals(string schemeName);

        /// <summary>
        /// Inspects typicals for usage of any ProPanel filtering scheme.
        /// </summary>
        /// <returns>true if any scheme is used, false otherwise</returns>
        bool IsAnySchemeUsedInTypicals();
    }
}
