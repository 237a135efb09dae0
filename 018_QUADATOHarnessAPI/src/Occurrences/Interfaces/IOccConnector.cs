namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;
    using LibraryParts;

    /// <summary>
    /// Occurrence of a connector
    /// </summary>
    /// <remarks>
    /// Reflects the housing of a component. This is a generic component between a connectable object and a wire. Can itself be connected to a wire or a connectable object. Does not have electrical pins attached.
    /// </remarks>
    public interface IOccConnector : ILibraryConnectableObjectBase, IComplexEntityAddable, 
        IReplaceable<BaseLibConnectableObject>, IReplaceable<LibWireTerminal>, IPatternable
    {
        /// <summary>
        /// Gets the preffered coating of this connector
        /// </summary>
        TextProperty PreferredCoating { get; }
        /// <inheritdoc cref="IOccConnectableObject.CavitySize"/>
        LengthProperty CavitySize { get; }
    }
}
