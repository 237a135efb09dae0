/*
 * Library part with read-only maximum voltage and capacity values.
 */
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore {
    public interface IOccCapacitor : ILibraryPart {
        ValueHolder MaxVoltage { get; }
        ValueHolder Capacity { get; }

    }
}
