namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;
    using LibraryParts;

    /// <summary>
    /// Occurrence of a braided sleeve
    /// </summary>
    public interface IOccBraidedSleeve : IOccSurfaceProtection, ILibraryOccurrence, IQuadatoExportable, IReplaceable<LibSurfaceProtection>
    {
        /// <summary>
        /// Gets the braid crossing
        /// </summary>
        DecimalProperty BraidCrossing { get; }

        /// <summary>
        /// Gets the diameter range
        /// </summary>
        LengthProperty DiameterRange { get; }

        /// <summary>
        /// Gets the braid knitted density in percent
        /// </summary>
        PercentProperty KnittedDensity { get; }

        /// <summary>
        /// Gets or Sets the length correction factor
        /// </summary>
        PercentProperty LengthCorrection { get; set; }
    }
}
