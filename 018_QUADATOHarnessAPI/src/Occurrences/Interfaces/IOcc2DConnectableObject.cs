using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.DataStructures;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for connectors in drawing.
    /// </summary>
    public interface IOcc2DConnectableObject : IReadOnlyElectricalOptionsMember
    {
        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets RefDes.
        /// </summary>
        TextProperty RefDes { get; }

        /// <summary>
        /// Gets NumberOfPins.
        /// </summary>
        IntegerProperty NumberOfPins { get; }

        /// <summary>
        /// Gets <see cref="BaseLibraryPart"/>.
        /// </summary>
        BaseLibraryPart LibraryPart { get; }

        /// <summary>
        /// Gets Manufacturer Part Number.
        /// </summary>
        LibraryPartNumber Manufacturer { get; }

        /// <summary>
        /// Gets Supplier Part Number.
        /// </summary>
        LibraryPartNumber Supplier { get; }
    }
}
