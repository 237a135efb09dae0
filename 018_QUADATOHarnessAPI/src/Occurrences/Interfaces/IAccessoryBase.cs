using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a part
    /// </summary>
    public interface IAccessoryBase : ICableUnitAddable, IWireHarnessAddable, ILibraryOccurrence, IQuadatoExportable, IElectricalOptionsMember, IReplaceable<BaseLibraryPart>
    {
        /// <summary>
        /// Gets MasterOccurrence.
        /// </summary>
        I3DOccurrence MasterOccurrence { get; }
    }
}
