namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of a cavity seal accessory
    /// </summary>
    public interface IOccCavitySealAccessory : IAccessoryBase
    {
        /// <inheritdoc cref="IOccCavitySeal.CavitySize"/>
        LengthProperty CavitySize { get; }
        /// <inheritdoc cref="IOccCavitySeal.Diameter"/>
        LengthProperty Diameter { get; }
    }
}
