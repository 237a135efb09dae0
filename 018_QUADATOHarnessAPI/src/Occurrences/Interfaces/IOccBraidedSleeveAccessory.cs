namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of a braided sleeve accessory
    /// </summary>
    public interface IOccBraidedSleeveAccessory : IAccessoryBase
    {
        /// <summary>
        /// Gets the color
        /// </summary>
        ColorProperty Color { get; }

        /// <inheritdoc cref="IOccSurfaceProtection.Length"/>
        LengthProperty Length { get; set; }

        /// <inheritdoc cref="IOccBraidedSleeve.DiameterRange"/>
        LengthProperty DiameterRange { get; }

        /// <inheritdoc cref="IOccBraidedSleeve.KnittedDensity"/>
        PercentProperty KnittedDensity { get; }

        /// <inheritdoc cref="IOccBraidedSleeve.BraidCrossing"/>
        DecimalProperty BraidCrossing { get; }

        /// <inheritdoc cref="IOccBraidedSleeve.LengthCorrection"/>
        PercentProperty LengthCorrection { get; set; }
    }
}
