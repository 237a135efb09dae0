namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of a cable tie accessory
    /// </summary>
    public interface IOccCableTieAccessory : IAccessoryBase
    {
        /// <summary>
        /// Gets the cable tie width
        /// </summary>
        LengthProperty Width { get; }

        /// <inheritdoc cref="IOccurrence.Color"/>
        ColorProperty Color { get; }

        /// <summary>
        /// Gets the maximal bundle diameter the cable tie can be applied
        /// </summary>
        LengthProperty MaximalDiameter { get; }
    }
}
