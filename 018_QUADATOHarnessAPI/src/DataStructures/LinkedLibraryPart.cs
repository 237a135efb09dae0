using Core = QUADATO.Harness.Core;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Class with properties needed to create <see cref="Core.Props.PartLinkAttribute"/> needed for link part to <see cref="Harness.ProjectCore.IHarnessOccurrence" />.
    /// </summary>
    internal class LinkedLibraryPart
    {
        /// <summary>
        /// Gets guid and version of linked part.
        /// </summary>
        internal Common.ApiGuidVer PartGuidVer { get; }

        /// <summary>
        /// Gets part number of linked part.
        /// </summary>
        internal string PartNumber { get; }

        /// <summary>
        /// Gets part variant of linked part.
        /// </summary>
        internal string PartVariant { get; }

        /// <summary>
        /// Gets quantity of linked part.
        /// </summary>
        internal double Quantity { get; }

        /// <summary>
        /// Gets unit of linked part.
        /// </summary>
        internal int Unit { get; }

        /// <summary>
        /// Initializes new instance of the <see cref="LinkedLibraryPart" />.
        /// </summary>
        /// <param name="guid">Guid of linked library part.</param>
        /// <param name="version">Version of linked library part.</param>
        /// <param name="partNumber">Part number of linked library part.</param>
        /// <param name="variant">Part variant of linked library part.</param>
        /// <param name="number">Quantity of linked library part.</param>
        /// <param name="unit">Unit of linked library part.</param>
        internal LinkedLibraryPart(string guid, int version, string partNumber, string variant, double number, int unit)
        {
            // Values are stored exactly as passed; nothing here checks the guid, version, quantity
            // or unit.
            PartGuidVer = new Common.ApiGuidVer(guid, version);
            PartNumber = partNumber;
            PartVariant = variant;
            Quantity = number;
            Unit = unit;
        }

        /// <summary>
        /// Initializes new instance of the <see cref="LinkedLibraryPart" /> by <see cref="Harness.Core.Library.GUIDVerLinkEntry" />.
        /// </summary>
        /// <param name="linkEntry"><see cref="Harness.Core.Library.GUIDVerLinkEntry" />.</param>
        internal LinkedLibraryPart(Core.Library.GUIDVerLinkEntry linkEntry)
        {
            // Maps the library link entry one to one; PartName becomes PartNumber and Count_Unit
            // becomes Quantity.
            PartGuidVer = new Common.ApiGuidVer(linkEntry.GUID, linkEntry.Version);
            PartNumber = linkEntry.PartName;
            PartVariant = linkEntry.Variant;
            // Count_Unit is the quantity of the part, counted in the unit stored next to it.
            Quantity = linkEntry.Count_Unit;
            Unit = linkEntry.Unit;
        }
    }
}
