/*
 * Exposes a read-only TransformMaster occurrence for implementers of this contract.
 */
namespace QUADATO.Harness.ProjectCore {
    using QUADATO.Harness.ProjectCore.Occurrences;

    public interface IOccWithTransformMaster {
        BaseOccurrence TransformMaster { get; }
    }
}
