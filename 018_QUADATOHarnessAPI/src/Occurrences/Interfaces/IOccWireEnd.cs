using QUADATO.Harness.API;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// End of a wire, exposed as a node that can be coated.
    /// </summary>
    public interface IOccWireEnd : IOccNodeEnd, ICoatable, INode, I3DOccurrence, IOccurrence, IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>
    {
        /// <summary>
        /// Get the wire the current end belongs to.
        /// </summary>
        /// <returns>Wire the end belongs to.</returns>
        IWire GetWire();
    }
}
