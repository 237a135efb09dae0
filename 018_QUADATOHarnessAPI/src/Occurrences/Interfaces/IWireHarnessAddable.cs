using QUADATO.Harness.API;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Single-harness membership; keep it in step with the harness content through the harness Add
    /// and Remove.
    /// </summary>
    public interface IWireHarnessAddable : I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties
    {
        /// <summary>
        /// Wire harness (WireHarness)
        /// Harness to which the cable belongs.
        /// </summary>
        IOccWireHarness WireHarness { get; set; }
    }
}
