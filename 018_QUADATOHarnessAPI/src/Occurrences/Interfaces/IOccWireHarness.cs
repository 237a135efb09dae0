using System.Collections.Generic;
using QUADATO.Harness.API;
using QUADATO.Harness.API.Projects;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Wire harness occurrence; membership is held both in the harness content and in each item's
    /// WireHarness property, and Add and Remove keep the two in step.
    /// </summary>
    public interface IOccWireHarness : IQuadatoExportable, I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties
    {
        /// <summary>
        /// Get the list of occurrences assigned to the wire harness.
        /// </summary>
        /// <returns>List of occurrences, or <c>null</c> if the wire harness is empty.</returns>
        IEnumerable<IWireHarnessAddable> GetContent();

        /// <summary>
        /// Add object to the wire harness. Adds the object to the wire harness. Ensures that the wire harness is set on the object.
        /// </summary>
        /// <param name="occurrence">Object to be added.</param>
        void Add(IWireHarnessAddable occurrence);

        /// <summary>
        /// Add range of objects to the wire harness. Adds the objects to the wire harness. Ensures that the wire harness is set on the objects.
        /// </summary>
        /// <param name="occurrences">Objects to be added.</param>
        void Add(IEnumerable<IWireHarnessAddable> occurrences);

        /// <summary>
        /// Remove object from the wire harness. Removes implemented object fromthe wire harness, ensures that the wire harness is no longer referenced on the object.
        /// </summary>
        /// <param name="occurrence">Object to be removed.</param>
        void Remove(IWireHarnessAddable occurrence);

        /// <summary>
        /// Remove range of objects from the wire harness. Removes implemented objects fromthe wire harness, ensures that the wire harness is no longer referenced on the objects.
        /// </summary>
        /// <param name="occurrences">Objects to be removed.</param>
        void Remove(IEnumerable<IWireHarnessAddable> occurrences);

        /// <summary>
        /// Get the information about the wireHarness
        /// </summary>
        WireHarnessInfo GetWireHarnessInfo();

        /// <summary>
        /// Description (Description)
        /// </summary>
        TextProperty Description { get; set; }

        /// <summary>
        /// ERP number (ErpNumber)
        /// </summary>
        TextProperty ERPNumber { get; set; }

        /// <summary>
        /// Part number (PartNumber)
        /// </summary>
        TextProperty PartNumber { get; set; }
    }
}
