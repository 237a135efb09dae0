namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;
    using LibraryParts;

    /// <summary>
    /// Occurrence of a Capacitor
    /// </summary>
    /// <remarks>
    /// The capacitor is a graphical 2-pole passive component, e.g. the electrical-connection-part can be seen as a capacitor from the user's point of view. The capacitor may not be directly plugged into connectors.
    /// </remarks>
    public interface IOccCapacitor : ILibrarySpecialComponent, ISpecialComponentBase, IPinHost, IReplaceable<BaseLibSpecialComponent>, IComplexEntityAddable, IGraphicalOccurrence, 
                                     ILibraryOccurrence, IQuadatoExportable
    {
        /// <summary>
        /// Gets the max voltage
        /// </summary>
        VoltageProperty MaxVoltage { get; }
        /// <summary>
        /// Gets the capacity
        /// </summary>
        CapacitanceProperty Capacity { get; }
    }
}
