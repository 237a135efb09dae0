using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a part occurrence
    /// </summary>
    public interface ILibraryOccurrence : I3DOccurrence
    {
        /// <summary>
        /// Gets ILibraryPart.
        /// </summary>
        BaseLibraryPart LibraryPart { get; }

        /// <summary>
        /// Gets a value indicating the Manufacturer of the library part.
        /// </summary>
        LibraryPartNumber Manufacturer { get; set; }

        /// <summary>
        /// Gets a value indicating the Supplier of the library part.
        /// </summary>
        LibraryPartNumber Supplier { get; set; }

        /// <summary>
        /// Gets or sets inBom.
        /// </summary>
        BooleanProperty InBom { get; set; }
    }
}
