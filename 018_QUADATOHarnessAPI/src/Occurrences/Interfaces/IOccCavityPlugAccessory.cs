namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of a cavity plug accessory
    /// </summary>
    public interface IOccCavityPlugAccessory : IAccessoryBase
    {
        /// <inheritdoc cref="IOccCavityPlug.CavitySize"/>
        LengthProperty CavitySize { get; }
    }
}
