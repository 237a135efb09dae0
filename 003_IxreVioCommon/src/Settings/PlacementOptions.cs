namespace IxreVio.Common.Settings
{
    /// <summary>
    /// Whether Pro Panel typicals show and read the placement option columns (On), hide them
    /// (Off), or always take the macros' default placement values.
    /// </summary>
    public enum PlacementOptions
    {
        Off,
        On,
        AlwaysUseMacroDefaultValues
    }
}
