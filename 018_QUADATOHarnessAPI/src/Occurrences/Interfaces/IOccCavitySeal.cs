namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;
    using LibraryParts;

    /// <summary>
    /// Occurrence of a cavity seal
    /// </summary>
    /// <remarks>
    /// Cavity seals have a specified size that must fit a connector cavity diameter to get plugged in.
    /// </remarks>
    public interface IOccCavitySeal : ILibraryOccurrence, ICableUnitAddable, IQuadatoExportable, IReplaceable<LibCavitySeal>, IOccSubPart, IWireHarnessAddable
    {
        /// <summary>
        /// <see cref="LibCavitySeal.CavitySize"/>
        /// </summary>
        LengthProperty CavitySize { get; }
        /// <summary>
        /// Diameter of the cavity seal
        /// </summary>
        LengthProperty Diameter { get; }
    }
}
