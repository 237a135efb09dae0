namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;
    using LibraryParts;

    /// <summary>
    /// Occurrence of a connectable object
    /// </summary>
    /// <remarks>
    /// Represents the port of a component. It has a number of pins attached that assemble the pinout of the connector.
    /// </remarks>
    public interface IOccConnectableObject : ILibraryConnectableObjectBase, IComplexEntityAddable, 
        IReplaceable<BaseLibConnectableObject>, IReplaceable<LibWireTerminal>, IPatternable, ICableUnitAddable
    {
        /// <summary>
        /// Gets the preffered coating
        /// </summary>
        /// <remarks>The coating that should be used when connecting to this connectable object</remarks>
        TextProperty PreferredCoating { get; }
        /// <summary>
        /// Gets the cavity size of this connectable object
        /// </summary>
        /// <remarks>The size of the plug and seal object that fits onto thc cavities of this connectable object</remarks>
        LengthProperty CavitySize { get; }
    }
}
