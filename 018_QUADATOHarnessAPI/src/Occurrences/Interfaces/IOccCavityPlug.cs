namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;
    using LibraryParts;

    /// <summary>
    /// Occurrence of a cavity plug.
    /// </summary>
    /// <remarks>
    /// Cavity plugs have a specified size that must fit to a connector cavity diameter to get plugged in.
    /// </remarks>
    public interface IOccCavityPlug : ILibraryOccurrence, ICableUnitAddable, IQuadatoExportable, IReplaceable<LibCavityPlug>, IOccSubPart, IWireHarnessAddable
    {
        /// <summary>
        /// Gets the Diameter of the cavities that this cavity plug can be plugged into
        /// </summary>
        LengthProperty CavitySize { get; }
    }
}
